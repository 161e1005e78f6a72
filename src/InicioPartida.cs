using Quametra;
using Quametra.kawaiideathudesu;

/// <summary>
/// Script colocado na scene de inicio para genrenciar quando os inimigos devem começar a ser faccionados.
/// </summary>
public class InicioPartida : QuametraBehaviour
{
    public override void Initialize()
    {
        base.Initialize();

        // Broadcasts "comecar" on initialize so enemy spawning starts when the scene is ready.
        Messenger.Broadcast("comecar");

        if (Loading.Instance != null)
        {
            Loading.Instance._habilitarLoading(false);
        }
    }
}

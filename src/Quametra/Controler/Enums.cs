namespace Quametra.Controler
{
    /// <summary>
    /// O jogador dono de um controle. O valor é o indice do slot em ControleManage.Controls
    /// (PLAYER1 = 0); NONE é o controle ainda sem jogador.
    /// </summary>
    public enum Player
    {
        PLAYER1,
        PLAYER2,
        PLAYER3,
        PLAYER4,
        NONE
    }

    /// <summary>
    /// De onde um controle lê: nada, gamepad ou teclado.
    /// </summary>
    public enum TypeControl
    {
        NONE,
        JOYSTICK,
        KEYBOARD
    }
}

/*
 * Ends the match as a loss. Each frame it checks the idol, and once the idol has started and is no
 * longer alive, it shows the game over UI, broadcasts "acabar" true and "vitoria" false, plays the
 * defeat sounds and records the play in the save file. In infinite mode it also saves the score
 * and raises eventoGameScore, and then it raises eventoGameOver. A false status in acabarPartida
 * clears the flag and the UI so the check can fire again.
 */
using Quametra;
using Quametra.kawaiideathudesu;
using Quametra.kawaiideathudesu.inimigo;

public class GameOver : QuametraBehaviour
{
    public delegate void Gameover();

    public static Gameover eventoGameOver;

    public delegate void GameoverScore(int score, Fase fase);

    public static GameoverScore eventoGameScore;

    private ControladorUI _ui;
    /// <summary>
    /// Stops finalizarGame from running again on later frames after a single defeat.
    /// </summary>
    private bool jogoAcabou;

    public override void Start()
    {
        base.Start();
    }

    public override void Initialize()
    {
        base.Initialize();
        _ui = GetComponent<ControladorUI>();
        _ui.reviverButton.gameObject.SetActive(false);
    }

    private void Update()
    {
        if (jogoAcabou || !ControladorIdol.Instance.getIdol().IdolIniciada)
        {
            return;
        }

        if (!ControladorIdol.Instance.getIdol().idolEstaViva())
        {
            jogoAcabou = true;
            finalizarGame();
        }
    }

    private void finalizarGame()
    {
        //Métodos referente ao evento de gameover.
        _ui.ativarGameOver(ControladorIdol.Instance.Animacoes.GameoverClip.length * 2); //Multiplicador no final por causa da animação do gameover    
        Messenger.Broadcast<bool>("acabar", true);
        Messenger.Broadcast<bool>("vitoria", false);
        
        Quametra.Audio.AudioController.Instance.SomEfeitoDerrotaPartida();

        ControladorIdol.Instance.getIdol().Audio.DerrotaPartida();
        
        if (EnemyController._enemyType == TipoModoShow.INFINITE)
        {
            // The level index is the phase number minus one, so phase 1 uses levels[0] and Fase
            // value 0.
            KawaiiAutoSave.Instance.kawaiiSaveFile.levels[EnemyController._numeroFase - 1].aumentarScoreInfinity(_ui.Scores);
            eventoGameScore?.Invoke(_ui.Scores, (Fase)(EnemyController._numeroFase - 1));
        }

        KawaiiAutoSave.Instance.kawaiiSaveFile.levels[EnemyController._numeroFase - 1].vezesJogadas++;
        eventoGameOver?.Invoke();
    }

    protected override void acabarPartida(bool status)
    {
        base.acabarPartida(status);
        // Only a false status resets the defeat state; a true status keeps the flag set.
        if (!status)
        {
            jogoAcabou = false;
            _ui.resetarGameOver();
        }
    }
}

/*
 * Ends the match as a win when "acabouWaves" arrives with the total enemy count. It shows the
 * victory UI with the kills against that total, records the result in the level's save entry,
 * broadcasts "vitoria" then "acabar", plays the idol's victory audio and raises eventoVitoria. A
 * coroutine writes the save file one second later.
 */
using System;
using System.Collections;
using UnityEngine;
using Quametra;
using Quametra.Audio;
using Quametra.kawaiideathudesu;
using Quametra.kawaiideathudesu.inimigo;

public class VitoriaPartida : QuametraBehaviour
{
    private ControladorUI _ui;
    /// <summary>
    /// The phase number is read once in Start; the level index is this number minus one.
    /// </summary>
    private int numeroFase;
    private int totalInimigosPartida;
    private int _caveirasAtivar;

    public delegate void Vitoria();

    public static Vitoria eventoVitoria;

    public override void Start()
    {
        base.Start();
        _ui = GetComponent<ControladorUI>();
        numeroFase = EnemyController._numeroFase;
        Messenger.AddListener<int>("acabouWaves", acabouWaves);
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    private void finalizarPartida()
    {
        // ativarVitoria returns a skull count, which is used as stars only in fan attack mode.
        _caveirasAtivar = _ui.ativarVitoria(ControladorIdol.Instance.Animacoes.VitoriaClip.length * 2,
            _ui.Kills, totalInimigosPartida,() =>
            {
                AudioController.Instance.SomEfeitoVitoriaPartida();
            }); //Multiplicador no final por causa da animação do gameover   

        if (EnemyController._enemyType == TipoModoShow.FAN_ATTACK)
        {
            KawaiiAutoSave.Instance.kawaiiSaveFile.levels[numeroFase - 1].aumentouEstrelas(_caveirasAtivar);
        }

        // Every win marks the level as completed and adds one to both the play count and the win
        // count.
        KawaiiAutoSave.Instance.kawaiiSaveFile.levels[numeroFase - 1].completed = true;
        KawaiiAutoSave.Instance.kawaiiSaveFile.levels[numeroFase - 1].vezesJogadas++;
        KawaiiAutoSave.Instance.kawaiiSaveFile.levels[numeroFase - 1].vezesVencidas++;

        StartCoroutine(SalvarAtraso());
        
        Messenger.Broadcast<bool>("vitoria", true);
        Messenger.Broadcast<bool>("acabar", true);

        ControladorIdol.Instance.getIdol().Audio.VitoriaPartida();

        eventoVitoria?.Invoke();
    }

    IEnumerator SalvarAtraso()
    {
        // WaitForSeconds counts scaled time, so the save happens only while Time.timeScale is
        // above zero.
        yield return new WaitForSeconds(1f);
        KawaiiAutoSave.Instance.Save();
    }
    
    private void acabouWaves(int totalInimigosPartida)
    {
        this.totalInimigosPartida = totalInimigosPartida;
        finalizarPartida();
    }
}

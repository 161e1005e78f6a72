/*
 * Drives the match HUD: kill, score and soul texts, the vital-force, magic-power and progress
 * sliders, and the game-over and victory panels. Start hides score and combo elements, and in
 * TIMEATTACK the skulls too, based on the static mode in EnemyController; INFINITE hides the
 * progress bar. Other components push values in through the setters, and the two static delegates
 * rebroadcast running totals. When a match ends, ativarGameOver or ativarVitoria shows its panel
 * and then sets the flag that makes Update count this match's kills down into the souls text.
 * acabarPartida records this match's soul gain in the save file or drops the last entry.
 */
using Quametra;
using Quametra.Audio;
using Quametra.kawaiideathudesu.inimigo;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ControladorUI : QuametraBehaviour
{
    //eventos de Kills e Scores
    public delegate void Kill(int kills);
    /// <summary>
    /// Static, so one subscriber list is shared by every ControladorUI instance; setKill and
    /// setScore pass the accumulated total, not the increment.
    /// </summary>
    public static Kill eventoKills;
    public delegate void Score(int scores);
    public static Score eventoScores;
    public delegate void UpdateBarraProgressao();
    /// <summary>
    /// Invoked every frame from Update while set, except in INFINITE mode or while partidaPausada
    /// or usarHabilidade is true.
    /// </summary>
    public UpdateBarraProgressao eventoUpdateBarraProgressao;

    [Header("Botão de UI para exibirAds de Reviver")]
    public Button reviverButton;
    //Elementos inseridos manualmente
    [Header("Textos de kills, Scores, Nivel Idol e etc")]
    [ReadOnly]
    public List<Text> textoKill;
    /// <summary>
    /// Texts that the soul-transfer animation counts down from kills to 0; Update hides them once
    /// the transfer finishes.
    /// </summary>
    [ReadOnly]
    public List<Text> textoKillAnimate;
    [ReadOnly]
    public List<Text> textoPontuacao;
    [ReadOnly]
    public List<Text> textoSouls;
    [ReadOnly]
    public List<GameObject> objetosPontuacao;
    [ReadOnly]
    public List<GameObject> objetosCombo;

    [Space(20)]
    [Header("Os sliders da UI")]
    //Elementos inseridos manualmente internamente
    public Slider forcaVital;
    public Slider poderMagico;
    [Tooltip("Barra de progressão da Fase. Diz para o jogador o fim da fase")]
    public Slider barraProgressao;

    private Animator _aniForcaVital;
    private Animator _aniPoderMagico;

    [Space(20)]
    [Header("Elementos de GameOver")]
    public GameObject painelGameOver;
    //elementos de Game Over
    public FadeImage blackImage;
    public FadeImage luz;
    [Space(20)]
    [Header("Elementos de Vitoria")]
    //Elementos de Vitoria
    public GameObject painelVitoria;
    [Tooltip("o objeto que tem como seus filhos as caveiras estrelas")]
    public Transform agregadorCaveiras;
    [SerializeField]
    private List<Animator> caveiras;
    [SerializeField]
    private GameObject efeito3Caveiras;

    /// <summary>
    /// Set only through habilitarAnimacao or habilitarAnimacaoTransferirTextoSouls; while true,
    /// Update runs the kill-to-soul transfer.
    /// </summary>
    private bool habilitarAnimacaoTrasnferir = false;

    [Header("Variaveis Numericas Internas")]
    //variaveis internas
    [ReadOnly]
    [SerializeField]
    private int kills;
    [ReadOnly]
    [SerializeField]
    private int score;

    /// <summary>
    /// Seconds elapsed in the current soul transfer; reset to 0 when the transfer completes so a
    /// later transfer starts over.
    /// </summary>
    private float _countTimeSoul;
    [Space(20)]
    [Header("Animação do Textos Soul")]

    //variaveis externas
    public float tempoAcrescentando = 1;
    public float timeToFadeIn = 2;
    
    private ControladorIdol _controladorIdol;

    public override void Start()
    {
        base.Start();
        // Looks through all children of the parent, so the ControladorIdol must be a sibling or
        // one of its descendants; verificarQuaisCaveirasAtivar reads health from it.
        _controladorIdol = transform.parent.GetComponentInChildren<ControladorIdol>();

        _aniPoderMagico = poderMagico.GetComponent<Animator>();
        _aniForcaVital = forcaVital.GetComponent<Animator>();


        // The mode is read once here, so changing _enemyType after Start leaves the hidden
        // elements as they are.
        if (EnemyController._enemyType == TipoModoShow.TIMEATTACK)
        {
            //desabilitações do modo Time
            foreach (var i in caveiras)
            {
                i.gameObject.SetActive(false);
            }

            foreach (var i in textoPontuacao)
            {
                i.gameObject.SetActive(false);
            }

            foreach (var i in objetosPontuacao)
            {
                i.SetActive(false);
            }

            foreach (var i in objetosCombo)
            {
                i.SetActive(false);
            }
        }
        else if (EnemyController._enemyType == TipoModoShow.FAN_ATTACK)
        {
            //desabilitações do Aguente se por FAN
            foreach (var i in textoPontuacao)
            {
                i.gameObject.SetActive(false);
            }

            foreach (var i in objetosPontuacao)
            {
                i.SetActive(false);
            }

            foreach (var i in objetosCombo)
            {
                i.SetActive(false);
            }
        }
        else if (EnemyController._enemyType == TipoModoShow.INFINITE)
        {
            barraProgressao.gameObject.SetActive(false);
        }

    }

    public override void Initialize()
    {
        base.Initialize();
    }

    private void Update()
    {

        // Worked example with kills = 10 and tempoAcrescentando = 1: at 0.5 s both SmoothStep
        // calls give 5, so 5 kills remain and 5 souls have moved; at 1 s or later transferred = 10
        // and the loop ends.
        if (habilitarAnimacaoTrasnferir)
        {
            _countTimeSoul += Time.deltaTime;
            int soulsTransferidas = (int)Mathf.SmoothStep(0, kills, _countTimeSoul / tempoAcrescentando);
            int killsRestantes = (int)Mathf.SmoothStep(kills, 0, _countTimeSoul / tempoAcrescentando);
            setKillsAnimacao(killsRestantes);
            // Shows the saved available souls minus this match's kills plus the part moved so far,
            // so the souls text ends on the saved value.
            setSouls(soulsTransferidas + (KawaiiAutoSave.Instance.kawaiiSaveFile.RecuperarSoulsDisponiveis() - kills));
            // With kills = 0, transferred is 0 on the first frame, so the transfer ends at once.
            if (soulsTransferidas >= kills)
            {

                habilitarAnimacaoTrasnferir = false;

                foreach (var i in textoKillAnimate)
                {
                    i.gameObject.SetActive(false);
                }
                _countTimeSoul = 0;
            }
        }

        //ativa ou desativa a animação do poder magico que ela possui de loop
        if (_aniPoderMagico.gameObject.activeSelf && (int)poderMagico.maxValue == (int)poderMagico.value)
            AnimacaoBarraPoderMagico(true);
        else if (_aniPoderMagico.gameObject.activeSelf && (int)poderMagico.value <= 0)
            AnimacaoBarraPoderMagico(false);


        // Requires a subscriber; with no delegate attached the progress bar is never updated from
        // here.
        if(eventoUpdateBarraProgressao != null && EnemyController._enemyType != TipoModoShow.INFINITE && !partidaPausada && !usarHabilidade)
        {
            eventoUpdateBarraProgressao.Invoke();
        }

    }

    private void habilitarAnimacao()
    {
        habilitarAnimacaoTrasnferir = true;
    }

    public void AnimacaoBarraPoderMagico(bool cheio)
    {
        // Animator parameters are set only while the bar's GameObject is active.
        if (_aniPoderMagico.gameObject.activeSelf)
        {
            _aniPoderMagico.SetBool("cheio", cheio);
        }
    }

    /// <summary>
    /// The caller picks which bool parameter to set, so it must match a parameter name in the
    /// vital-force Animator.
    /// </summary>
    public void AnimacaoBarraForcaVital(string parametro, bool encher)
    {
        if (_aniForcaVital.gameObject.activeSelf)
        {
            _aniForcaVital.SetBool(parametro, encher);
        }
    }

    public void habilitarAnimacaoTransferirTextoSouls()
    {
        habilitarAnimacaoTrasnferir = true;
    }

    /*Ações para as telas de GAMEOVER*/
    public void ativarGameOver(float time)
    {
        // Both images fade in at the same time; the panel appears only after the delay given in
        // time.
        blackImage._fade(1, true);
        luz._fade(1, true);
        // Invoke looks the method up by its name string, so renaming ativarPosElementosGameOver
        // stops this call without a compile error.
        Invoke("ativarPosElementosGameOver", time);
    }

    void ativarPosElementosGameOver()
    {
        painelGameOver.SetActive(true);
        // The soul transfer starts one second after the panel appears, also by name through
        // Invoke.
        Invoke("habilitarAnimacaoTransferirTextoSouls", 1f);
    }

    public void resetarGameOver()
    {
        painelGameOver.SetActive(false);
        blackImage._fade(1, false);
        luz._fade(1, false);
    }


    /*Ações para as telas de Vitoria*/
    public int ativarVitoria(float time, int kills, int totalinimigos, Action aposCaveirinhasUI = null)
    {
        // The coroutine runs after this method returns; the return value is the skull count
        // computed now from the idol's current vital force.
        StartCoroutine(ativarVitoriaRotina(time, kills, totalinimigos, aposCaveirinhasUI));

        return verificarQuaisCaveirasAtivar();
    }

    IEnumerator ativarVitoriaRotina(float time, int kills, int totalinimigos, Action aposCaveirinhasUI)
    {
        yield return new WaitForSeconds(time);

        painelVitoria.SetActive(true);

        // Only FAN_ATTACK plays the skulls; every other mode runs the callback right after the
        // panel appears.
        if (EnemyController._enemyType == TipoModoShow.FAN_ATTACK)
        {

            //verifica quais caveiras devem ser ativadas de acordo com o tempo
            int index = verificarQuaisCaveirasAtivar();

            //inicia o efeito de cada caveirinha alem de ativa-las
            StartCoroutine(ativarElementosVitoria(1, 0, index));

            // Skulls appear one per second starting one second after this point, so index + 0.5 s
            // fires the callback half a second after the last one, for example 3.5 s for three
            // skulls.
            StartCoroutine(ExecutarCallbackFinishCaveirinhas(index + 0.5f, aposCaveirinhasUI));
        }
        else if (aposCaveirinhasUI != null)
        {
            aposCaveirinhasUI();
        }


        // The transfer starts two seconds after the panel appears in every mode, whether or not
        // the skull sequence has finished.
        yield return new WaitForSeconds(2);
        habilitarAnimacaoTransferirTextoSouls();
    }

    IEnumerator ExecutarCallbackFinishCaveirinhas(float time, Action aposCaveirinhasUI)
    {
        yield return new WaitForSeconds(time);

        if (aposCaveirinhasUI != null)
            aposCaveirinhasUI();
    }

    IEnumerator ativarElementosVitoria(float time, int index, int totalAtivar)
    {
        yield return new WaitForSeconds(time);
        // Each call waits time, activates skull index, plays its sound and starts the next call;
        // the chain stops once index reaches totalAtivar.
        if (index < totalAtivar)
        {
            caveiras[index].SetBool("ativar", true);

            AudioController.Instance.SomEfeitoCaveirinhaEstrela(index);

            index = index + 1;
            StartCoroutine(ativarElementosVitoria(time, index, totalAtivar));
        }
        else if (totalAtivar == 3)
        {
            AudioController.Instance.SomEfeitoComprarIdol();
            //faz a emição das particulas
            efeito3Caveiras.SetActive(true);
            // Stopping before Play restarts the particle system from the beginning.
            efeito3Caveiras.GetComponent<ParticleSystem>().Stop();
            efeito3Caveiras.GetComponent<ParticleSystem>().Play();
        }
    }

    public int verificarQuaisCaveirasAtivar()
    {
        // Both values are truncated to int, so for example max 100 and vital force 100.4 give 3
        // skulls; 60 of 100 gives 2.
        if ((int)_controladorIdol.getIdol().MaximoForcaVital == (int)_controladorIdol.getIdol().ForcaVital)
        {
            return 3;
        }
        else if (_controladorIdol.getIdol().ForcaVital >= _controladorIdol.getIdol().MaximoForcaVital / 2f)
        {
            return 2;
        }

        // Below half of the maximum, 1 skull is returned.
        return 1;
    }

    //Setters
    public void setScore(int ScoreValue)
    {
        // Adds ScoreValue to the running total; the texts show the total, and each text with an
        // Animator also gets its "ativar" trigger.
        score = score + ScoreValue;

        foreach (var i in textoPontuacao)
        {
            i.text = string.Empty + score;

            if (i.GetComponent<Animator>() != null)
                i.GetComponent<Animator>().SetTrigger("ativar");
        }

        //anima a barra de poder magico, enviando evento
        if (eventoScores != null) { eventoScores(score); };
    }

    /// <summary>
    /// Adds killsValue to the match total and to the selected idol's kill counter in the save file,
    /// keyed by its nomeTipo; kills from a skill are also added to the skill counter.
    /// </summary>
    public void setKill(int killsValue, bool porSkill)
    {
        //adiciona os kills
        kills = kills + killsValue;

        //adiciona o valor de soul nos kills da idol para relatorios
        KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[ControladorIdol.Instance.getIdol().nomeTipo].killsIdol += killsValue;

        //valor de souls relacionado apenas a skill da idol
        if (porSkill)
            KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[ControladorIdol.Instance.getIdol().nomeTipo].killsSkillIdol += killsValue;

        foreach (var i in textoKill)
        {
            i.text = string.Empty + kills;
        }

        // Keeps the transfer texts equal to the total so the countdown later starts from the full
        // count.
        setKillsAnimacao(kills);

        //anima a barra de forca vital, enviando evento
        if (eventoKills != null) { eventoKills(kills); }
    }

    public void setKillsAnimacao(int killsValue)
    {
        foreach (var i in textoKillAnimate)
        {
            i.text = string.Empty + killsValue;
        }
    }

    public void setSouls(int valor)
    {
        foreach (var item in textoSouls)
        {
            item.text = string.Empty + valor;
        }
    }

    public void definirValoresMaximoSlides(float maxForcaVital, float maxPoderMagico)
    {
        forcaVital.maxValue = maxForcaVital;
        poderMagico.maxValue = maxPoderMagico;
    }

    public void setSlidesIdol(float forcaVital, float poderMagico)
    {
        this.forcaVital.value = forcaVital;
        this.poderMagico.value = poderMagico;
    }

    public void setPoderMagico(float poderMagico)
    {
        this.poderMagico.value = poderMagico;
    }

    public void setPoderMagico(float poderMagico, string parametroTrigger)
    {
        this.poderMagico.value = poderMagico;

        // Any non-null, non-empty parametroTrigger fires the "encher" trigger, only while the
        // bar's GameObject is active.
        if (parametroTrigger != string.Empty && parametroTrigger != null)
            if (_aniPoderMagico.gameObject.activeSelf)
                _aniPoderMagico.SetTrigger("encher");
    }

    public void setForcaVital(float forcaVital)
    {
        this.forcaVital.value = forcaVital;
    }

    void OnDrawGizmos()
    {

    }

    protected override void acabarPartida(bool status)
    {
        // Shows the saved available souls when the match ends.
        base.acabarPartida(status);
        //atualiza os valores de soul no final da parda
        setSouls(KawaiiAutoSave.Instance.kawaiiSaveFile.RecuperarSoulsDisponiveis());

        // When status is false the last ganhosSouls entry is removed, which expects the list to
        // hold at least one entry.
        if (!status)
        {
            // remove da lista de souls cdas ele vai salvar no final
            KawaiiAutoSave.Instance.kawaiiSaveFile.ganhosSouls.Remove(KawaiiAutoSave.Instance.kawaiiSaveFile.ganhosSouls[KawaiiAutoSave.Instance.kawaiiSaveFile.ganhosSouls.Count - 1]);
        }
        else
        {
            // When status is true this match's kills are added as the soul gain.
            KawaiiAutoSave.Instance.kawaiiSaveFile.InserirGanhosSouls(kills);
        }
    }

    /// <summary>
    /// Writing through Kills or Scores changes the counter only; texts and static events are not
    /// updated.
    /// </summary>
    public int Kills
    {
        get { return kills; }
        set { kills = value; }
    }

    public int Scores
    {
        get { return score; }
        set { score = value; }
    }
}

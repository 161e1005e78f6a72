using UnityEngine;
using Quametra;
using Quametra.kawaiideathudesu.idol;
using Quametra.kawaiideathudesu.inimigo;
using Quametra.kawaiideathudesu.save;

/// <summary>
/// Controla a idol na partida. Fica no objeto da idol junto com Idol, Entrada e o componente da
/// habilidade; o HUD (ControladorUI) é procurado entre os filhos do pai deste objeto.
/// </summary>
public class ControladorIdol : QuametraBehaviour
{
    public static ControladorIdol Instance;

    /// <summary>
    /// Idol escolhida no menu; estaticas para sobreviverem à troca de cena. Começa com a idol que
    /// todo save novo já possui.
    /// </summary>
    public static string nomeIdolEscolhida = ArquivoSave.NomePrimeiraIdol;
    public static TipoIdol tipoIdolEscolhida = ArquivoSave.TipoPrimeiraIdol;

    [Header("Ataque da Idol")]
    [Tooltip("Distancia horizontal maxima entre a idol e o fã golpeado; mais longe o golpe vai no vazio")]
    [SerializeField]
    private float alcanceAtaque = 3.5f;

    private Idol _idol;
    private HabilidadeIdol _habilidadeIdol;
    private ControladorUI _ui;
    //true = idol virada para a direita
    private bool _direita = true;

    #region Getters e Setters
    public HabilidadeIdol HabilidadeIdol
    {
        get
        {
            if (_habilidadeIdol == null)
            {
                _habilidadeIdol = GetComponent<HabilidadeIdol>();
            }
            return _habilidadeIdol;
        }
    }
    public AnimacaoIdol Animacoes { get => getIdol().Animacoes; }
    public ControladorUI Ui
    {
        get
        {
            if (_ui == null)
            {
                _ui = transform.parent.GetComponentInChildren<ControladorUI>();
            }
            return _ui;
        }
    }
    #endregion

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // as barras do HUD seguem a idol a cada frame (as habilidades mexem direto no poder magico,
        // os pets na vida)
        Ui.definirValoresMaximoSlides(getIdol().MaximoForcaVital, getIdol().MaximoPoderMagico);
        Ui.setSlidesIdol(getIdol().ForcaVital, getIdol().poderMagico);
    }

    /// <summary>
    /// A idol se prepara no seu Start; quem precisa dela antes disso (o Initialize da Entrada e o da
    /// habilidade, no mesmo objeto) a encontra já preparada.
    /// </summary>
    public Idol getIdol()
    {
        if (_idol == null)
        {
            _idol = GetComponent<Idol>();
        }
        if (!_idol.IdolIniciada)
        {
            _idol.Start();
        }
        return _idol;
    }

    //direita true = idol virada para a direita
    public void rotacionarIdol(bool direita)
    {
        _direita = direita;
        getIdol().Animacoes.rotacionarParaLado(direita);
    }

    /// <summary>
    /// Passo do combo (1 = primeiro golpe): o fã ativo mais perto do lado para onde a idol está
    /// virada leva o dano do passo, se estiver ao alcance. Combo 0 só tira a idol do ciclo de combos.
    /// </summary>
    public void atacar(int combo)
    {
        getIdol().Animacoes.atacar(combo);
        if (combo == 0)
        {
            return;
        }

        getIdol().Audio.Atacar(combo);

        Vector2 centro = getIdol().transform.position;
        GameObject fa = EnemyController.Instance.FactoryInimigo.InimigoAtivado(centro, _direita);
        // um fã morrendo segue ativo durante a animação da morte: o golpe vai no fã vivo mais perto
        if (fa != null && !PodeSerGolpeado(fa))
        {
            fa = faVivoMaisPerto(centro);
        }
        if (fa == null || Mathf.Abs(fa.transform.position.x - centro.x) > alcanceAtaque)
        {
            getIdol().Audio.ArmaIdolAtaqueVazio();
            return;
        }

        // os passos do combo alternam o corte de lado e o corte ao meio
        TipoMorteEnum tipoMorte = combo % 2 == 0 ? TipoMorteEnum.cortadoMeio : TipoMorteEnum.cortadoLateral;
        fa.GetComponent<AcaoInimigo>().golpeado(tipoMorte, getIdol().Dano(combo));
    }

    //fã ativo e vivo mais perto do centro, do lado para onde a idol está virada (mesmos lados do InimigoAtivado)
    private GameObject faVivoMaisPerto(Vector2 centro)
    {
        GameObject escolhido = null;
        foreach (GameObject fa in EnemyController.Instance.FactoryInimigo.InimigosAtivos())
        {
            bool ladoCerto = _direita ? fa.transform.position.x > centro.x : fa.transform.position.x <= centro.x;
            if (!ladoCerto || !PodeSerGolpeado(fa))
            {
                continue;
            }
            if (escolhido == null || Vector2.Distance(fa.transform.position, centro) < Vector2.Distance(escolhido.transform.position, centro))
            {
                escolhido = fa;
            }
        }
        return escolhido;
    }

    // morto pelo dano, ou com o colisor desligado: evaporando depois de tocar a idol, ou no pulo da menina
    private static bool PodeSerGolpeado(GameObject fa)
    {
        return !fa.GetComponent<AcaoInimigo>().InimigoMorto && fa.GetComponent<Collider2D>().enabled;
    }

    /// <summary>
    /// Dano de um fã que alcançou a idol. Enquanto a habilidade manipula o dano, ela recebe o dano
    /// no lugar da idol.
    /// </summary>
    public void levarDano(float dano)
    {
        if (HabilidadeIdol != null && HabilidadeIdol.ManipularDamage)
        {
            HabilidadeIdol.Damage(dano);
            return;
        }
        if (!getIdol().idolEstaViva())
        {
            return;
        }

        getIdol().levarDano(dano);
        getIdol().Animacoes.damage();
        getIdol().Audio.LevarDano();
        blinkSprite blink = GetComponent<blinkSprite>();
        if (blink != null)
        {
            blink.startBlink();
        }
    }

    public void acrescentarForcaVital(float valor)
    {
        getIdol().acrescentarForcaVital(valor);
    }

    public void acrescentarPoderMagico(int valor)
    {
        getIdol().acrescentarPoderMagico(valor);
        Ui.setPoderMagico(getIdol().poderMagico, "encher");
    }

    public void AtivarHabilidadeIdol()
    {
        HabilidadeIdol.ativarHabilidade();
    }

    /// <summary>
    /// No fim da partida a idol comemora se ainda está viva, senão cai; continuar a partida
    /// (status false) tira a idol dessas poses.
    /// </summary>
    protected override void acabarPartida(bool status)
    {
        base.acabarPartida(status);
        if (!status)
        {
            getIdol().Animacoes.ResetAnimator();
        }
        else if (getIdol().idolEstaViva())
        {
            getIdol().Animacoes.vitoria();
        }
        else
        {
            getIdol().Animacoes.gameover();
        }
    }
}

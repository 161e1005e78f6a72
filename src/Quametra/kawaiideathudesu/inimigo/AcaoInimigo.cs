/*
 * Implements an enemy fan that moves along its local right, speeds up over time, takes hits, gets
 * knocked back and dies, then is reset for another activation. Two helpers handle its sounds and
 * animator flags. Normal attacks arrive through golpeado and skills through the golpeadoHabilidade
 * overloads. Each hit lowers pontosVida, scores on the combo controller and updates the life pips,
 * then starts a knockback or calls morrer. morrer sets a death flag and starts a coroutine that
 * spawns a ghost, waits out the death clip, notifies the spawner, resets the fan and deactivates
 * it.
 */
using Quametra.Audio;
using Quametra.kawaiideathudesu.generico;
using Quametra.kawaiideathudesu.idol;
using Quametra.kawaiideathudesu.inimigo.Factory;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Quametra.kawaiideathudesu.inimigo
{


    /// <summary>
    /// Plays a fan's sound effects through AudioController; Definir must bind the enemy first
    /// because the spawn and damage sounds read its TipoFa.
    /// </summary>
    public class FaAudio
    {
        public AcaoInimigo inimigo;

        public FaAudio Definir(AcaoInimigo inimigo)
        {
            this.inimigo = inimigo;
            return this;
        }

        public void _atrasIdolSound()
        {
            AudioController.Instance.SomEfeitoSpawn(this.inimigo.TipoFa);
        }

        public void _levandoDanoSound()
        {
            AudioController.Instance.SomEfeitoReceberDamage(this.inimigo.TipoFa);
            
        }

        public void _evaporandoSound()
        {
            AudioController.Instance.SomEfeitoFaEvaporando();
        }
    }

    /// <summary>
    /// Holds the enemy's Animator and Transform and drives its bool parameters and facing. The
    /// three floats are clip lengths in seconds set in the inspector; in this file only Death is
    /// read, to time deactivation. Definir must run before any other member, since each one uses
    /// the stored references.
    /// </summary>
    [System.Serializable]
    public class AnimacaoInimigo {
        private Animator animador;
        private Transform transform;

        [Header("Times CLip das Animacoes do Inimigo")]
        [SerializeField] private float damage = 0.1f;
        [SerializeField] private float death = 1.1f; 
        [SerializeField] private float evaporando = 1.1f;

        public virtual AnimacaoInimigo Definir(Animator animador, Transform transform)
        {
            this.animador = animador;
            this.transform = transform;
            return this;
        }

        /// <summary>
        /// Clears both death flags and the damage flag before setting evaporar, so after this call
        /// evaporar is the only one of the four that can be true.
        /// </summary>
        public virtual void Evaporar(bool status)
        {
            Morte1(false);
            Morte2(false);
            LevarDano(false);
            animador.SetBool("evaporar", status);
        }

        public virtual void Morte1(bool status)
        {
            animador.SetBool("death1", status);
        }

        public virtual void Morte2(bool status)
        {
            animador.SetBool("death2", status);
        }

        public virtual void LevarDano(bool status)
        {
            animador.SetBool("damage", status);
        }

        /// <summary>
        /// Writes absolute angles, so any x or z rotation is discarded; a 180-degree y turn also
        /// reverses the local-right movement in AcaoInimigo.
        /// </summary>
        public virtual void RotacionarSprite(bool direcao)
        {
            //true -> IDOL
            //false -> INIMIGO
            if (direcao)
            {
                Transform.eulerAngles = new Vector3(0,180,0);
            }
            else
            {
                Transform.eulerAngles = new Vector3(0, 0, 0);
            }
        }

        public virtual void InverterRotacao()
        {
            // Any y other than exactly 180 counts as unturned and is set to 180.
            if (Transform.eulerAngles.y == 180)
            {
                Transform.eulerAngles = new Vector3(0, 0, 0);
            }
            else
            {
                Transform.eulerAngles = new Vector3(0, 180, 0);
            }
        }

        public virtual void AtivarSkill(bool status, string habilidadeParametrer)
        {
            Animador.SetBool(habilidadeParametrer, status);
        }

        /// <summary>
        /// Reads index 0 of layer 0's clip info, which throws when no clip is playing on that
        /// layer.
        /// </summary>
        public virtual AnimationClip RecuperarAnimationClipAtual()
        {
            return Animador.GetCurrentAnimatorClipInfo(0)[0].clip;
        }


        #region GETTERS E SETTERS
        public Animator Animador
        {
            get
            {
                return animador;
            }

            set
            {
                animador = value;
            }
        }

        public Transform Transform
        {
            get
            {
                return transform;
            }

            set
            {
                transform = value;
            }
        }

        public float Damage
        {
            get
            {
                return damage;
            }

            set
            {
                damage = value;
            }
        }

        public float Death
        {
            get
            {
                return death;
            }

            set
            {
                death = value;
            }
        }

        public float Evaporando
        {
            get
            {
                return evaporando;
            }

            set
            {
                evaporando = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Expects an Animator, SpriteRenderer, blinkSprite and CapsuleCollider2D on the same object,
    /// plus a first child used as the knockback marker. ControladorCombo, criadorEfeitos,
    /// criadorFantasmas and EnemySpawnerController must be set before the fan is hit or dies.
    /// </summary>
    public class AcaoInimigo : QuametraBehaviour {
        //Delagates para funcionar collisions mais seguras para curvas
        public delegate void CollisionEspecifcAction(RaycastHit2D[] others, AcaoInimigo inimigoAtual);

        [SerializeField] private TipoFa _tipoFa;

        [Header("Probabilidade de ser Instanciado")]
        [SerializeField] protected int probabilidade = 2;

        [Header("Caracteristicas do Fã")]
        [Range(1f, 50f)]
        [SerializeField] protected int pontosVida = 3;

        [Tooltip("Quantos pontos magico esse inimigo vale quando morto")] 
        [SerializeField] protected int pontosMagicos = 10;

        [Range(1f,10f)]
        [SerializeField] protected float minimoVelocidade = 2f;

        [Range(1f,10f)]
        [SerializeField] protected float maximoVelocidade = 6f;
        
        /// <summary>
        /// Seconds of unhindered movement over which speed climbs to maximoVelocidade; at zero or
        /// below the climb never starts, because the elapsed time already meets it.
        /// </summary>
        [Tooltip("Quanto tempo na fase para o inimigo atingir a velocidade maxima")][SerializeField]
        protected float tempoParaAtingirVelMaxima = 10;

        [Tooltip("O dano causado pelo inimigo a idol")]
        [SerializeField] protected float danoCausado = 20;


        [Header("Pontuação Score sobre este fã")]
        [Tooltip("Valor a ser acrescentado no fã sempre que a idol bate no fã. Diretamente no score. Tem que ser um valor pequeno")]
        [SerializeField] [Range(1f, 10f)]
        protected int _pontuacaoRecebida = 1;

        [SerializeField][Range(1f, 20f)]
        protected int _soulsRecebidas = 1;
        /// <summary>
        /// Maximum distance covered per frame during knockback; it is not scaled by deltaTime, so
        /// knockback speed depends on frame rate.
        /// </summary>
        protected float speedRecuoAposAtacado = 0.2f;

        [Header("Informações sobre a morte do Inimigo")]
        [SerializeField] protected Quametra.kawaiideathudesu.inimigo.Factory.FactoryFantasmas criadorFantasmas;
        [SerializeField] protected Quametra.kawaiideathudesu.inimigo.Factory.FactoryEffect criadorEfeitos;
        /// <summary>
        /// Set by the killing hit, a Player or skill trigger, or match end, and cleared only by
        /// reset; while set, Update, hits and triggers do nothing.
        /// </summary>
        [SerializeField] protected bool morrendo = false;

        //Caracteristica interna do inimigo
        protected int maxPontosVida;
        protected float velocidade;
        /// <summary>
        /// First child; definirPontoRecuo rewrites its local x to find the knockback target in
        /// world space.
        /// </summary>
        protected Transform pontoRecuo;
        protected Vector3 pontoParaRetroceder;
        protected float _timeToVelMaxima;
        /// <summary>
        /// Start of the speed ramp, set only through definirVelocidadeMovimento; until that is
        /// called it is 0, so the ramp would rise from zero rather than from minimoVelocidade.
        /// </summary>
        protected float _originalVelocidade;

        //Trigger especifico
        protected bool _danoPorSegundo = true;
        protected bool retrocedendo = false;
        /// <summary>
        /// Set by a skill hit with prenderInimigoTempo; stops movement and the ramp until
        /// liberarMovimentoInimigo runs.
        /// </summary>
        protected bool pararMovimento = false;
        /// <summary>
        /// Set by a slowing skill hit; pauses the ramp so the reduced speed holds until
        /// RestaurarVelocidadeMovimento or reset.
        /// </summary>
        protected bool reduzirMovimento = false;
        /// <summary>
        /// While set, the longer golpeadoHabilidade overload ignores calls; cleared by its Invoke
        /// timer or by reset.
        /// </summary>
        protected bool waitFrameRateSkill = false;
        /// <summary>
        /// Blocks repeated golpeado hits; cleared 0.5 s after a non-lethal hit, on any frame the
        /// attack input is read, or by reset.
        /// </summary>
        protected bool levouAtaque = false;
        protected float forcaRecuo;
        protected bool _waitSkillIdol = false;
        protected CollisionEspecifcAction collisionEspecificAction;

        [Header("Controlador de Animações do Inimigo")]
        [SerializeField] protected AnimacaoInimigo _animacoesInimigos;
        protected FaAudio _audioFa;

        /// <summary>
        /// Used on every hit path and trigger, so it must be set before the fan can be hit.
        /// </summary>
        protected IComboController _controladorCombo;
        protected ISkill _playSkill;
        protected SpawnerEnemy _enemySpawnerController;
        protected TremerCamera _cameraShake;
        protected SpriteRenderer _renderizadorSprite;
        protected blinkSprite _blink;

        //Sprites de Vida Infinita
        [SerializeField] protected Sprite _pontoVidaCheio;
        [SerializeField] protected Sprite _pontoVidaVazio;
        [SerializeField] protected Transform _pontoInicial;
        /// <summary>
        /// Life pip renderers; Initialize reverses their order, and the pip methods walk the list
        /// from its new start.
        /// </summary>
        [SerializeField] [ReadOnly] protected List<SpriteRenderer> pontosVidaList;

        //GETTERS E SETTERS

        public FactoryFantasmas CriadorFantasmas
        {
            get
            {
                return criadorFantasmas;
            }

            set
            {
                criadorFantasmas = value;
            }
        }

        public FactoryEffect CriadorEfeitos
        {
            get
            {
                return criadorEfeitos;
            }

            set
            {
                criadorEfeitos = value;
            }
        }

        public IComboController ControladorCombo
        {
            get
            {
                return _controladorCombo;
            }

            set
            {
                _controladorCombo = value;
            }
        }

        public float Velocidade
        {
            get
            {
                return velocidade;
            }

            set
            {
                velocidade = value;
            }
        }

        public float MinimoVelocidade
        {
            get
            {
                return minimoVelocidade;
            }

            set
            {
                minimoVelocidade = value;
            }
        }

        public float MaximoVelocidade
        {
            get
            {
                return maximoVelocidade;
            }

            set
            {
                maximoVelocidade = value;
            }
        }

        public SpawnerEnemy EnemySpawnerController
        {
            get
            {
                return _enemySpawnerController;
            }

            set
            {
                _enemySpawnerController = value;
            }
        }

        public int Probabilidade
        {
            get
            {
                return probabilidade;
            }

            set
            {
                probabilidade = value;
            }
        }

        public GameObject RecuperarGameObject
        {
            get
            {
                return this.gameObject;
            }
        }

        public TipoFa TipoFa
        {
            get
            {
                return _tipoFa;
            }

            set
            {
                _tipoFa = value;
            }
        }

        public CollisionEspecifcAction CollisionEspecific
        {
            get
            {
                return collisionEspecificAction;
            }

            set
            {
                collisionEspecificAction = value;
            }
        }

        /// <summary>
        /// Reads life directly, so it is true from the killing hit until reset restores pontosVida.
        /// </summary>
        public bool InimigoMorto
        {
            get
            {
                return pontosVida <= 0;
            }

        }
        #region MECANICAS BASICAS

        protected virtual void Awake() {
            _animacoesInimigos = _animacoesInimigos.Definir(GetComponent<Animator>(), transform);
            _audioFa = new FaAudio().Definir(this);
            _renderizadorSprite = GetComponent<SpriteRenderer>();
            _blink = GetComponent<blinkSprite>();
            // Order matters: reset below uses the animator helper and sprite renderer set above,
            // and it copies maxPontosVida back into pontosVida, so capturing the maximum after it
            // would leave life at 0.
            maxPontosVida = pontosVida;
            velocidade = minimoVelocidade;
            reset(false);
        }

        /// <summary>
        /// Caches the camera shake and knockback marker, subscribes to the waitSkillIdol message
        /// and leaves the fan inactive until something activates it.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            _cameraShake = Camera.main.GetComponent<TremerCamera>();
            Messenger.AddListener<bool>("waitSkillIdol", waitSkillIdol);
            pontoRecuo = transform.GetChild(0);
            pontosVidaList.Reverse();
            gameObject.SetActive(false);
            
        }

        protected virtual void Update() {
            if (morrendo || partidaAcabou || partidaPausada || usarHabilidade 
                || _waitSkillIdol) {
                return;
            }

            if (collisionEspecificAction != null) {
                // Casts up to 20 hits, triggers included, 2 units along the facing direction from
                // the pivot; the handler receives the whole array, and entries past the returned
                // count stay empty.
                RaycastHit2D[] raycast = new RaycastHit2D[20];
                ContactFilter2D contactFilter = new ContactFilter2D();
                contactFilter.useTriggers = true;
                int checadorCollider = Physics2D.Raycast(transform.position, transform.right, contactFilter, raycast, 2f);
                if (collisionEspecificAction != null && checadorCollider > 0) {
                    collisionEspecificAction(raycast, this);
                }
                Debug.DrawRay(transform.position, transform.right * 2f, Color.red);
            }

            // During knockback movimentar returns and the ramp pauses, so only retrocederInimigo
            // moves the fan that frame.
            movimentar();
            retrocederInimigo();
            aumentarVelocidadeGraduamenteDuranteOtempo();

            // Reading the attack input on any frame clears levouAtaque, so a fresh attack can land
            // before the 0.5 s timer does.
            if (Entrada.GetInstance().InputAttack()) {
                levouAtaque = false;
            }

        }

        /// <summary>
        /// Speed follows SmoothStep from _originalVelocidade to maximoVelocidade. Going from 2 to 6
        /// over 10 s, at 2.5 s the eased ratio is 0.15625 and speed is 2.625; at 5 s speed is 4.
        /// Pauses freeze the timer, and a final step that pushes the ratio past 1 is clamped, so
        /// speed ends at the maximum.
        /// </summary>
        protected virtual void aumentarVelocidadeGraduamenteDuranteOtempo() {
            if (retrocedendo || pararMovimento || reduzirMovimento) {
                return;
            }

            if (_timeToVelMaxima >= tempoParaAtingirVelMaxima) {
                return;
            }

            _timeToVelMaxima += Time.deltaTime;
            velocidade = Mathf.SmoothStep(_originalVelocidade, maximoVelocidade, _timeToVelMaxima / tempoParaAtingirVelMaxima);
        }

        /// <summary>
        /// Translate works in local space, so the 180-degree y flip reverses travel;
        /// movimentarAcaoEvento runs only on frames the fan actually moves.
        /// </summary>
        protected virtual void movimentar()
        {
            if (retrocedendo || pararMovimento)
            {
                return;
            }
            movimentarAcaoEvento();
            transform.Translate(Vector3.right * velocidade * Time.deltaTime);
        }

        protected virtual void movimentarAcaoEvento() {

        }

        //Interna
        public virtual void retrocederInimigo()
        {
            if (!retrocedendo)
            {
                return;
            }
            // Steps at most 0.2 units a frame, so a 1-unit knockback takes 5 frames; within 0.05
            // units it stops and clears the damage flag.
            transform.position = Vector3.MoveTowards(transform.position, pontoParaRetroceder, speedRecuoAposAtacado);
            if (Vector3.Distance(transform.position, pontoParaRetroceder) <= 0.05f)
            {
                retrocedendo = false;
                _animacoesInimigos.LevarDano(false);
            }
        }
        
        /// <summary>
        /// Normal-attack hit, ignored while dying or while levouAtaque is set. With 3 life and dano
        /// 1, the third accepted hit drops pontosVida to 0, grants pontosMagicos and a non-skill
        /// kill, and calls morrer; the earlier hits knock the fan back by the idol's forcaRecuo.
        /// </summary>
        public virtual void golpeado(TipoMorteEnum tipo, int dano)
        {
            if (morrendo || levouAtaque)
            {
                return;
            }

            levouAtaque = true;
            _animacoesInimigos.LevarDano(false);
            pontosVida -= dano;
            efeitoFofoSangue();
            _controladorCombo.adicionarScore(_pontuacaoRecebida);
            _audioFa._levandoDanoSound();
            ControladorIdol.Instance.getIdol().Audio.AtacarSobreInimigo();
            _cameraShake.ShakeCameraOnce(_cameraShake.parametroDefault());
            ManipularPontosVisuaisVida(true, dano);
            if (pontosVida <= 0)
            {
                morrendo = true;
                ControladorIdol.Instance.acrescentarPoderMagico(pontosMagicos);
                _controladorCombo.adicionarKill(_soulsRecebidas, false);
                morrer(tipo);
            }
            else
            {
                definirPontoRecuo(ControladorIdol.Instance.getIdol().forcaRecuo);
                _animacoesInimigos.LevarDano(true);
                retrocedendo = true;
                // Invoke looks the method up by name at run time, so renaming it breaks the
                // re-enable; reset's CancelInvoke drops it if the fan is reset first.
                Invoke("habilitarDanoPorSegundoAtaqueNormal", 0.5f);
            }
        }

        protected virtual void habilitarDanoPorSegundoAtaqueNormal() {
            levouAtaque = false;
        }

        /// <summary>
        /// Takes an effect object from criadorEfeitos, moves it to the fan and restarts its
        /// particles through AcaoParticula.reset.
        /// </summary>
        protected virtual void efeitoFofoSangue() {
            GameObject sangue = criadorEfeitos.getEfeitoInstancia();
            sangue.transform.position = transform.position;
            AcaoParticula particulas = sangue.GetComponent<AcaoParticula>();
            particulas.reset();
        }

        /// <summary>
        /// Skill hit with no per-attack lock and no magic-power reward; a kill is reported with
        /// true. Calls with exactly three arguments bind here, because C# prefers the overload that
        /// needs no default values. It fetches the camera shake itself if Initialize has not cached
        /// it.
        /// </summary>
        public virtual void golpeadoHabilidade(TipoMorteEnum tipo, int dano, float recuo)
        {
            if (morrendo)
            {
                return;
            }
            _animacoesInimigos.LevarDano(false);
            _audioFa._levandoDanoSound();
            ControladorIdol.Instance.getIdol().Audio.AtacarSobreInimigo();
            if (_cameraShake == null)
            {
                _cameraShake = Camera.main.GetComponent<TremerCamera>();
            }
            _cameraShake.ShakeCameraOnce(_cameraShake.parametroDefault());
            _controladorCombo.adicionarScore(_pontuacaoRecebida);
            ManipularPontosVisuaisVida(true, dano);
            pontosVida -= dano;

            if (pontosVida <= 0)
            {
                _controladorCombo.adicionarKill(_soulsRecebidas, true);
                morrendo = true;
                morrer(tipo);
            }
            else
            {
                _animacoesInimigos.LevarDano(true);
                if (recuo > 0f)
                {
                    definirPontoRecuo(recuo);
                    retrocedendo = true;
                }
            }
        }

        /// <summary>
        /// Extended skill hit. frameRateSkill locks out this overload for that many seconds, and
        /// prenderInimigoTempo stops movement for that long. reduzirMovimento scales the current
        /// speed and pauses the ramp: 0.5 on speed 4 gives 2, and an animator speed of 2/6 + 0.6 ≈
        /// 0.93 with a maximum of 6; repeated slows compound. A dano of 0 scores without touching
        /// life, and after a kill only reset clears the lock.
        /// </summary>
        public virtual void golpeadoHabilidade(TipoMorteEnum tipo, int dano, float recuo, float prenderInimigoTempo = 0, float frameRateSkill = 0, float reduzirMovimento = 0) {
            if (morrendo || waitFrameRateSkill) {
                return;
            }

            if (frameRateSkill > 0) {
                waitFrameRateSkill = true;
            }

            _animacoesInimigos.LevarDano(false);
            _audioFa._levandoDanoSound();
            ControladorIdol.Instance.getIdol().Audio.AtacarSobreInimigo();

            _controladorCombo.adicionarScore(_pontuacaoRecebida);
            if (dano != 0) {
                ManipularPontosVisuaisVida(true, dano);
                pontosVida -= dano;
            }

            if (pontosVida <= 0) {
                _controladorCombo.adicionarKill(_soulsRecebidas, true);
                morrendo = true;
                morrer(tipo);
            } else {
                if (recuo > 0) {
                    definirPontoRecuo(recuo);
                    retrocedendo = true;
                }

                if (prenderInimigoTempo > 0) {
                    pararMovimento = true;
                    Invoke("liberarMovimentoInimigo", prenderInimigoTempo);
                }

                if (frameRateSkill > 0) {
                    Invoke("liberarWaitFrameRateSkill", frameRateSkill);
                }

                if (reduzirMovimento > 0) {
                    velocidade = reduzirMovimento * velocidade;
                    definirVelocidadeAnimacao(velocidade);
                    // The this. prefix is needed because the parameter has the field's name.
                    this.reduzirMovimento = true;
                }
            }
        }

        protected virtual void liberarWaitFrameRateSkill() {
            waitFrameRateSkill = false;
        }

        public virtual void liberarMovimentoInimigo()
        {
            pararMovimento = false;
        }

        protected virtual void morrer(TipoMorteEnum tipo)
        {
            
            // cortadoLateral and cortadoMeio pick the two death flags, while evaporar and any
            // other value share the evaporate flag. Callers set morrendo before calling.
            switch (tipo) {
                case TipoMorteEnum.cortadoLateral:
                    _animacoesInimigos.Morte2(true);
                    break;
                case TipoMorteEnum.cortadoMeio:
                    _animacoesInimigos.Morte1(true);
                    break;
                case TipoMorteEnum.evaporar:
                    _animacoesInimigos.Evaporar(true);
                        break;
                default:
                    _animacoesInimigos.Evaporar(true);
                    break;
            }

            ManipularPontosVisuaisVida(false);
            StartCoroutine(esperarParaDesativarInimigo());
        }

        protected virtual IEnumerator esperarParaDesativarInimigo()
        {
            // Spawns a ghost at the fan's position and rotation and calls its reset so its setup
            // reruns on its next Update. The collider is then disabled so no triggers fire during
            // the death clip. An animator speed of 2 halves the 1.1 s wait to 0.55 s; a speed of 0
            // makes the wait infinite.
            GameObject fantasma = criadorFantasmas.getFantasmaInstancia();
            fantasma.transform.position = this.transform.position;
            fantasma.transform.rotation = this.transform.rotation;
            fantasma.GetComponent<AcaoFantasma>().reset();

            GetComponent<CapsuleCollider2D>().enabled = false;
            // Waits the death clip's playing time at the animator speed.
            yield return new WaitForSeconds(_animacoesInimigos.Death / _animacoesInimigos.Animador.speed);
            // Only a running match notifies the spawner; reset and deactivation happen either way.
            if (!partidaAcabou) {
                EnemySpawnerController.InimigoMorreu(this);
            }
            reset(false);
            GetComponent<CapsuleCollider2D>().enabled = true;
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Skill hooks for subclasses; the base fan has no skill and reports false.
        /// </summary>
        virtual public void AtivarHabilidadeFa() {

        }

        public virtual bool HabilidadeFa() {
            return false;
        }

        /// <summary>
        /// A Player contact evaporates the fan, damages the idol by danoCausado, shakes the camera
        /// and resets the combo. A player_skill_goul contact evaporates it as a skill kill and
        /// deals danoCausado to that skill. The second check sees morrendo already set, so at most
        /// one branch runs per call.
        /// </summary>
        protected virtual void OnTriggerEnter2D(Collider2D other) {
            if (other.CompareTag("Player") && !morrendo)
            {
                morrendo = true;
                _audioFa._evaporandoSound();
                morrer(TipoMorteEnum.evaporar);
                ControladorIdol.Instance.levarDano(danoCausado);
                _cameraShake.shakeCamera(_cameraShake.parametroDanoFa());
                _controladorCombo.reset();
            }

            if(other.CompareTag("player_skill_goul") && !morrendo) {
                morrendo = true;
                _controladorCombo.adicionarScore(_pontuacaoRecebida);
                _controladorCombo.adicionarKill(_soulsRecebidas, true);
                _audioFa._evaporandoSound();
                morrer(TipoMorteEnum.evaporar);
                // The ISkill comes from the first such collider and is reused for every later one.
                if (_playSkill == null) {
                    _playSkill = other.GetComponent<ISkill>();
                }
                _playSkill.CausarDano(danoCausado);

            }
        }
        #endregion

        #region ACOES UNITARIAS NO INIMIGO
        /// <summary>
        /// Animator speed is the fraction of maximum speed plus 0.6: velocity 3 with a maximum of 6
        /// gives 1.1, and full speed gives 1.6.
        /// </summary>
        virtual public void definirVelocidadeAnimacao(float valor)
        {
            float fracaoVelocidadeMaxima = valor / maximoVelocidade;
            _animacoesInimigos.Animador.speed = (fracaoVelocidadeMaxima + 0.6f);
        }

        /// <summary>
        /// The value also becomes the ramp's starting point, so later ramp steps rise from it.
        /// </summary>
        virtual public void definirVelocidadeMovimento(float valor)
        {
            velocidade = valor;
            _originalVelocidade = velocidade;
        }

        /// <summary>
        /// Undoes a slowing hit by reapplying the ramp start; the ramp then resumes from its stored
        /// elapsed time.
        /// </summary>
        virtual public void RestaurarVelocidadeMovimento()
        {
            definirVelocidadeMovimento(_originalVelocidade);
            definirVelocidadeAnimacao(_originalVelocidade);
            this.reduzirMovimento = false;
        }

        virtual public void definirDirecaoInimigo(bool direcao)
        {
            _animacoesInimigos.RotacionarSprite(direcao);
        }

        virtual public void definirPosicao(Vector3 posicao)
        {
            transform.position = posicao;
        }

        virtual public void definirPosicao(Vector3 posicao, Transform Parent)
        {
            transform.position = posicao;
            transform.parent = Parent;
        }

        /// <summary>
        /// A local x of -recuo lies behind the direction of travel in either facing. With unit
        /// scale and no rotation, recuo 1.5 on a fan at x = 4 gives a target at x = 2.5.
        /// </summary>
        virtual public void definirPontoRecuo(float recuo)
        {
            Vector3 posicao = pontoRecuo.localPosition;
            pontoRecuo.localPosition = new Vector3(-recuo, posicao.y, posicao.z);
            pontoParaRetroceder = pontoRecuo.position;
        
        }

        /// <summary>
        /// Returns the fan to its starting state for reuse: life, hit, movement and skill flags,
        /// death animation flags, pips and probe handler. CancelInvoke drops pending re-enable and
        /// release calls so they cannot reach the fan's next life; speed is left as it was.
        /// </summary>
        virtual public void reset(bool audioAtrasIdol)
        {
            pontosVida = maxPontosVida;
            morrendo = false;
            _timeToVelMaxima = 0;
            _danoPorSegundo = true;
            retrocedendo = false;
            levouAtaque = false;
            waitFrameRateSkill = false;
            pararMovimento = false;
            reduzirMovimento = false;
            _animacoesInimigos.Evaporar(false);
            _animacoesInimigos.Morte1(false);
            _animacoesInimigos.Morte2(false);
            if (audioAtrasIdol) {
                _audioFa._atrasIdolSound();
            }
            _renderizadorSprite.enabled = true;
            ManipularPontosVisuaisVida(true);
            ManipularPontosVisuaisVida(false, maxPontosVida);
            collisionEspecificAction = null;
            CancelInvoke();

            

        }

        //SISTEMA DE VIDA PARA FAS O MOBA 
        public virtual void ManipularPontosVisuaisVida(bool removerVida, int quantidade) {
            // Walks the pips in list order: removing skips empty ones and empties the next
            // quantidade full ones, while refilling fills the first quantidade. The count is
            // checked only after a change, so 0 or less still changes one pip. With three full
            // pips, dano 1 empties the first and the next hit empties the second.
            foreach(SpriteRenderer renderer in pontosVidaList) {
                if (removerVida) {
                    if (renderer.sprite != _pontoVidaVazio) {
                        renderer.sprite = _pontoVidaVazio;
                    }
                    else {
                        continue;
                    }
                }
                else
                {
                    renderer.sprite = _pontoVidaCheio;
                }

                quantidade--;
                if (quantidade <= 0)
                    break;
            }
        }

        //SISTEMA DE VIDA PARA FAS O MOBA 
        public virtual void ManipularPontosVisuaisVida(bool desabilitar) {
            // Passing true activates every pip object and false deactivates them; morrer passes
            // false and reset passes true.
            foreach (SpriteRenderer renderer in pontosVidaList) {
                renderer.gameObject.SetActive(desabilitar);
            }
        }

        //acoes especificas do MOBA
        protected virtual void waitSkillIdol(bool status)
        {
            // Handler for the waitSkillIdol message; while true, Update returns at once and the
            // fan stands still.
            _waitSkillIdol = status;
        }

        protected override void acabarPartida(bool status)
        {
            base.acabarPartida(status);
            // At match end, active fans evaporate; inactive pooled ones and dying ones are left alone.
            if (gameObject.activeSelf && !morrendo) {
                morrendo = true;
                morrer(TipoMorteEnum.evaporar);
            }
        }

       
        #endregion
    }
}

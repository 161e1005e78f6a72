/*
 * Runs the game's sound: background music with a fade-in, pooled one-shot and looping effects, and
 * separate music and effect volume levels that carry across controller instances. Every sound goes
 * through recuperarAudioSource, which reuses an inactive AudioSource from the entry's pool or
 * builds a new one, sets its volume from the current category level and records it in the music or
 * effects list. Volume changes are written to the shared Instance's VMusicaAtual/VSfxAtual and
 * applied to both lists on the next Update. Awake must run before any other controller reads
 * Instance, because later controllers copy their levels from the previous Instance there. Idol
 * sounds are returned as Action closures that play only when invoked, and the pause, skill and
 * match-end overrides dim or mute sources.
 */
using System.Collections;
using Quametra.kawaiideathudesu.idol;
using Quametra.kawaiideathudesu.inimigo;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

namespace Quametra.Audio
{
    public class AudioController : QuametraBehaviour
    {
        /// <summary>
        /// Set at the end of each Awake, so it points to the most recently awakened controller; a
        /// new controller reads the previous one through it before replacing it.
        /// </summary>
        public static AudioController Instance;
        /// <summary>
        /// Static flag that stays true after the first Awake, so only the first controller takes
        /// its levels from the inspector; later ones copy them from Instance.
        /// </summary>
        public static bool definindoVolumes;

        [Space(20)]
        [Header("Configuração dos Audios")]
        [Tooltip("Inserir o master Group para controle geral dos sons de SFX e Music")]
        [SerializeField] private AudioMixer _master;
        /// <summary>
        /// Holds one AudioSnapShort entry, or an array of variants, per interface or fan sound;
        /// each entry carries its clip, mixer group, snapshot, pool of sources and maximoAudios.
        /// </summary>
        [SerializeField] private SFX _sfx_audios;
        [SerializeField] private Music _music_audios;
        /// <summary>
        /// Searched by RecuperarSfxIdol for the first entry whose _tipo matches.
        /// </summary>
        [SerializeField] private SFXIdol[] _sfx_idol;
        /// <summary>
        /// Music played by Start when the Music asset reports TipoMusica.NULL for the current
        /// scene.
        /// </summary>
        [SerializeField] private Music.TipoMusica _tipoMusica;


        [Space(30)]
        [Header("VARIVAVEIS DE MANIPULCAO INTERNA")]

        #region VARIAVEIS_MANIPULACAO

        [Header("Volumes Atuais")]
        [ReadOnly]
        [SerializeField] private float _vSfxAtual;
        [ReadOnly]
        [SerializeField] private float _vMusicaAtual;

        [Header("Botões de SFX na Scene")]
        [ReadOnly]
        [SerializeField] private List<Button> _cliqueSFXButton;
        [ReadOnly]
        [SerializeField] private List<Button> _foiceSFXButton;



        #endregion

        #region Volumes
        [Header("Definição de Volume do Jogo")]
        [Range(0, 1)]
        [SerializeField] float volumeMusica = 1;
        [Range(0, 1)]
        [SerializeField] float volumeEffectSounds = 0.7f;

        [Space]
        [Range(0, 1)]
        [Tooltip("Defina o valor para fazer o fadein no inicio da musica a ser tocada")]
        [SerializeField] float fadeInMusic = 0.5f;

        #endregion

        #region EVENTO_SOM

        /// <summary>
        /// Run by Update after a new effects volume is applied; acabarPartida stores a delegate
        /// here that mutes fan sources again.
        /// </summary>
        private Action eventoVolumeSFX;

        #endregion

        /// <summary>
        /// Level that habilitarVolume(true) restores; the first controller sets it in Awake and
        /// later controllers copy it.
        /// </summary>
        private float volumeOriginal = 1f;
        /// <summary>
        /// Level that habilitarSFX(true) restores.
        /// </summary>
        private float sfxOriginal = 0.5f;

        [Header("Lista de AudioSources")]
        [SerializeField] private List<AudioSource> _fonteMusicas = new List<AudioSource>();
        /// <summary>
        /// Every non-music source fetched; definirVolumeEffect and acabarPartida act on this list.
        /// </summary>
        [SerializeField] private List<AudioSource> _fonteSfx = new List<AudioSource>();
        /// <summary>
        /// Created on first use by ConstruirAudioSource so that all built sources sit under one
        /// object.
        /// </summary>
        private GameObject ParentSounds;

        public float VolumeMusica
        { get => volumeMusica; set => volumeMusica = value; }
        public float VolumeEffectSounds
        { get => volumeEffectSounds; set => volumeEffectSounds = value; }

        public float VSfxAtual { get => _vSfxAtual; set => _vSfxAtual = value; }
        public float VMusicaAtual { get => _vMusicaAtual; set => _vMusicaAtual = value; }

        #region Inicialização

        private void Awake()
        {
            // The first controller ever keeps its inspector levels as both current and original
            // values.
            if(definindoVolumes == false)
            {
                definindoVolumes = true;
                VMusicaAtual = volumeMusica;
                VSfxAtual = volumeEffectSounds;
                volumeOriginal = volumeMusica;
                sfxOriginal = volumeEffectSounds;
            }
            else
            {
                // Here Instance is still the previous controller, since it is reassigned at the
                // end of this method.
                volumeMusica = Instance.VMusicaAtual;
                volumeEffectSounds = Instance.VSfxAtual;
                VMusicaAtual = Instance.VMusicaAtual;
                VSfxAtual = Instance.VSfxAtual;
                volumeOriginal = Instance.volumeOriginal;
                sfxOriginal = Instance.sfxOriginal;
            }

            // Applies the levels to any sources already in the lists before this controller
            // becomes Instance.
            definirVolumeMusica(volumeMusica);
            definirVolumeEffect(volumeEffectSounds);
            Instance = this;
        }

        public override void Start()
        {
            base.Start();

            foreach (Button b in _cliqueSFXButton)
            {
                if (b != null)
                {
                    b.onClick.AddListener(SomEfeitoClique);
                }
            }

            foreach (Button b in _foiceSFXButton)
            {
                if (b != null)
                {
                    b.onClick.AddListener(SomEfeitoClique2);
                }
            }

            // The scene's music type wins when it is not NULL; PlateiaFase is passed as the
            // callback, which SomMusica runs only for FASE1 to FASE9.
            if (_music_audios.verificarTipoMusicaScene() != Music.TipoMusica.NULL)
            {
                StartCoroutine(SomMusica(_music_audios.verificarTipoMusicaScene(), PlateiaFase));
            }
            else
            {
                StartCoroutine(SomMusica(_tipoMusica, PlateiaFase));
            }

            // Isto aqui redefine os audiosources para os valores atuais
            definirVolumeMusica(volumeMusica);
            // Applied again here because SomMusica has already added its music source to
            // _fonteMusicas by this point.
            definirVolumeEffect(volumeEffectSounds);
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        /// <summary>
        /// Polls the shared levels every frame, so a change made on Instance reaches this
        /// controller within one frame.
        /// </summary>
        private void Update()
        {
            // The halved level set by pausarPartida or ativarHabilidade is not overwritten here,
            // because volumeMusica stays equal to the shared value until that value itself
            // changes.
            if(volumeMusica != Instance.VMusicaAtual)
            {
                definirVolumeMusica(Instance.VMusicaAtual);                
            }

            if (volumeEffectSounds != Instance.VSfxAtual)
            {
                definirVolumeEffect(Instance.VSfxAtual);
                // Runs after the new level is applied, so a muting delegate stored by
                // acabarPartida overrides it for fan sources.
                eventoVolumeSFX?.Invoke();
            }

            // Copies the shared values so that the checks above fire only on the frame a value
            // changes.
            volumeMusica = Instance.VMusicaAtual;
            volumeEffectSounds = Instance.VSfxAtual;
        }

        #region Definição de Volume de SFX e Musica no jogo

        /// <summary>
        /// Overwrites the volume of every tracked music source, including ones currently inactive
        /// in their pools.
        /// </summary>
        public void definirVolumeMusica(float volume)
        {
            foreach(AudioSource a in _fonteMusicas)
            {
                a.volume = volume;
            }
        }

        /// <summary>
        /// Overwrites the volume of every tracked effects source, fan and looping crowd sources
        /// included.
        /// </summary>
        public void definirVolumeEffect(float volume)
        { 
            foreach(AudioSource a in _fonteSfx)
            {
                a.volume = volume;
            }
        }

        #endregion

        #region Habilitar Efeitos Sonoros

        //habilita os sfx
        //podem ser usados nos botoes
        public void habilitarSFX(bool status)
        {
            // Changes only the stored current level; the sources pick it up in Update. Enabling
            // restores Instance.sfxOriginal, the level the first controller started with.
            if (status)
            {
                VSfxAtual = Instance.sfxOriginal;
            }
            else
            {
                VSfxAtual = 0;
            }
        }

        //habilita a musica
        public void habilitarVolume(bool status)
        {
            // Disabling writes 0, which makes musicaEstaHabilitada return false; enabling restores
            // Instance.volumeOriginal.
            if (status)
            {
                VMusicaAtual = Instance.volumeOriginal;
            }
            else
            {
                VMusicaAtual = 0;
            }
        }

        public bool musicaEstaHabilitada()
        {
            // A level of exactly 0 counts as disabled; any positive value counts as enabled.
            return VMusicaAtual > 0;
        }

        public bool sfxEstaHabilitada()
        {
            return VSfxAtual > 0;
        }

        #endregion

        #region SFX GENERICOS

        public void SomEfeitoVitoriaPartida()
        {
            // Each generic effect follows the same steps: skip when the entry's pool already has
            // maximoAudios active sources, otherwise fetch a pooled source and play it.
            if (VerificarLimiteInstanciacaoAudios(new AudioSnapShort[1] { _sfx_audios._vitoria_partida }, _sfx_audios._vitoria_partida.maximoAudios))
                return;

            AudioSource s = recuperarAudioSource(_sfx_audios._vitoria_partida.fontesPool, "SFX-Sound-Manager-vitoria-[gui]", _sfx_audios._vitoria_partida.clip, _sfx_audios._vitoria_partida.group, _sfx_audios._vitoria_partida.snapShot);
            s.Play();
        }

        public void SomEfeitoDerrotaPartida()
        {
            // Returns without playing when no defeat clip is assigned.
            if (_sfx_audios._derrota_partida.clip == null)
                return;
            if (VerificarLimiteInstanciacaoAudios(new AudioSnapShort[1] { _sfx_audios._derrota_partida }, _sfx_audios._derrota_partida.maximoAudios))
                return;

            AudioSource s = recuperarAudioSource(_sfx_audios._derrota_partida.fontesPool, "SFX-Sound-Manager-derrota-[gui]", _sfx_audios._derrota_partida.clip, _sfx_audios._derrota_partida.group, _sfx_audios._derrota_partida.snapShot);
            s.Play();
        }



        public void SomEfeitoClique()
        {

            if (VerificarLimiteInstanciacaoAudios(new AudioSnapShort[1] { _sfx_audios._clique }, _sfx_audios._clique.maximoAudios))
                return;

            AudioSource s = recuperarAudioSource(_sfx_audios._clique.fontesPool, "SFX-Manage-clique-[gui]", _sfx_audios._clique.clip, _sfx_audios._clique.group, _sfx_audios._clique.snapShot);
            s.Play();
        }

        public void SomEfeitoClique2()
        {
            if (VerificarLimiteInstanciacaoAudios(new AudioSnapShort[1] { _sfx_audios._clique2 }, _sfx_audios._clique2.maximoAudios))
                return;

            AudioSource s = recuperarAudioSource(_sfx_audios._clique2.fontesPool, "SFX-Manage-clique2-[gui]", _sfx_audios._clique2.clip, _sfx_audios._clique2.group, _sfx_audios._clique2.snapShot);
            s.Play();
        }

        public void SomEfeitoComprarIdol()
        {
            if (VerificarLimiteInstanciacaoAudios(new AudioSnapShort[1] { _sfx_audios._comprarIdol }, _sfx_audios._comprarIdol.maximoAudios))
                return;

            AudioSource s = recuperarAudioSource(_sfx_audios._comprarIdol.fontesPool, "SFX-Manage-comprar-idol-[gui]", _sfx_audios._comprarIdol.clip, _sfx_audios._comprarIdol.group, _sfx_audios._comprarIdol.snapShot);
            s.Play();
        }

        public void SomEfeitoComprarFase()
        {
            if (VerificarLimiteInstanciacaoAudios(new AudioSnapShort[1] { _sfx_audios._comprarFase }, _sfx_audios._comprarFase.maximoAudios))
                return;

            AudioSource s = recuperarAudioSource(_sfx_audios._comprarFase.fontesPool, "SFX-Manage-comprar-fase-[gui]", _sfx_audios._comprarFase.clip, _sfx_audios._comprarFase.group, _sfx_audios._comprarFase.snapShot);
            s.Play();
        }

        public void SomEfeitoAtivarHabilidadeSplash()
        {
            if (VerificarLimiteInstanciacaoAudios(new AudioSnapShort[1] { _sfx_audios._AtivarHabilidadeSplash }, _sfx_audios._AtivarHabilidadeSplash.maximoAudios))
                return;

            AudioSource s = recuperarAudioSource(_sfx_audios._AtivarHabilidadeSplash.fontesPool, "SFX-Manage-ativar-habilidade-[gui]", _sfx_audios._AtivarHabilidadeSplash.clip, _sfx_audios._AtivarHabilidadeSplash.group, _sfx_audios._AtivarHabilidadeSplash.snapShot);
            s.Play();
        }

        public void SomEfeitoUpgradeIdol()
        {
            if (VerificarLimiteInstanciacaoAudios(new AudioSnapShort[1] { _sfx_audios._upgradeIdol }, _sfx_audios._upgradeIdol.maximoAudios))
                return;

            AudioSource s = recuperarAudioSource(_sfx_audios._upgradeIdol.fontesPool, "SFX-Manage-upgrade-idol-[gui]", _sfx_audios._upgradeIdol.clip, _sfx_audios._upgradeIdol.group, _sfx_audios._upgradeIdol.snapShot);
            s.Play();
        }

        public void SomEfeitoCaveirinhaEstrela(int numero)
        {
            // numero indexes the _SkullStar array directly, so it must lie between 0 and its
            // length minus one.
            if (VerificarLimiteInstanciacaoAudios(new AudioSnapShort[1] { _sfx_audios._SkullStar[numero] }, _sfx_audios._SkullStar[numero].maximoAudios))
                return;

            AudioSource s = recuperarAudioSource(_sfx_audios._SkullStar[numero].fontesPool, "SFX-Manage-skull-star-idol-[gui]", _sfx_audios._SkullStar[numero].clip, _sfx_audios._SkullStar[numero].group, _sfx_audios._SkullStar[numero].snapShot);
            s.Play();
        }



        #endregion

        #region Fan SFX

        public void SomEfeitoFantasma()
        {

            // The limit is the first variant's maximoAudios, but the count covers active sources
            // in the pools of all variants together.
            if (VerificarLimiteInstanciacaoAudios(_sfx_audios._fantasma, _sfx_audios._fantasma[0].maximoAudios))
                return;

            // Random.Range with int bounds excludes the upper bound, so with three variants the
            // index is 0, 1 or 2.
            AudioSnapShort audio = _sfx_audios._fantasma[UnityEngine.Random.Range(0, _sfx_audios._fantasma.Length)];
            // The "[fa]" tag in the object name is what acabarPartida looks for when muting fan
            // sounds.
            AudioSource f = recuperarAudioSource(audio.fontesPool, "SFX-Manage-Fantasma-[fa]", audio.clip, audio.group, audio.snapShot);
            f.Play();
        }

        /// <summary>
        /// Picks the variant array by fan type; a type not listed in the switch plays nothing.
        /// </summary>
        public void SomEfeitoSpawn(TipoFa tipo)
        {
            switch (tipo)
            {
                case TipoFa.MENINA:
                    // A limit reached here returns from the whole method, not just the case.
                    if (VerificarLimiteInstanciacaoAudios(_sfx_audios._fan_menina_spaw, _sfx_audios._fan_menina_spaw[0].maximoAudios))
                        return;

                    AudioSnapShort audioMenina = _sfx_audios._fan_menina_spaw[UnityEngine.Random.Range(0, _sfx_audios._fan_menina_spaw.Length)];
                    AudioSource fonteMenina = recuperarAudioSource(audioMenina.fontesPool, "SFX-Manage-Spawn-Menina-[fa]", audioMenina.clip, audioMenina.group, audioMenina.snapShot);
                    fonteMenina.Play();
                    break;
                case TipoFa.MAGRO:
                    if (VerificarLimiteInstanciacaoAudios(_sfx_audios._fan_magro_spaw, _sfx_audios._fan_magro_spaw[0].maximoAudios))
                        return;

                    AudioSnapShort audioMagro = _sfx_audios._fan_magro_spaw[UnityEngine.Random.Range(0, _sfx_audios._fan_magro_spaw.Length)];
                    AudioSource fonteMagro = recuperarAudioSource(audioMagro.fontesPool, "SFX-Manage-Spawn-Magro-[fa]", audioMagro.clip, audioMagro.group, audioMagro.snapShot);
                    fonteMagro.Play();
                    break;
                case TipoFa.GORDO:
                    if (VerificarLimiteInstanciacaoAudios(_sfx_audios._fan_gordo_spaw, _sfx_audios._fan_gordo_spaw[0].maximoAudios))
                        return;

                    AudioSnapShort audioGordo = _sfx_audios._fan_gordo_spaw[UnityEngine.Random.Range(0, _sfx_audios._fan_gordo_spaw.Length)];
                    AudioSource fonteGordo = recuperarAudioSource(audioGordo.fontesPool, "SFX-Manage-Spawn-Gordo-[fa]", audioGordo.clip, audioGordo.group, audioGordo.snapShot);
                    fonteGordo.Play();
                    break;

            }
        }

        /// <summary>
        /// Same structure as SomEfeitoSpawn, using the damage variant arrays.
        /// </summary>
        public void SomEfeitoReceberDamage(TipoFa tipo)
        {
            switch (tipo)
            {
                case TipoFa.MENINA:
                    if (VerificarLimiteInstanciacaoAudios(_sfx_audios._fan_menina_levando_dano, _sfx_audios._fan_menina_levando_dano[0].maximoAudios))
                        return;

                    AudioSnapShort audioMenina = _sfx_audios._fan_menina_levando_dano[UnityEngine.Random.Range(0, _sfx_audios._fan_menina_levando_dano.Length)];
                    AudioSource fonteMenina = recuperarAudioSource(audioMenina.fontesPool, "SFX-Manage-Damage-Menina-[fa]", audioMenina.clip, audioMenina.group, audioMenina.snapShot);
                    fonteMenina.Play();
                    break;
                case TipoFa.MAGRO:
                    if (VerificarLimiteInstanciacaoAudios(_sfx_audios._fan_magro_levando_dano, _sfx_audios._fan_magro_levando_dano[0].maximoAudios))
                        return;

                    AudioSnapShort audioMagro = _sfx_audios._fan_magro_levando_dano[UnityEngine.Random.Range(0, _sfx_audios._fan_magro_levando_dano.Length)];
                    AudioSource fonteMagro = recuperarAudioSource(audioMagro.fontesPool, "SFX-Manage-Damage-Magro-[fa]", audioMagro.clip, audioMagro.group, audioMagro.snapShot);
                    fonteMagro.Play();
                    break;
                case TipoFa.GORDO:
                    if (VerificarLimiteInstanciacaoAudios(_sfx_audios._fan_gordo_levando_dano, _sfx_audios._fan_gordo_levando_dano[0].maximoAudios))
                        return;

                    AudioSnapShort audioGordo = _sfx_audios._fan_gordo_levando_dano[UnityEngine.Random.Range(0, _sfx_audios._fan_gordo_levando_dano.Length)];
                    AudioSource fonteGordo = recuperarAudioSource(audioGordo.fontesPool, "SFX-Manage-Damage-Magro-[fa]", audioGordo.clip, audioGordo.group, audioGordo.snapShot);
                    fonteGordo.Play();
                    break;
            }
        }

        public void SomEfeitoFaEvaporando()
        {
            // Same limit-then-random-variant steps as SomEfeitoFantasma, using the evaporation
            // variants.
            if (VerificarLimiteInstanciacaoAudios(_sfx_audios._evaporando, _sfx_audios._evaporando[0].maximoAudios))
                return;

            AudioSnapShort audio = _sfx_audios._evaporando[UnityEngine.Random.Range(0, _sfx_audios._evaporando.Length)];
            AudioSource f = recuperarAudioSource(audio.fontesPool, "SFX-Manage-Fantasma-[fa]", audio.clip, audio.group, audio.snapShot);
            f.Play();
        }

        #endregion

        #region MUSICA

        /// <summary>
        /// Coroutine that fetches a music source for the given type, starts it silent and fades it
        /// up to volumeMusica. A NULL type does nothing.
        /// </summary>
        public IEnumerator SomMusica(Music.TipoMusica tipoMusica, Action musicCallBack = null, bool loop = true)
        {
            AudioSource _source = null;

            if (tipoMusica != Music.TipoMusica.NULL)
            {
                switch (tipoMusica)
                {
                    case Music.TipoMusica.INICIO:
                        // The start-screen music is always fetched with loop false, whatever the
                        // loop argument, so the source is deactivated after the clip's length.
                        _source = recuperarAudioSource(_music_audios._inicio_game.fontesPool, "SFX-Manage-Music-Inicio", _music_audios._inicio_game.clip, _music_audios._inicio_game.group, _music_audios._inicio_game.snapShot, 0.1f, false, true);
                        break;
                    case Music.TipoMusica.PERSONAGEM:
                        _source = recuperarAudioSource(_music_audios._personagem.fontesPool, "SFX-Manage-Music-Personagem", _music_audios._personagem.clip, _music_audios._personagem.group, _music_audios._personagem.snapShot, 0.1f, loop, true);
                        break;
                    case Music.TipoMusica.FASE1:
                        _source = recuperarAudioSource(_music_audios._fase1.fontesPool, "SFX-Manage-Music-Fase1", _music_audios._fase1.clip, _music_audios._fase1.group, _music_audios._fase1.snapShot, 0.1f, loop, true);
                        // The callback runs right after the source is fetched and before the fade
                        // starts; only the phase cases invoke it.
                        musicCallBack?.Invoke();
                        break;
                    case Music.TipoMusica.FASE2:
                        _source = recuperarAudioSource(_music_audios._fase2.fontesPool, "SFX-Manage-Music-Fase2", _music_audios._fase2.clip, _music_audios._fase2.group, _music_audios._fase2.snapShot, 0.1f, loop, true);
                        musicCallBack?.Invoke();
                        break;
                    case Music.TipoMusica.FASE3:
                        _source = recuperarAudioSource(_music_audios._fase3.fontesPool, "SFX-Manage-Music-Fase3", _music_audios._fase3.clip, _music_audios._fase3.group, _music_audios._fase3.snapShot, 0.1f, loop, true);
                        musicCallBack?.Invoke();
                        break;
                    case Music.TipoMusica.FASE4:
                        _source = recuperarAudioSource(_music_audios._fase4.fontesPool, "SFX-Manage-Music-Fase4", _music_audios._fase4.clip, _music_audios._fase4.group, _music_audios._fase4.snapShot, 0.1f, loop, true);
                        musicCallBack?.Invoke();
                        break;
                    case Music.TipoMusica.FASE5:
                        _source = recuperarAudioSource(_music_audios._fase5.fontesPool, "SFX-Manage-Music-Fase5", _music_audios._fase5.clip, _music_audios._fase5.group, _music_audios._fase5.snapShot, 0.1f, loop, true);
                        musicCallBack?.Invoke();
                        break;
                    case Music.TipoMusica.FASE6:
                        _source = recuperarAudioSource(_music_audios._fase6.fontesPool, "SFX-Manage-Music-Fase6", _music_audios._fase6.clip, _music_audios._fase6.group, _music_audios._fase6.snapShot, 0.1f, loop, true);
                        musicCallBack?.Invoke();
                        break;
                    case Music.TipoMusica.FASE7:
                        _source = recuperarAudioSource(_music_audios._fase7.fontesPool, "SFX-Manage-Music-Fase7", _music_audios._fase7.clip, _music_audios._fase7.group, _music_audios._fase7.snapShot, 0.1f, loop, true);
                        musicCallBack?.Invoke();
                        break;
                    case Music.TipoMusica.FASE8:
                        _source = recuperarAudioSource(_music_audios._fase8.fontesPool, "SFX-Manage-Music-Fase8", _music_audios._fase8.clip, _music_audios._fase8.group, _music_audios._fase8.snapShot, 0.1f, loop, true);
                        musicCallBack?.Invoke();
                        break;
                    case Music.TipoMusica.FASE9:
                        _source = recuperarAudioSource(_music_audios._fase9.fontesPool, "SFX-Manage-Music-Fase9", _music_audios._fase9.clip, _music_audios._fase9.group, _music_audios._fase9.snapShot, 0.1f, loop, true);
                        musicCallBack?.Invoke();
                        break;
                }

                // Waits one frame end before calling Play and starting the fade.
                yield return new WaitForEndOfFrame();

                _source.Play();
                _source.volume = 0;
                float t = 0;
                // Lerp clamps its factor to 0..1, so the loop ends once t reaches 1; with
                // fadeInMusic 0.5 and 60 frames a second t grows by about 0.0083 a frame and
                // reaches 1 after about two seconds. When volumeMusica is 0 the loop body never
                // runs.
                while (_source.volume < volumeMusica)
                {
                    yield return new WaitForEndOfFrame();
                    _source.volume = Mathf.Lerp(0f, volumeMusica, t);
                    t += fadeInMusic * Time.deltaTime;
                }
                // Sets the exact target, since the last Lerp step may land on a slightly different
                // value.
                _source.volume = volumeMusica;
            }

            
        }

        #endregion

        #region Plateia

        public void PlateiaFase()
        {
            // The crowd loop is fetched as an effect with loop true, so it follows the effects
            // volume and is never deactivated by a timer.
            AudioSource f = recuperarAudioSource(_sfx_audios._plateia.fontesPool, "SFX-Manager-Plateia", _sfx_audios._plateia.clip, _sfx_audios._plateia.group, _sfx_audios._plateia.snapShot, 0.1f, true, false);
            f.Play();

        }

        #endregion

        #region SFX IDOLS
        /// <summary>
        /// Returns a closure instead of playing; the idol entry is looked up now and the sound
        /// plays each time the caller invokes it. Any attack value other than 1 or 2 selects
        /// _attack3.
        /// </summary>
        public Action Attack(int attack, TipoIdol tipo)
        {
            if (attack == 1)
            {
                SFXIdol idol = RecuperarSfxIdol(tipo);
                // The limit passed on is the first variant's maximoAudios, counted against the
                // active sources of all variants in the array.
                return () => ExecutarAudioEspecificoIdol(idol._attack1, "SFX-Sound-Manager-Attak1-[idol]", idol._attack1[0].maximoAudios);
            }
            else if (attack == 2)
            {
                SFXIdol idol = RecuperarSfxIdol(tipo);
                return () => ExecutarAudioEspecificoIdol(idol._attack2, "SFX-Sound-Manager-Attak2-[idol]", idol._attack2[0].maximoAudios);
            }
            else
            {
                SFXIdol idol = RecuperarSfxIdol(tipo);
                return () => ExecutarAudioEspecificoIdol( idol._attack3, "SFX-Sound-Manager-Attak3-[idol]", idol._attack3[0].maximoAudios);
            }
        }

        /// <summary>
        /// Damage, AttackOnEnemy, AttackOnVoid, Vitoria, Derrota and AtivarHabilidade each return
        /// the same kind of closure for their own variant array.
        /// </summary>
        public Action Damage( TipoIdol tipo)
        {
            SFXIdol idol = RecuperarSfxIdol(tipo);
            return () => ExecutarAudioEspecificoIdol( idol._damage, "SFX-Sound-Manager-Damage-[idol]", idol._damage[0].maximoAudios);
        }

        public Action AttackOnEnemy(TipoIdol tipo)
        {
            SFXIdol idol = RecuperarSfxIdol(tipo);
            return () => ExecutarAudioEspecificoIdol( idol._attackOnEnemy, "SFX-Sound-Manager-AttackOnEnemy-[idol]", idol._attackOnEnemy[0].maximoAudios);
        }

        public Action AttackOnVoid( TipoIdol tipo)
        {
            SFXIdol idol = RecuperarSfxIdol(tipo);
            return () => ExecutarAudioEspecificoIdol( idol._attackOnVoid, "SFX-Sound-Manager-AttackOnVoid-[idol]", idol._attackOnVoid[0].maximoAudios);
        }

        public Action Vitoria(TipoIdol tipo)
        {
            SFXIdol idol = RecuperarSfxIdol(tipo);
            return () => ExecutarAudioEspecificoIdol(idol._vitoria, "SFX-Sound-Manager-Vitoria-[idol]", idol._vitoria[0].maximoAudios);
        }

        public Action Derrota(TipoIdol tipo)
        {
            SFXIdol idol = RecuperarSfxIdol(tipo);
            return () => ExecutarAudioEspecificoIdol(idol._derrota, "SFX-Sound-Manager-Derrota-[idol]", idol._derrota[0].maximoAudios);
        }

        public Action AtivarHabilidade( TipoIdol tipo)
        {
            SFXIdol idol = RecuperarSfxIdol(tipo);
            return () => ExecutarAudioEspecificoIdol( idol._ativarHabilidade, "SFX-Sound-Manager-Ativar-Habilidade-[idol]", idol._ativarHabilidade[0].maximoAudios);
        }
        #endregion

        #region SFX IDOLS AUDIOS ESPECIFICOS
        /// <summary>
        /// Looks up an idol-specific sound by name; the loop does not break, so when several
        /// entries share a name the last one is used.
        /// </summary>
        public Action AudioEspecificoIdol(string nomeAudio, TipoIdol tipo, bool loop = false)
        {
            SFXIdol idol = RecuperarSfxIdol(tipo);
            AudioSnapShort audio = null;
            foreach(AudioSnapShort a in idol._especificos)
            {
                if (a.nome.Equals(nomeAudio))
                {
                    audio = a;
                }
            }

            // The single entry is wrapped in a one-element array so it can share
            // ExecutarAudioEspecificoIdol with the variant sounds; the sound name is built into
            // the object name.
            return () => ExecutarAudioEspecificoIdol(new AudioSnapShort[1] { audio }, "SFX-Sound-Manager-Ativar-Habilidade-"+nomeAudio+"-[idol]", audio.maximoAudios, loop);
        }

        /// <summary>
        /// Plays one random entry from the array; a total of 0 means no limit.
        /// </summary>
        public void ExecutarAudioEspecificoIdol(AudioSnapShort[] audios, string name, int total = 0, bool loop = false)
        {
            if (audios is null)
                return;
            // VerificarLimiteInstanciacaoAudios already returns false for a limit of 0 or less, so
            // an early return happens only when total is positive and reached.
            if (VerificarLimiteInstanciacaoAudios(audios, total) && total != 0)
                return;

            AudioSnapShort audio = audios[UnityEngine.Random.Range(0, audios.Length)];
            AudioSource f = recuperarAudioSource(audio.fontesPool, name, audio.clip, audio.group, audio.snapShot, 0.1f, loop);
            f.Play();
        }
        public Action ParaExecucaoAudioIdolEspecifico(string nomeAudio, TipoIdol tipo)
        {
            SFXIdol idol = RecuperarSfxIdol(tipo);
            AudioSnapShort audio = null;
            foreach (AudioSnapShort a in idol._especificos)
            {
                if (a.nome.Equals(nomeAudio))
                {
                    audio = a;
                }
            }

            // Stops and deactivates every source in the entry's pool, which also makes all of them
            // free for reuse by recuperarAudioSource.
            return delegate { foreach (AudioSource a in audio.fontesPool) { a.Stop(); a.gameObject.SetActive(false); } };

        }

        #endregion

        /// <summary>
        /// Returns the first entry whose _tipo matches, or null when none does.
        /// </summary>
        private SFXIdol RecuperarSfxIdol(TipoIdol tipo)
        {
            foreach (SFXIdol idol in _sfx_idol)
            {
                if (idol._tipo == tipo)
                {
                    return idol;
                }
            }
            return null;
        }

        #region Audio System

        #region Metodos que controlam todo o Audio System do jogo
        //constroi e adiciona um audioSource no jogo
        //Recebe os parametros para fazer esta construçao do audio source
        //os nome, o audioclip, o mixer, se é loop, e caso seja um efeito que ira modificar a musica(snapshot), pode ativar assim que o som é ativado
        private AudioSource ConstruirAudioSource(string Nome, AudioClip clip, AudioMixerGroup mixer, AudioMixerSnapshot snapshot, float trasitionTime = .1f, bool loop = false)
        {
            // The parent object is created lazily and kept in a field, so every built source is
            // grouped under the same object.
            if (ParentSounds == null)
            {
                //cria o GameObject parent para os nomes serem organizados melhor
                ParentSounds = new GameObject("Parent-Sound-[AUDIO]");
            }

            //cria um novo gameObject para ser colocado o componente Audiosource
            GameObject sound = new GameObject(Nome);
            // Each call creates a new GameObject with its own AudioSource; pooling happens in
            // recuperarAudioSource, not here.
            AudioSource source = sound.AddComponent<AudioSource>();

            sound.transform.parent = ParentSounds.transform;

            source.Stop();
            source.clip = clip;
            source.outputAudioMixerGroup = mixer;
            source.loop = loop;

            //caso tenha o snapshot definido ele ativa esse snapshot
            if (snapshot)
            {
                // The snapshot transition happens only when a source is first built; a reused
                // pooled source does not trigger it again.
                snapshot.TransitionTo(trasitionTime);
            }

            return source;
        }

        //o metodo recuperar AudioSource em vez de reconstruir e instanciar um novo audioSource na scene o metodo recupera ele atraves da lista de audios que recebe como um dos parametros
        //caso todos estejam ativos e precise de um novo audio este metodo automaticamente criar um novo audio no final da lista
        private AudioSource recuperarAudioSource(List<AudioSource> lista, string Nome, AudioClip clip, AudioMixerGroup mixer, AudioMixerSnapshot snapshot, float trasitionTime = .1f, bool loop = false, bool musica = false)
        {
            // A list created here is local, so a source added to it below is not kept in the
            // caller's pool field.
            if (lista == null)
            {
                lista = new List<AudioSource>();
            }

            //essa variavel ira decidir se um audiosource deve ser criado ou ativado para tocar o som proposto
            AudioSource source = null;

            //faz um loop para recuperar um audio inativo
            foreach (AudioSource s in lista)
            {
                // Pool entries count as free only while their GameObject is inactive;
                // DesativarAudio or a stop closure makes them inactive.
                if (!s.gameObject.activeSelf)
                {
                    source = s;
                    break;
                }
            }

            //caso todos os audios estejam ativos e precise de um novo audioSource para tocar o som nao vai ser possivel fazer ent tem que criar um novo audio source com o metodo ConstruirAudioSource e o adicionar na lista
            if (source == null)
            {
                // The name, mixer group and loop flag are set only at construction; a reused
                // source keeps the values from the first time it was built.
                source = ConstruirAudioSource(Nome, clip, mixer, snapshot, trasitionTime, loop);
                lista.Add(source);
            }

            //caso loop esteja false o audio vai ter que ser desativado assim que acabar
            if (!loop)
            {
                // Deactivates the source after clip.length seconds, returning it to the pool;
                // looping sources get no timer and stay active until something stops them.
                StartCoroutine(DesativarAudio(source, clip.length));
            }

            // Activated after the pool search, so a source handed out here is not offered to
            // another request while it is playing.
            source.gameObject.SetActive(true);
            if (musica)
            {
                // The Contains check adds each source to the category list only once, however
                // often it is reused.
                if (!_fonteMusicas.Contains(source))
                {
                    _fonteMusicas.Add(source);
                }
                source.volume = volumeMusica;
            }
            else
            {
                if (!_fonteSfx.Contains(source))
                {
                    _fonteSfx.Add(source);
                }
                
                source.volume = volumeEffectSounds;
            }
           
            // Assigned on every call because a reused source may hold a different clip from an
            // earlier request on the same pool.
            source.clip = clip;


            return source;
        }

        //metodo auxliar para o desativar Audio Source
        private IEnumerator DesativarAudio(AudioSource fonte, float tempo)
        {
            // WaitForSeconds follows scaled time, so with Time.timeScale at 0 the source is not
            // deactivated until time runs again.
            yield return new WaitForSeconds(tempo);
            fonte.gameObject.SetActive(false);
        }

        //metodo auxliar para verificar se o maximo de audios nao foi atingido
        private bool VerificarLimiteInstanciacaoAudios(AudioSnapShort[] audios, int maximo)
        {
            if (maximo <= 0)
                return false;

            int quantidade = 0;
            foreach (AudioSnapShort snapShort in audios)
            {
                foreach (AudioSource source in snapShort.fontesPool)
                {
                    if (source.gameObject.activeSelf)
                    {
                        quantidade++;
                    }
                }
            }

            return quantidade >= maximo;
        }


        #endregion
        #endregion

        protected override void pausarPartida(bool status)
        {
            base.pausarPartida(status);
            // Reads the inherited partidaPausada after the base call has handled the status. While
            // it is true, music plays at half the current level, for example 0.8 becomes 0.4;
            // otherwise the full level is applied again.
            if (partidaPausada)
            {
                definirVolumeMusica(VMusicaAtual/2f);
            }
            else
            {
                definirVolumeMusica(VMusicaAtual);
            }

        }

        protected override void ativarHabilidade(bool status)
        {
            base.ativarHabilidade(status);
            // Uses the same halving as pausarPartida, driven directly by the status argument.
            if (status)
            {
                definirVolumeMusica(VMusicaAtual/2f);
            }
            else
            {
                definirVolumeMusica(VMusicaAtual);
            }
        }

        protected override void acabarPartida(bool status)
        {
            base.acabarPartida(status);
            // On a true status, every effects source whose object name holds "[fa]" is muted,
            // which covers fan spawn, damage, ghost and evaporation sounds.
            if (status)
            {
                foreach (AudioSource a in _fonteSfx)
                {
                    if (a.gameObject.name.Contains("[fa]"))
                    {
                        a.volume = 0;
                    }
                }

                // Stored so that Update mutes the fan sources again after any later change to the
                // effects volume.
                eventoVolumeSFX = delegate { foreach (AudioSource a in _fonteSfx) { if (a.gameObject.name.Contains("[fa]")) { a.volume = 0; } } };
            }
            else
            {
                // A false status restores the original effects level through habilitarSFX, which
                // Update then applies to the sources.
                habilitarSFX(true);
            }
        }
    }
}

/// <summary>
/// Declares no members, so adding it to a GameObject adds no behavior of its own.
/// </summary>
public class TypeButtonClickEffect : MonoBehaviour
{
}

/// <summary>
/// Declares no members either.
/// </summary>
public class TypeButtonFoiceEffect : MonoBehaviour
{

}

/// <summary>
/// Start and Update here have empty bodies and do nothing.
/// </summary>
public class TypeSoundEffect : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    
}

/// <summary>
/// Its Start and Update are empty as well.
/// </summary>
public class TypeSoundMusic : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

}

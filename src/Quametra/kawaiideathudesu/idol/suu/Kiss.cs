/*
 * Runs Suu's charm skill. Launching plays an entry animation and marks the skill active once the
 * skill clip's length has passed. From then on, Update drains magic power to zero over
 * _TempoAtivacao seconds, ends the skill at zero, and turns each left or right attack input into
 * the next step of a charm combo that spawns a pooled Feitico. Charmed enemies get
 * ExplodirNaColissao as their collision callback. One pooling helper serves spells, hearts and
 * explosions.
 */
using Quametra.Audio;
using Quametra.kawaiideathudesu.inimigo;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Quametra.kawaiideathudesu.idol.suu
{
    public class Kiss : HabilidadeIdol
    {
        [Header("Efeito de quando os fas efeitiçados e se chocam com outros fas")]
        public GameObject CuteHeartExplosao;
        public GameObject CuteHeart;
        public GameObject Feitico;
        public Transform[] PontoOrigemFeitico;
        [Header("Animacoes De Enfeitiçar da Suu")]
        public AnimationClip[] AnimacoesClip;
        [Header("Configuração dos Niveis da Skill")]
        public float _TempoAtivacao = 14;
        public int _DanoEscolhido = 10;
        private float _RecuoEscolhido=0.2f;
        [Range(1, 10)]
        public float VelocidadeAnimacaoFeitico = 1f;

        [Header("Audios da Habilidade")]
        
        public Audio _audio;
        [Serializable]
        public class Audio
        {
           
            [Serializable]
            public class AudioAction
            {
                public string AudioName;
                /// <summary>
                /// Set in Initialize by looking up AudioName for this idol's type. One entry is
                /// picked at random for each charm.
                /// </summary>
                public Action Metodo;

            }
            public AudioAction[] _Beijo;
            
        }
        /// <summary>
        /// Position in the combo. Before a charm it indexes PontoOrigemFeitico; once advanced, its
        /// 1-based value is sent to usarHabilidade with "feitico". A value of 0 is sent when
        /// returning to idle.
        /// </summary>
        private int _feiticoIndex;
        private bool _usandoFeitico;

        private AreaKiss _aKiss;
        private IEnumerator corotinaIdle;

        private List<GameObject> _poolExplosoes;
        private List<GameObject> _poolHeart;
        private List<GameObject> _poolFeiticos;

        private float _maximoPoderMagico;
        private float _contradorTempoDescrecimoPoderMagico;
        private bool _iniciarContagemDecrescimo;
        #region Lancar habilidade

        public override void Initialize()
        {
            base.Initialize();
            _poolExplosoes = new List<GameObject>();
            _poolHeart = new List<GameObject>();
            _poolFeiticos = new List<GameObject>();
            _idol.Animacoes.usarHabilidade(VelocidadeAnimacaoFeitico, "multiplicador-feitico");
            // Every _Beijo entry is resolved here. AnimacaoEnfeiticarInimigo needs the array to be
            // non-empty, with each Metodo set, before a charm.
            foreach (var item in _audio._Beijo)
            {
                item.Metodo = AudioController.Instance.AudioEspecificoIdol(item.AudioName, _idol.tipoIdol);

            }
        }
        void Update()
        {
            // habilidadeAtivada only becomes true after the entry animation, so the drain and the
            // input handling wait for it even though the counting flag is set at launch.
            if (!habilidadeAtivada||partidaPausada)
                return;
            if(_iniciarContagemDecrescimo)
            {
                _contradorTempoDescrecimoPoderMagico += Time.deltaTime;
                // The drain is linear. With _TempoAtivacao 14 and a maximum of 100, power is 50
                // after 7 s and reaches 0 at 14 s, which ends the skill.
                _idol.poderMagico = Mathf.Lerp(_maximoPoderMagico, 0, _contradorTempoDescrecimoPoderMagico / _TempoAtivacao);
            }
            if(_idol.poderMagico<=0)
            {
                _EncerrarHabilidade();
                return;
            }
            if (_usandoFeitico)
                return;



            // Right input is checked first, so if both fire in one frame only Init(false) is cast.
            // The lambda runs before the index advances, so PontoOrigemFeitico needs at least as
            // many entries as AnimacoesClip.
            if (!_usandoFeitico && Entrada.GetInstance().InputAtaqueDireita(true) && _feiticoIndex < AnimacoesClip.Length)
            {
                AnimacaoEnfeiticarInimigo(() =>
                   PoolObjects(_poolFeiticos, Feitico, PontoOrigemFeitico[_feiticoIndex].position,transform).GetComponent<AreaKiss>().Init(false));
                _usandoFeitico = true;
            }
            else if (!_usandoFeitico && Entrada.GetInstance().InputAtaqueEsquerda(true) && _feiticoIndex < AnimacoesClip.Length)
            {
                AnimacaoEnfeiticarInimigo(() =>
                    PoolObjects(_poolFeiticos, Feitico, PontoOrigemFeitico[_feiticoIndex].position, transform).GetComponent<AreaKiss>().Init(true));
                _usandoFeitico = true;
            }
        }

        public void AnimacaoEnfeiticarInimigo(Action acao)
        {
            if (_feiticoIndex >= AnimacoesClip.Length)
                return;
            acao();
            _feiticoIndex++;
            if (_feiticoIndex <= AnimacoesClip.Length)
            {
                _idol.Animacoes.usarHabilidade(_feiticoIndex, "feitico");
                // The clip time is scaled by the playback multiplier. A 1.2 s clip at speed 2
                // blocks new input for 0.6 s and returns to idle at 0.8 s.
                float tempoDuracaoAnimacao = AnimacoesClip[_feiticoIndex - 1].length/VelocidadeAnimacaoFeitico;
                _audio._Beijo[UnityEngine.Random.Range(0, _audio._Beijo.Length)].Metodo();
                StartCoroutine(PermitirNovoFeitico(tempoDuracaoAnimacao));
                // Restarting the idle timer keeps the combo going. A charm cast in the 0.2 s after
                // input is allowed again keeps _feiticoIndex; otherwise the index resets to 0.
                if (corotinaIdle != null)
                    StopCoroutine(corotinaIdle);
                corotinaIdle = RetornarAnimacaoParaIdle(tempoDuracaoAnimacao + 0.2f);
                StartCoroutine(corotinaIdle);
            }


        }
        IEnumerator RetornarAnimacaoParaIdle(float time)
        {
            yield return new WaitForSeconds(time);
            _feiticoIndex = 0;
            _idol.Animacoes.usarHabilidade(_feiticoIndex, "feitico");

        }
        IEnumerator PermitirNovoFeitico (float time)
        {
            yield return new WaitForSeconds(time);
            _usandoFeitico = false;
        }
        public void EnfeiticarInimigo(AcaoInimigo inimigo)
        {
            // Passes true to definirDirecaoInimigo only for a y rotation of exactly 0. From here
            // on, this enemy's collisions are handled by ExplodirNaColissao.
            bool direita = inimigo.transform.eulerAngles.y == 0;

            inimigo.definirDirecaoInimigo(direita);
            inimigo.CollisionEspecific = ExplodirNaColissao;
            PoolObjects(_poolHeart, CuteHeart,inimigo.transform.position,null);
        }

        /// <summary>
        /// Damages every other live Enemy-tagged hit. Only if at least one was hit does the charmed
        /// enemy take the same damage, get turned if it survives, spawn an explosion and lose the
        /// callback, so it explodes at most once.
        /// </summary>
        public void ExplodirNaColissao(RaycastHit2D[] others, AcaoInimigo inimigoAtual)
        {
            bool explodir = false;

            for (int i = 0; i < others.Length; i++)
            {
                if (others[i].transform != null && others[i].transform != inimigoAtual.transform && others[i].transform.CompareTag("Enemy"))
                {
                    if (!others[i].transform.GetComponent<AcaoInimigo>().InimigoMorto)
                    {
                        others[i].transform.GetComponent<AcaoInimigo>().golpeadoHabilidade(TipoMorteEnum.evaporar,_DanoEscolhido,_RecuoEscolhido);
                        explodir = true;
                    }
                }
            }
            if (explodir)
            {
                inimigoAtual.golpeadoHabilidade(TipoMorteEnum.evaporar,_DanoEscolhido,_RecuoEscolhido);
                if(!inimigoAtual.InimigoMorto)
                {
                    bool direita = inimigoAtual.transform.eulerAngles.y >= 180;
                    inimigoAtual.definirDirecaoInimigo(!direita);
                }
                PoolObjects(_poolExplosoes, CuteHeartExplosao,inimigoAtual.transform.position,null);
                inimigoAtual.CollisionEspecific = null;
            }

        }
        /// <summary>
        /// Reuses the first inactive object in the list by moving it to the position; otherwise it
        /// instantiates a new one. With a parent, the object is created under it and then detached,
        /// so it ends up unparented at that world position.
        /// </summary>
        private GameObject PoolObjects(List<GameObject> lista, GameObject prefab, Vector2 posicaoInstanciar,Transform parent=null)
        {
            foreach (var item in lista)
            {
                if (!item.activeSelf)
                {
                    item.SetActive(true);
                    item.transform.position = posicaoInstanciar;
                    return item;
                }
            }
            GameObject novoObjeto= null;
            if(parent!=null)
            {
                novoObjeto = Instantiate(prefab, posicaoInstanciar, Quaternion.identity, parent);
                novoObjeto.transform.SetParent(null);
                
            }
            else
            {
                novoObjeto = Instantiate(prefab, posicaoInstanciar, Quaternion.identity);
            }
            novoObjeto.SetActive(true);
            lista.Add(novoObjeto);
            return novoObjeto;
        }
        public override void _lancarHabilidade()
        {

            ManipularAtaque = true;
            ManipularMovimento = true;
            _feiticoIndex = 0;
           _maximoPoderMagico = _idol.MaximoPoderMagico;
            _contradorTempoDescrecimoPoderMagico = 0;
            _iniciarContagemDecrescimo = true;
            _idol.Audio.AtivarHabilidade();
            _idol.Animacoes.usarHabilidade("habilidade");
            StartCoroutine(FinalizarEntryHabilidadeSuu(_idol.Animacoes.SkillIdol.length));

        }
        IEnumerator FinalizarEntryHabilidadeSuu (float time)
        {
            yield return new WaitForSeconds(time);
            habilidadeAtivada = true;
            finalizarHabilidade();
            trazerIdolTras();
        }
      

        /// <summary>
        /// Reached from Update when power hits zero, or from acabarPartida when status is true. It
        /// releases attack and movement, stops the drain and returns the charm animation to 0.
        /// </summary>
        public void _EncerrarHabilidade()
        {
            ManipularAtaque = false;
            ManipularMovimento = false;
            habilidadeAtivada = false;
            _iniciarContagemDecrescimo = false;
            _idol.retirarPoderMagico(_idol.MaximoPoderMagico);
            _idol.Animacoes.usarHabilidade(0, "feitico");
        }
        protected override void acabarPartida(bool status)
        {
            base.acabarPartida(status);
            if(status)
            {
                _EncerrarHabilidade();
                _idol.Animacoes.usarHabilidade(0, "feitico");
            }
        }
        #endregion
    }
}

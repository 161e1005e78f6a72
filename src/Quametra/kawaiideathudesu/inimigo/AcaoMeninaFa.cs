/*
 * Fan enemy with an evasive jump. When it is hit, HabilidadeFa may start the skill by chance: the
 * collider goes off, the enemy is marked as hit, and each retrocederInimigo call moves it toward a
 * point read from child 1 (back jump) or child 2 (forward jump, which also calls InverterRotacao).
 * Hits are ignored while the jump runs, and reaching the point ends the jump and turns the
 * collider back on. The skill works once per life: using it clears _HabilitarSkill, and reset
 * restores it from the value captured in Awake.
 */
using UnityEngine;

namespace Quametra.kawaiideathudesu.inimigo
{
    public class AcaoMeninaFa : AcaoInimigo
    {
        [Space(15)]
        [SerializeField]
        private bool _habilitarNivel2Skill;

        [Space(15)]
        [Tooltip("Informar a posição para onde a fa deve retroceder ao ativar skill")]
        [ReadOnly]
        [SerializeField]
        private Transform _pontoRecuoSkill;

        /// <summary>
        /// _UsandoSkill marks a jump in progress; _podeUsarSkill keeps the inspector value of
        /// _HabilitarSkill so reset can restore it.
        /// </summary>
        private bool _UsandoSkill;
        private bool _podeUsarSkill;

        [Header("Configuração Apenas da Fã Menina")]
        [SerializeField]
        private bool _HabilitarSkill = true;
        [SerializeField]
        [Range(1, 100)]
        private int _ChaneUsarHabilidade = 10;
        [SerializeField]
        [Range(1, 100)]
        private int _ChaneUsarHabilidadeNivel1 = 10;
        [SerializeField]
        [Range(1, 100)]
        private int _ChaneUsarHabilidadeNivel2 = 10;
        [SerializeField]
        private float _velocidadeRecuo = 0.1f;

        protected override void Awake()
        {
            // Captured before base.Awake, because _HabilitarSkill is cleared to false once the
            // skill has been used.
            _podeUsarSkill = _HabilitarSkill;
            base.Awake();
        }

        public override void golpeado(TipoMorteEnum tipo, int dano)
        {
            // Hits are ignored while dying, while already hit, or mid-jump.
            if (morrendo || levouAtaque || _UsandoSkill)
                return;

            // Clears the jump animation before the chance roll, which may turn it on again through
            // PuloTras or PuloFrente.
            _animacoesInimigos.AtivarSkill(false, "pulotras");
            HabilidadeFa();
            base.golpeado(tipo,dano);

        }

        public override void golpeadoHabilidade(TipoMorteEnum tipo, int dano, float recuo)
        {
            if (_UsandoSkill)
                return;


            base.golpeadoHabilidade(tipo, dano, recuo);

        }

        public override void golpeadoHabilidade(TipoMorteEnum tipo, int dano, float recuo, float prenderInimigoTempo, float frameRateSkill, float reduzirMovimento)
        {
            if (_UsandoSkill)
                return;

            base.golpeadoHabilidade(tipo, dano, recuo, prenderInimigoTempo, frameRateSkill, reduzirMovimento);
        }
        public override bool HabilidadeFa()
        {
            // Rolls with _ChaneUsarHabilidade against 100. Setting levouAtaque to true also makes
            // golpeado ignore further hits.
            if (!_UsandoSkill && _HabilitarSkill && QuametraRandom<int>.Chance(_ChaneUsarHabilidade,100))
            {
                levouAtaque = true;
                _UsandoSkill = true;
                _HabilitarSkill = false;
                GetComponent<Collider2D>().enabled = false;
                AtivarHabilidadeFa();
            }

            // Returns false right after the skill starts, since _UsandoSkill is now true;
            // otherwise returns true only while the skill is still enabled.
            return !_UsandoSkill && _HabilitarSkill;
        }

        public override void AtivarHabilidadeFa()
        {
            if (_habilitarNivel2Skill)
            {
                // Weighted pick between 1 and 2: with weights 10 and 10 both jumps are equally
                // likely, and with 30 and 10 the back jump is picked three times in four.
                int valor = QuametraRandom<int>.WeightedChoice(new int[2] {1,2},new float[] { _ChaneUsarHabilidadeNivel1,_ChaneUsarHabilidadeNivel2});
                if (valor == 1)
                    PuloTras();
                else
                    PuloFrente();
            }
            else
                PuloTras();
        }

        private void PuloTras()
        {
            // The target position is read once, when the jump starts; if child 1 moves later, the
            // jump does not follow it.
            _pontoRecuoSkill = transform.GetChild(1);
            pontoParaRetroceder = _pontoRecuoSkill.position;
            _animacoesInimigos.AtivarSkill(true, "pulotras");
            retrocedendo = true;
        }

        private void PuloFrente()
        {
            _pontoRecuoSkill = transform.GetChild(2);
            pontoParaRetroceder = _pontoRecuoSkill.position;
            _animacoesInimigos.AtivarSkill(true, "pulotras");
            retrocedendo = true;
            // The forward jump plays the same "pulotras" animation as the back jump and also
            // inverts the rotation.
            _animacoesInimigos.InverterRotacao();
        }

        public override void retrocederInimigo()
        {
            if (_UsandoSkill)
            {
                if (!retrocedendo)
                    return;
                
                // Each call moves the enemy _velocidadeRecuo units; the step is not scaled by
                // frame time.
                transform.position = Vector3.MoveTowards(transform.position, pontoParaRetroceder, _velocidadeRecuo);

                // Within 0.05 units the jump ends: the animation, the damage state and the
                // collider are restored.
                if (Vector3.Distance(transform.position, pontoParaRetroceder) <= 0.05f)
                {
                    retrocedendo = false;
                    _UsandoSkill = false;
                    _animacoesInimigos.AtivarSkill(false, "pulotras");
                    _animacoesInimigos.LevarDano(false);
                    GetComponent<Collider2D>().enabled = true;
                }

      
            }
            else
                base.retrocederInimigo();
        }



        public override void reset(bool AtrasIdol)
        {
            // Runs the base reset first, then restores the skill flags from _podeUsarSkill and
            // turns the collider back on in case the reset happened mid-jump.
            base.reset(AtrasIdol);
            _UsandoSkill = false;
            _HabilitarSkill = _podeUsarSkill;
            GetComponent<Collider2D>().enabled = true;
        }

        protected override void morrer(TipoMorteEnum tipo)
        {

            base.morrer(tipo);
            // Stops the jump animation in case death came during the jump.
            _animacoesInimigos.AtivarSkill(false, "pulotras");
        }


    }
}

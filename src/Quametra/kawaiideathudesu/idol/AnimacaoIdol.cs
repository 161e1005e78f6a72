using UnityEngine;
namespace Quametra.kawaiideathudesu.idol
{
    [System.Serializable]
    public class AnimacaoIdol
    {
        [Header("Animacoes da Idol")]
        [SerializeField]
        private AnimationClip gameoverClip;
        [SerializeField]
        private AnimationClip vitoriaClip;
        [SerializeField]
        private AnimationClip idleClip;
        [SerializeField]
        private AnimationClip skillIdol;
        [SerializeField]
        private AnimationClip[] combos;
        protected Animator animador;
        protected Transform transform;

        private bool realizandoAtaque = false;

        //variavel usada para verificar em qual combo o objeto esta detro da Transiçao da animacao
        private int ComboAnimacao = 1;





        #region Getters e Setters

        public bool RealizandoAtaque { get => realizandoAtaque; set => realizandoAtaque = value; }
        public AnimationClip GameoverClip { get => gameoverClip; set => gameoverClip = value; }
        public AnimationClip VitoriaClip { get => vitoriaClip; set => vitoriaClip = value; }
        public AnimationClip IdleClip { get => idleClip; set => idleClip = value; }
        public AnimationClip Combos { get => combos[ComboAnimacao - 1]; }
        public AnimationClip SkillIdol { get => skillIdol; set => skillIdol = value; }
        public Animator Animador { get => animador; set => animador = value; }
        //indica se o idol esta rotacionado 180 graus no eixo y
        public bool LadoIdol { get => (int)transform.eulerAngles.y == 180; }
        #endregion

        #region metodos da classe
        public virtual void Start(Animator animador, Transform transform)
        {
            //pois as buscas pelos componentes estaoo dentro do animation controller
            this.animador = animador;
            this.transform = transform;
        }

        //metodo para setar a animaçao via caminho reservado para ela
        public void resetAnimatorToEntry()
        {
            Animador.Rebind();
        }
        //trigger para ser ativada quando a idol tiver sido danificada
        public void damage()
        {
            Animador.SetTrigger("damage");
        }

        //Variavel booleana que transiciona para animacao de gameover 
        //sendo acessada individualmente pelo individuo que esta controlando o jogo qundo o tempo é 0 ou a vidaatual é 0
        public void gameover()
        {
            Animador.SetBool("gameover", true);
        }

        //Trigger para ser ativada quando a idol tiver ganho
        public void vitoria()
        {
            Animador.SetTrigger("vitoria");
        }

        //inteiro para controlar em qual combo o usuario esta
        public void atacar(int combo)
        {
            //caso combo == 0 trigger nao é chamada pois ela apenas retira o player do ciclo de combos
            if (combo != 0)
                Animador.SetTrigger("combo-" + ComboAnimacao);//é possivel instanciar trigers desde de que ela seja instanciada no componente comofoi feito

            //caso o usuario nao esteja apertando o botao de atacar o combo volta para 0 e a flag de esta usando para ataque retorna para false
            if (combo == 0)
            {
                realizandoAtaque = false;
                ComboAnimacao = 1;
                return;
            }
            // Advances only when combo is not 0; the value is treated as a flag, not as the step
            // to play.
            ComboAnimacao++;


            //caso tenha atingido a combo mas ele nao for 0 ele volta para a combo 1 e a trigger de usar combo 1 é iniciada
            if (ComboAnimacao > Entrada.GetInstance().NumeroCombos)
            {
                ComboAnimacao = 1;
            }

            realizandoAtaque = true;

        }

        //usa uma trigger para usar uma habilidade desdte que nao requeira informaçao extra
        public void usarHabilidade(string nomeParametrer)
        {
            Animador.SetTrigger(nomeParametrer);
        }
        //usa uma trigger para usar uma habilidade booleana para realizar animaçao de poder magico
        public void usarHabilidade(bool status, string nomeParametrer)
        {
            Animador.SetBool(nomeParametrer, status);
        }
        //informa o combo e usa para identificar a skill que esta manipulando o corpo da idol (usado  em fowardEmmy pois esta muda dependendo do combo)
        public void usarHabilidade(int combo, string nomeParametrer)
        {
            Animador.SetInteger(nomeParametrer, combo);
        }
        public void usarHabilidade(float valor, string nomeParametrer)
        {
            Animador.SetFloat(nomeParametrer, valor);
        }



        //serve para girar o corpo de acordo com o lado desejado
        public void rotacionarParaLado(bool lado)
        {

            // true means 180 degrees on y, the same state LadoIdol reports.
            if (lado)
            {
                transform.eulerAngles = new Vector3(0, 180, 0);
            }
            else
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
            }
        }

        //quando termina a partida sao ativadas booleanas que compelem 
        //o usuario a ficar na posiçao de gameover e vitoria entao é preciso coloca-las como false asap
        public virtual void ResetAnimator()
        {
            Animador.SetBool("gameover", false);
            Animador.SetBool("vitoria", false);
        }

        public virtual void DefinirAnimadorRuntime(RuntimeAnimatorController run)
        {
            // Only assigns when the controller differs, because assigning restarts the Animator's
            // state.
            if (Animador.runtimeAnimatorController != run)
            {
                Animador.runtimeAnimatorController = run;
            }
        }
        public virtual void DefinirAnimadorRuntime(RuntimeAnimatorController run, Animator animador)
        {
            if (animador.runtimeAnimatorController != run)
            {
                animador.runtimeAnimatorController = run;
            }
        }
        public virtual void DefinirVelocidadeAtaques(float multiplicador)
        {
            Animador.SetFloat("multiplicador", multiplicador);
        }

        #endregion
    }


}

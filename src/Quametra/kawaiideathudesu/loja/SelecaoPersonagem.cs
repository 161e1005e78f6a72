using System.Collections.Generic;
using UnityEngine;
using Quametra.kawaiideathudesu.idol;
using UnityEngine.UI;

namespace Quametra.kawaiideathudesu.loja
{
    /// <summary>
    /// Serializable helper driven by IdolShop; carousel that cycles through the shop's idols.
    /// </summary>
    [System.Serializable]
    public class SelecaoPersonagem
    {
        [Header("Idols Recuperadas")]
        [Tooltip("As idols são recuperadas atraves do objeto idols, onde os prefabs das idols são colocadas como filhas")]
        [SerializeField]
        List<Idol> idols;
        [Header("Botão para passar as Idols")]
        [SerializeField]
        List<Button> _RightButton;
        [SerializeField]
        List<Button> _LeftButton;

        [Header("Variaveis Internas")]
        [ReadOnly]
        [SerializeField]
        int posicaoAnterior;
        [ReadOnly]
        [SerializeField]
        int posicaoAtual;
        [ReadOnly]
        [SerializeField]
        string idolEscolhida;
        public void Start()
        {
            Debug.Log("Quandtidade de Idols " + idols.Count);

            // Must run before the buttons are wired, so that posicaoAtual points at the saved
            // selection.
            _habilitarIdol();

            foreach(Button r in _RightButton)
            {
                r.onClick.AddListener(delegate
                {
                    _passarProximaIdol(1);
                });
            }

            foreach(Button l in _LeftButton)
            {
                l.onClick.AddListener(delegate
                {
                    _passarProximaIdol(-1);
                });
            }
        }

        /// <summary>
        /// Hides every idol and shows only the currently selected one. An unknown name falls back
        /// to position 0.
        /// </summary>
        public void _habilitarIdol()
        {
            idolEscolhida = ControladorIdol.nomeIdolEscolhida;

            int posicao = 0;
            for (int i = 0; i < idols.Count; i++)
            {
                idols[i].gameObject.SetActive(false);
                // Each idol is started while inactive, so its state is ready before it is shown.
                idols[i].Start();
                if (idols[i].nomeTipo == idolEscolhida)
                {
                    posicao = i;
                }
            }
            
          
            posicaoAtual = posicao;
            posicaoAnterior = posicao;

            habilitarObjetoIdol(posicaoAtual, true);
        }
        /// <summary>
        /// Troca de Seleção de Idols nos bt de Esquerda e Direita na Tela Inicial. Altera os conteudos da loja referente
        /// a idol selecionada
        /// </summary>
        /// <param name="passo"></param>
        public void _passarProximaIdol(int passo)
        {
            // The previous idol is hidden before the index changes, because posicaoAnterior always
            // matches the idol on screen.
            habilitarObjetoIdol(posicaoAnterior, false);

            posicaoAtual += passo;

            if (posicaoAtual < 0)
            {
                posicaoAtual = idols.Count - 1;
            }
            else if (posicaoAtual >= idols.Count)
            {
                posicaoAtual = 0;
            }

            posicaoAnterior = posicaoAtual;

            // Informação qual idol estão no topo
            habilitarObjetoIdol(posicaoAtual, true);
            
            // Troca de Informações sobre qual idol selecionada
            escolherIdol(idols[posicaoAtual]);
        }

        /// <summary>
        /// Habilitar Objeto para ser exibido na tela. Troca os componentes caso ele queira estar enable ou disable
        /// </summary>
        /// <param name="posicao">Posição da Idol</param>
        /// <param name="status">Posição que começa enable como padrão</param>
        void habilitarObjetoIdol(int posicao, bool status)
        {
            idols[posicao].gameObject.SetActive(status);
            // Enabling also restarts the matching shop controller, so lock and stat panels follow
            // the new idol.
            IdolShop.Instance.HabilitarIdolComponentesLoja(idols[posicao], status);
        }

        /// <summary>
        /// Desenvolvedores iram atualizar qual é a idol ativa no momento do player, para entrar com ela
        /// nas batalhas
        /// </summary>
        /// <param name="idol">Qualquer idol</param>
        void escolherIdol(Idol idol)
        {
            idolEscolhida = idol.nomeTipo;
            ControladorIdol.nomeIdolEscolhida = idol.nomeTipo;
            ControladorIdol.tipoIdolEscolhida = idol.tipoIdol;

        }
    }
}

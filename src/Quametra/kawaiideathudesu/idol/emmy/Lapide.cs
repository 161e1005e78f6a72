using System;
using System.Collections.Generic;
using UnityEngine;
using Quametra.kawaiideathudesu.inimigo;

namespace Quametra.kawaiideathudesu.idol.emmy
{
    /// <summary>
    /// Audios da habilidade da Emmy (LapideZumbi._audio); cada Metodo é resolvido pelo AudioName no
    /// Initialize da habilidade.
    /// </summary>
    [Serializable]
    public class Audio
    {
        public AudioAction[] _ativarLapide;
        public AudioAction[] _agarrandoFa;

        [Serializable]
        public class AudioAction
        {
            public string AudioName;
            public Action Metodo;
        }
    }

    /// <summary>
    /// Um tumulo da Emmy (LapideZumbi adiciona um em cada ponto de lapide). Enquanto está focado
    /// pela Emmy, a mão do tumulo agarra cada fã que entra: o fã leva o dano, fica preso um tempo e
    /// depois segue mais lento até sair do tumulo. O objeto precisa de um Collider2D trigger.
    /// </summary>
    public class Lapide : MonoBehaviour
    {
        //tempo que a mão do tumulo segura o fã agarrado
        private const float TempoAgarrarFa = 1f;

        private int _dano;
        //fração da velocidade que o fã perde: .7f reduz 70%
        private float _reducaoVelocidade;
        //duração da animação do tumulo afundando
        private float _tempoDesativar;
        private LapideZumbi _habilidade;
        private bool _focado;
        private Animator _animador;
        private List<AcaoInimigo> _fasAgarrados = new List<AcaoInimigo>();

        public void Init(int dano, float reducaoVelocidade, float tempoDesativar, LapideZumbi habilidade, bool focado)
        {
            _dano = dano;
            _reducaoVelocidade = reducaoVelocidade;
            _tempoDesativar = tempoDesativar;
            _habilidade = habilidade;
            _animador = GetComponent<Animator>();

            // o tumulo usa o animador da skin escolhida, quando ela tem um para a lapide
            RuntimeAnimatorController animadorSkin = habilidade.TrocarSkinHabilidade("Lapide");
            if (animadorSkin != null && _animador != null)
            {
                _animador.runtimeAnimatorController = animadorSkin;
            }

            _focado = focado;
            gameObject.SetActive(focado);
        }

        //o tumulo sobe e passa a agarrar os fãs
        public void TumuloFocadoPelaEmmy()
        {
            CancelInvoke("Desativar");
            _focado = true;
            gameObject.SetActive(true);
            if (_animador != null)
            {
                _animador.SetBool("ativar", true);
            }
        }

        //a Emmy virou para o outro lado: o tumulo solta os fãs e afunda
        public void TumuloNaoFocadoPelaEmmy()
        {
            DesativarTumulo();
        }

        public void DesativarTumulo()
        {
            if (!gameObject.activeSelf)
            {
                return;
            }
            _focado = false;
            foreach (AcaoInimigo fa in _fasAgarrados)
            {
                LiberarFa(fa);
            }
            _fasAgarrados.Clear();

            if (_animador != null)
            {
                _animador.SetBool("ativar", false);
            }
            // desativa depois da animação de afundar
            Invoke("Desativar", _tempoDesativar);
        }

        private void Desativar()
        {
            gameObject.SetActive(false);
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            if (!_focado || !other.CompareTag("Enemy"))
            {
                return;
            }
            AcaoInimigo fa = other.GetComponent<AcaoInimigo>();
            // fãs que já voltaram para o pool não contam mais como agarrados
            _fasAgarrados.RemoveAll(agarrado => !agarrado.gameObject.activeSelf);
            if (fa == null || fa.InimigoMorto || _fasAgarrados.Contains(fa))
            {
                return;
            }

            _fasAgarrados.Add(fa);
            _habilidade.Audio._agarrandoFa[UnityEngine.Random.Range(0, _habilidade.Audio._agarrandoFa.Length)].Metodo.Invoke();
            // dano, preso por TempoAgarrarFa e depois a velocidade multiplicada pelo que sobra da redução
            fa.golpeadoHabilidade(TipoMorteEnum.evaporar, _dano, 0f, TempoAgarrarFa, 0f, 1f - _reducaoVelocidade);
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            if (!other.CompareTag("Enemy"))
            {
                return;
            }
            AcaoInimigo fa = other.GetComponent<AcaoInimigo>();
            if (fa != null && _fasAgarrados.Remove(fa))
            {
                LiberarFa(fa);
            }
        }

        //solta o fã e devolve sua velocidade
        private void LiberarFa(AcaoInimigo fa)
        {
            if (fa.InimigoMorto || !fa.gameObject.activeSelf)
            {
                return;
            }
            fa.liberarMovimentoInimigo();
            fa.RestaurarVelocidadeMovimento();
        }
    }
}

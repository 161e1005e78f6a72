using System.Collections.Generic;
using UnityEngine;
using Quametra.kawaiideathudesu.idol;
using SkinSalva = Quametra.save.SkinIdol;

namespace Quametra.kawaiideathudesu.loja
{
    /// <summary>
    /// Skins de uma idol na loja (um componente por idol, no objeto do LojaController). Mostra o
    /// painel de skins apenas quando a idol esta na tela; compra com souls e escolhe a skin. A
    /// skin escolhida fica no save (kawaiiSaveFile.skins, escolhida) e e de la que a idol a le.
    /// </summary>
    public class LojaSkin : MonoBehaviour
    {
        [Header("Idol a qual pertencem essas skins")]
        [SerializeField]
        private Idol _idol;
        [SerializeField]
        private GameObject _painelSkinsIdol;
        [SerializeField]
        private SkinLojaStruct[] _skins;

        private void Start()
        {
            Restart();
        }

        /// <summary>
        /// Atualiza o painel com o estado do save: preco, compra disponivel, skin comprada e escolhida.
        /// </summary>
        public void Restart()
        {
            bool idolNaTela = _idol.gameObject.activeSelf;
            _painelSkinsIdol.SetActive(idolNaTela);

            if (!idolNaTela || KawaiiAutoSave.Instance.kawaiiSaveFile == null)
                return;

            // Sem entrada no dicionario de skins a idol ainda nao foi comprada
            bool idolComprada = KawaiiAutoSave.Instance.kawaiiSaveFile.skins.ContainsKey(_idol.nomeTipo);
            int souls = KawaiiAutoSave.Instance.kawaiiSaveFile.RecuperarSoulsDisponiveis();

            for (int i = 0; i < _skins.Length; i++)
            {
                int indice = i;
                _skins[i].preco = recuperarSkinIdol(_skins[i].tipoSkin).precoPc;
                SkinSalva salva = recuperarSkinSalva(_skins[i].tipoSkin);

                _skins[i].textoPreco.text = string.Empty + _skins[i].preco;
                _skins[i].BotaoBuySkin.gameObject.SetActive(salva == null);
                _skins[i].BotaoBuySkin.interactable = idolComprada && souls >= _skins[i].preco;
                _skins[i].BotaoBuySkin.onClick.RemoveAllListeners();
                _skins[i].BotaoBuySkin.onClick.AddListener(delegate { _comprarSkin(indice); });

                _skins[i].BotaoEscolherSkin.gameObject.SetActive(salva != null);
                _skins[i].BotaoEscolherSkin.interactable = salva != null && !salva.escolhida;
                _skins[i].BotaoEscolherSkin.onClick.RemoveAllListeners();
                _skins[i].BotaoEscolherSkin.onClick.AddListener(delegate { _escolherSkin(indice); });

                _skins[i].Escolhida.SetActive(salva != null && salva.escolhida);
            }
        }

        /// <summary>
        /// Paga com souls, guarda a skin no save e ja a deixa escolhida.
        /// </summary>
        public void _comprarSkin(int indice)
        {
            SkinLojaStruct skin = _skins[indice];
            if (!KawaiiAutoSave.Instance.kawaiiSaveFile.skins.ContainsKey(_idol.nomeTipo)
                || recuperarSkinSalva(skin.tipoSkin) != null
                || KawaiiAutoSave.Instance.kawaiiSaveFile.RecuperarSoulsDisponiveis() < skin.preco)
                return;

            KawaiiAutoSave.Instance.kawaiiSaveFile.InserirGastoSouls(skin.preco);

            List<SkinSalva> skinsIdol = new List<SkinSalva>(KawaiiAutoSave.Instance.kawaiiSaveFile.skins[_idol.nomeTipo]);
            skinsIdol.Add(new SkinSalva(recuperarSkinIdol(skin.tipoSkin).Name, skin.tipoSkin, false, skin.preco, TipoMonetario.SOULS));
            KawaiiAutoSave.Instance.kawaiiSaveFile.skins[_idol.nomeTipo] = skinsIdol;

            marcarEscolhida(skin.tipoSkin);

            // Os achiviments (skinComprada) contam a compra neste evento, antes do save
            if (LojaController.EventoComprarSkin != null)
            {
                LojaController.EventoComprarSkin(_idol);
            }

            KawaiiAutoSave.Instance.Save();
            atualizarIdol();
        }

        public void _escolherSkin(int indice)
        {
            if (recuperarSkinSalva(_skins[indice].tipoSkin) == null)
                return;

            marcarEscolhida(_skins[indice].tipoSkin);
            KawaiiAutoSave.Instance.Save();
            atualizarIdol();
        }

        /// <summary>
        /// Apenas uma skin da idol fica escolhida.
        /// </summary>
        private void marcarEscolhida(TipoSkin tipo)
        {
            foreach (SkinSalva s in KawaiiAutoSave.Instance.kawaiiSaveFile.skins[_idol.nomeTipo])
            {
                s.escolhida = s.tipoRoupa == tipo;
            }
        }

        /// <summary>
        /// A idol relê o save (e a skin escolhida) e o painel é refeito.
        /// </summary>
        private void atualizarIdol()
        {
            _idol.Start();
            Restart();
        }

        private SkinIdol recuperarSkinIdol(TipoSkin tipo)
        {
            foreach (SkinIdol s in _idol.ScriptableIdol.skinsList)
            {
                if (s.tipoSkin == tipo)
                    return s;
            }
            Debug.LogError("Skin " + tipo + " nao existe na idol " + _idol.nomeTipo);
            return null;
        }

        /// <summary>
        /// A skin comprada no save, ou null quando a idol ou a skin ainda nao foram compradas.
        /// </summary>
        private SkinSalva recuperarSkinSalva(TipoSkin tipo)
        {
            if (!KawaiiAutoSave.Instance.kawaiiSaveFile.skins.ContainsKey(_idol.nomeTipo))
                return null;

            foreach (SkinSalva s in KawaiiAutoSave.Instance.kawaiiSaveFile.skins[_idol.nomeTipo])
            {
                if (s.tipoRoupa == tipo)
                    return s;
            }
            return null;
        }
    }
}

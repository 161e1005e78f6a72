/*
 * Keeps the main UI in sync with the save file every frame. Start runs three setup steps, each of
 * which adds its per-frame function to the Updates delegate, and Update calls that delegate. The
 * currency texts are rewritten each frame with the soul, soul gem and dark gem totals. The
 * idol-gated buttons become interactable only while the chosen idol's name is in the save file's
 * idolNomeTipo list, and they are updated only when that result changes. A listener on the exit
 * button, if assigned, quits the application.
 */
using Quametra;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PersonagemUIController : QuametraBehaviour
{
    /// <summary>
    /// Built up with += during Start; Unity calls Start before the first Update, so the delegate
    /// holds all three functions by then.
    /// </summary>
    UpdateFunctions Updates;

    [Header("Elementos de Configuração de Souls, Dark Gems e Souls gsm")]
    [SerializeField]
    private List<Text> _textoSouls;
    [SerializeField]
    private List<Text> _textoSoulsGens;
    [SerializeField]
    private List<Text> _textoDarkGens;

    [Header("Lista de Elementos Manipulados pela Idol")]
    [SerializeField]
    private List<Button> _botaoEnableByIdol;

    /// <summary>
    /// Last known result of the idol check; it starts false, so the buttons begin non-interactable.
    /// </summary>
    private bool verificacao = false;

    [Header("Paineis de Exit Game")]
    [SerializeField]
    private GameObject PainelExitGame;
    [SerializeField]
    private Button botaoExitGame;

    delegate void UpdateFunctions();

    public override void Start()
    {
        base.Start();
        StartEnableByIdol();
        StartExit();
        StartSouls();
    }

    private void Update()
    {
        Updates();
    }

    void StartSouls()
    {
        setarTexto();
        Updates += UpdateSouls;
    }

    void UpdateSouls()
    {
        setarTexto();
    }

    void setarTexto()
    {
        // Nothing is written while no save file is loaded, so the texts keep their previous
        // values.
        if(KawaiiAutoSave.Instance.kawaiiSaveFile != null)
        {
            foreach (var i in _textoSouls)
            {
                i.text = string.Empty + KawaiiAutoSave.Instance.kawaiiSaveFile.ValorMonetario(TipoMonetario.SOULS);
            }

            foreach (var i in _textoSoulsGens)
            {
                i.text = string.Empty + KawaiiAutoSave.Instance.kawaiiSaveFile.ValorMonetario(TipoMonetario.SOULGENS);
            }

            foreach (var i in _textoDarkGens)
            {
                i.text = string.Empty + KawaiiAutoSave.Instance.kawaiiSaveFile.ValorMonetario(TipoMonetario.DARKGENS);
            }
        }
    }

    void StartExit()
    {
        Updates += UpdateExit;

        if (botaoExitGame != null)
        {
            botaoExitGame.onClick.AddListener(() =>
            {
                Application.Quit();
            });
        }

    }

    void UpdateExit()
    {
        
    }

    #region EnableByIdol

    void StartEnableByIdol()
    {
        atualizarBotoes(verificacao);
        Updates += UpdateEnableByIdol;
    }

    void UpdateEnableByIdol()
    {
        if (KawaiiAutoSave.Instance.kawaiiSaveFile == null) return;

        // Buttons are touched only when the result differs from the last frame, for example when
        // the chosen idol's name first appears in idolNomeTipo.
        if(verificacao != KawaiiAutoSave.Instance.kawaiiSaveFile.idolNomeTipo.Contains(ControladorIdol.nomeIdolEscolhida))
        {
            atualizarBotoes(KawaiiAutoSave.Instance.kawaiiSaveFile.idolNomeTipo.Contains(ControladorIdol.nomeIdolEscolhida));
        }
        verificacao = KawaiiAutoSave.Instance.kawaiiSaveFile.idolNomeTipo.Contains(ControladorIdol.nomeIdolEscolhida);
    }

    void atualizarBotoes(bool status)
    {
        foreach (var i in _botaoEnableByIdol)
        {
            i.interactable = status;
        }
    }

    #endregion

}

/*
 * Shows a skill-activation splash. Start picks the idol sprite that matches
 * ControladorIdol.tipoIdolEscolhida, then subscribes to the "_exibirImgemSkill" message. On that
 * message it plays a sound, fades in both overlays and sets the Animator's "exibir" flag. After
 * the given seconds it calls _finalizarImagemSkill to undo all three.
 */
using UnityEngine;
using Quametra;
using Quametra.Audio;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class AtivacaoSkill : QuametraBehaviour
{

    [SerializeField] private FadeImage blackImage;
    [SerializeField] private FadeImage personagemImage;
    [SerializeField] private Image[] listaImagensIdols;
    private Image _imageComponent;
    private Animator _animador;

    public override void Start()
    {
        base.Start();
        _imageComponent = GetComponent<Image>();
        _animador = GetComponent<Animator>();

        foreach (var idol in listaImagensIdols)
        {
            // There is no break, so if several entries match, the last match's sprite is used.
            if (idol.GetComponent<TypeGameObjectActiveIdol>().tipoIdol == ControladorIdol.tipoIdolEscolhida)
            {
                _imageComponent.sprite = idol.sprite;
            }
        }

        // The first entry is used only when the Image still has no sprite.
        if (_imageComponent.sprite == null)
        {
            _imageComponent.sprite = listaImagensIdols[0].sprite;
        }

        Messenger.AddListener<float>("_exibirImgemSkill", _ativacaoImagemSkill);
    }

    public void _ativacaoImagemSkill(float tempoDesativar)
    {
        AudioController.Instance.SomEfeitoAtivarHabilidadeSplash();
        blackImage._fade(true);
        personagemImage._fade(true);
        _animador.SetBool("exibir", true);
        Invoke("_finalizarImagemSkill", tempoDesativar);
    }

    /// <summary>
    /// This overload fades in only. It neither touches the Animator nor schedules the fade-out.
    /// </summary>
    public void _ativacaoImagemSkill()
    {
        AudioController.Instance.SomEfeitoAtivarHabilidadeSplash();
        blackImage._fade(true);
        personagemImage._fade(true);
    }

    public void _finalizarImagemSkill()
    {
        blackImage._fade(false);
        personagemImage._fade(false);
        _animador.SetBool("exibir", false);
    }
}

/*
 * Controls the pause menu and the audio settings shown inside it. The pause button toggles a
 * paused flag, broadcasts it as "pausar" through Messenger, fades a black overlay and shows the
 * GUIAnimator objects; on unpause they are hidden only after their animation has had time to run.
 * Music and effects each have a slider that writes the volume to AudioController and swaps between
 * an on button and an off icon, and both buttons toggle the slider's visibility. When a match ends
 * with status true the pause button and listed objects are hidden, and an open pause is closed.
 */
using Quametra;
using Quametra.Audio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseButton : QuametraBehaviour
{
    [Header("Animacoes")]
    public GUIAnimator[] animacoes;

    [Header("Botão de Pause")]
    [SerializeField]
    private Button _Pause;

    [Header("Botões de Musica e Sfx")]
    [SerializeField]
    private Button _musicaButton_ON;
    [SerializeField]
    private Button _sfxButton_ON;
    [SerializeField]
    private Button _musicaButton_OFF;
    [SerializeField]
    private Button _sfxButton_OFF;
    [SerializeField]
    private Slider _controlMusicVolume;
    [SerializeField]
    private Slider _controlSfxVolume;

    [Header("Disable With Pause")]
    public GameObject[] _Disable;

    [Header("Black Image Pause")]
    public FadeImage blackImage;

    private bool volumeMusica;
    private bool volumeSfx;
    private bool pausado;

    private bool habilitadoPrimeiraVez = true;
    
    public override void Start()
    {
        base.Start();
        // Each flag starts as the opposite of the current audio state, because _volumeMusica and
        // _volumeSfx pass it to AudioController before flipping it: with music on, the first call
        // passes false and the flag becomes true.
        volumeMusica = !AudioController.Instance.musicaEstaHabilitada();
        volumeSfx = !AudioController.Instance.sfxEstaHabilitada();

        // Exactly one of the two indicators shows at start: the ON button is deactivated when
        // audio is off, otherwise the OFF button's image is hidden.
        if (!AudioController.Instance.musicaEstaHabilitada())
            _musicaButton_ON.gameObject.SetActive(false);
        else
            _musicaButton_OFF.GetComponent<Image>().enabled = false;

        if (!AudioController.Instance.sfxEstaHabilitada())
            _sfxButton_ON.gameObject.SetActive(false);
        else
            _sfxButton_OFF.GetComponent<Image>().enabled = false;
        // The animated menu parts start hidden until the first pause.
        HabilitarComponentesAnimacao(false);

        ConfigurarFuncoesBotoes();
        
    }

    private void Update()
    {
        if (partidaAcabou)
            return;
        
    }

    void ConfigurarFuncoesBotoes()
    {
        // Order matters: _pausar flips the state and shows the menu objects before _habilitar
        // plays their animation.
        _Pause.onClick.AddListener(() => { _pausar(); _habilitar(); });

        /*Controls Música AUDIO*/
        _controlMusicVolume.value = AudioController.Instance.VolumeMusica;
        // A value above 0 shows the ON button and hides the OFF image; exactly 0 does the reverse.
        _controlMusicVolume.onValueChanged.AddListener((v) =>
        {
            AudioController.Instance.VMusicaAtual = v;
            if (v > 0)
            {
                _musicaButton_OFF.GetComponent<Image>().enabled = false;
                _musicaButton_ON.gameObject.SetActive(true);

            }
            else
            {
                _musicaButton_OFF.GetComponent<Image>().enabled = true;
                _musicaButton_ON.gameObject.SetActive(false);
            }
        });
        // Either music button only shows or hides the slider and does not change the volume.
        _musicaButton_OFF.onClick.AddListener(() => { _controlMusicVolume.gameObject.SetActive(!_controlMusicVolume.gameObject.activeSelf); });
        _musicaButton_ON.onClick.AddListener(() => { _controlMusicVolume.gameObject.SetActive(!_controlMusicVolume.gameObject.activeSelf); });

        /*Controls Músicas SFX*/
        _controlSfxVolume.value = AudioController.Instance.VolumeEffectSounds;
        _controlSfxVolume.onValueChanged.AddListener((v) =>
        {
            AudioController.Instance.VSfxAtual = v;

            if (v > 0)
            {
                _sfxButton_OFF.GetComponent<Image>().enabled = false;
                _sfxButton_ON.gameObject.SetActive(true);
            }
            else
            {
                _sfxButton_OFF.GetComponent<Image>().enabled = true;
                _sfxButton_ON.gameObject.SetActive(false);
            }
        });
        _sfxButton_OFF.onClick.AddListener(() => { _controlSfxVolume.gameObject.SetActive(!_controlSfxVolume.gameObject.activeSelf); });
        _sfxButton_ON.onClick.AddListener(() => { _controlSfxVolume.gameObject.SetActive(!_controlSfxVolume.gameObject.activeSelf); });
    }

    public void _habilitar()
    {
        _controlMusicVolume.gameObject.SetActive(false);
        _controlSfxVolume.gameObject.SetActive(false);

        // The first call plays the animations forward and clears the flag; every later call plays
        // them with PlayReverse.
        if (habilitadoPrimeiraVez)
        {
            tocarAnimacoesPrimeiraVez();
        }
        else
        {
            revertPosicao();
        }
    }

    public void _pausar()
    {
        // A disable still pending from an earlier unpause would hide the menu opened now.
        StopAllCoroutines();
        // Every call flips the state, so the same button both opens and closes the menu.
        pausado = !pausado;

        //envia o envento para quem estiver ouvindo o pausar
        Messenger.Broadcast<bool>("pausar", pausado);

        if (pausado)
        {
            blackImage._fade(1, true);
            HabilitarComponentesAnimacao(pausado);
        }
        else
        {
            blackImage._fade(1, false);
            // On unpause the objects are hidden only after a delay, so the reverse animation can
            // be seen while the overlay fades out.
            StartCoroutine(esperarDesabililtar(pausado));
        }

    }

    IEnumerator esperarDesabililtar(bool estado)
    {
        // Uses real time, so the wait is not affected by Time.timeScale; it reads the first
        // GUIAnimator's duration, so the array must not be empty, and a duration below 0.6 s makes
        // the wait end at once.
        yield return new WaitForSecondsRealtime(animacoes[0].duracao - 0.6f);
        HabilitarComponentesAnimacao(estado);
    }

    void HabilitarComponentesAnimacao(bool estado)
    {
        foreach (var i in animacoes)
            i.gameObject.SetActive(estado);
    }

    public void _retornarSelecaoPersonagem(string nome)
    {

        if (Loading.Instance != null)
        {
            Loading.Instance._habilitarLoading(true);
        }

        SceneManager.LoadSceneAsync(nome);
    }

    /// <summary>
    /// Music is switched with the stored flag, and the flag is then flipped for the next call.
    /// </summary>
    public void _volumeMusica()
    {
        //habilita ou desabilita volume
        AudioController.Instance.habilitarVolume(volumeMusica);

        //inverte o estado da variavel
        volumeMusica = !volumeMusica;
    }

    public void _volumeSfx()
    {
        //habilita ou desabilita p volume do sfx
        AudioController.Instance.habilitarSFX(volumeSfx);

        //inverte o valor da variavel
        volumeSfx = !volumeSfx;
    }

    private void tocarAnimacoesPrimeiraVez()
    {
        foreach (var i in animacoes)
        {
            i.Play();
        }
        // Flipping the flag from true to false means only the first _habilitar call takes this
        // path.
        habilitadoPrimeiraVez = !habilitadoPrimeiraVez;
    }

    private void revertPosicao()
    {
        foreach (var i in animacoes)
        {
            i.PlayReverse();
        }
    }

    protected override void acabarPartida(bool status)
    {
        base.acabarPartida(status);

        // When status is true the button is disabled, made fully transparent at once and the
        // listed objects are hidden; if the menu is open, the same pair of calls as a click closes
        // it.
        if (status)
        {
            _Pause.interactable = false;
            _Pause.GetComponent<Image>().CrossFadeAlpha(0, 0, true);
            foreach (var item in _Disable)
            {
                item.SetActive(false);
            }

            if (pausado)
            {
                _pausar();
                _habilitar();

            }
        }
        else
        {
            // Any other status restores the button's interactivity and full opacity and
            // reactivates the listed objects.
            _Pause.interactable = true;
            _Pause.GetComponent<Image>().CrossFadeAlpha(1, 0, true);
            foreach (var item in _Disable)
            {
                item.SetActive(true);
            }
        }
    }
}

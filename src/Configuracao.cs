/*
 * Runs a settings panel opened with a gear button, plus a slider and an on/off button pair for
 * music and another for sound effects. Each gear click toggles the animated panel elements:
 * opening activates them at once, and closing deactivates them after a delay timed from the first
 * animator. The on/off buttons only show or hide their slider. Moving a slider writes the volume
 * to AudioController and swaps which button shows. Start reads the current audio state to pick the
 * initial buttons, hides the animated elements and then wires the listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Quametra.Audio;
using Quametra.Resource;
using Quametra;

public class Configuracao : MonoBehaviour {

	[Header("Animacoes")]
	public GUIAnimator[] animacoes;

	[Header("Botão da Engrenagem")]
	[SerializeField]Button _Engrenagem;

	[Header("Botões de Musica e Sfx")]
	[SerializeField]Button _musicaButton_ON;
	[SerializeField]Button _sfxButton_ON;

	[SerializeField]Button _musicaButton_OFF;
	[SerializeField]Button _sfxButton_OFF;

	[SerializeField]Slider _controlMusicVolume;
	[SerializeField]Slider _controlSfxVolume;

	bool habilitado;
	bool volumeMusica;
	bool volumeSfx;

	[SerializeField]bool habilitadoPrimeiraVez = true;

	void Start(){
		volumeMusica = !AudioController.Instance.musicaEstaHabilitada();
		volumeSfx = !AudioController.Instance.sfxEstaHabilitada();

		if(!AudioController.Instance.musicaEstaHabilitada()) _musicaButton_ON.gameObject.SetActive(false);
		else _musicaButton_OFF.GetComponent<Image>().enabled = false;

		if(!AudioController.Instance.sfxEstaHabilitada()) _sfxButton_ON.gameObject.SetActive(false);
		else _sfxButton_OFF.GetComponent<Image>().enabled = false;

		HabilitarComponentesAnimacao(false);
		ConfigurarFuncoesBotoes();
	}


	void ConfigurarFuncoesBotoes(){

		// The ordering makes AtivarProcedimento activate the elements before _habilitar plays
		// their animations on the same click.
		_Engrenagem.onClick.AddListener(delegate{

			AtivarProcedimento();
			_habilitar();
		});

		#region MUSICA

			
		// The slider value is set before its listener is added, so this assignment does not
		// trigger the handler and the buttons keep the state chosen in Start.
		_controlMusicVolume.value = AudioController.Instance.VolumeMusica;
		_controlMusicVolume.onValueChanged.AddListener(delegate(float v){
			AudioController.Instance.VMusicaAtual = v;
			
			// Any volume above zero shows the ON button and hides the OFF image; exactly zero does
			// the reverse.
			if(v > 0) { _musicaButton_OFF.GetComponent<Image>().enabled = false;_musicaButton_ON.gameObject.SetActive(true);}
			else { _musicaButton_OFF.GetComponent<Image>().enabled = true;_musicaButton_ON.gameObject.SetActive(false);}
		});

		_musicaButton_OFF.onClick.AddListener(delegate{
			
			_controlMusicVolume.gameObject.SetActive(!_controlMusicVolume.gameObject.activeSelf);
		});

		_musicaButton_ON.onClick.AddListener(delegate{
			_controlMusicVolume.gameObject.SetActive(!_controlMusicVolume.gameObject.activeSelf);
		});

		#endregion

		#region SFX

		_controlSfxVolume.value = AudioController.Instance.VolumeEffectSounds;
		_controlSfxVolume.onValueChanged.AddListener(delegate(float v){
			AudioController.Instance.VSfxAtual = v;

			if(v > 0) {
				_sfxButton_OFF.GetComponent<Image>().enabled = false;
				_sfxButton_ON.gameObject.SetActive(true);
			}
			else { 
				_sfxButton_OFF.GetComponent<Image>().enabled = true;
				_sfxButton_ON.gameObject.SetActive(false);
			}
		});


		_sfxButton_OFF.onClick.AddListener(delegate{
			
			_controlSfxVolume.gameObject.SetActive(!_controlSfxVolume.gameObject.activeSelf);
		});

		_sfxButton_ON.onClick.AddListener(delegate{
			_controlSfxVolume.gameObject.SetActive(!_controlSfxVolume.gameObject.activeSelf);
		});

		#endregion
	}

	void AtivarProcedimento(){
		// A disable still pending from an earlier close would hide the panel opened now.
		StopAllCoroutines();
		// habilitado starts false, so the first click shows the elements immediately and the next
		// click schedules their hiding.
		habilitado = !habilitado;

		if(habilitado)
			HabilitarComponentesAnimacao(habilitado);
		else
			StartCoroutine(esperarDesabililtar(habilitado));

		
	}



	void _habilitar(){
		

		// Both sliders are closed on every toggle, so an open slider never carries over to the
		// next opening.
		_controlMusicVolume.gameObject.SetActive(false);
		_controlSfxVolume.gameObject.SetActive(false);

		if(habilitadoPrimeiraVez) tocarAnimacoesPrimeiraVez();
		else revertPosicao(); 
	}

	IEnumerator esperarDesabililtar(bool estado){
		// The wait is shortened by 0.6 s, so a duracao of 1.0 hides the elements after 0.4 s. The
		// duration is read from animacoes[0], so the array needs at least one entry.
		yield return new WaitForSeconds(animacoes[0].duracao - 0.6f);
		HabilitarComponentesAnimacao(estado);
	}


	void HabilitarComponentesAnimacao(bool estado){

		foreach(GUIAnimator anim in animacoes){
			anim.gameObject.SetActive(estado);
		}
	}


	void tocarAnimacoesPrimeiraVez(){

		foreach(GUIAnimator anim in animacoes){

			anim.Play();	

		}

		// Only the first gear click plays forward; every later click goes to revertPosicao.
		habilitadoPrimeiraVez = !habilitadoPrimeiraVez;
	}

	void revertPosicao(){
		foreach(GUIAnimator anim in animacoes){
			anim.PlayReverse();
		}
	}

}

/*
 * Turns player one's mouse, touch, arrow-key and gamepad input into the idol's facing, combo
 * attacks or activation of its special skill through ControladorIdol. Each frame, Update first
 * runs the one-time skill tutorial and resets the combo while the match is paused, a skill is in
 * use or action is paralyzed. It then returns unless a match is running, and otherwise lets skill
 * input take priority over attacks. Clicks come from PlanoClicavel's per-frame flag. Arrow or
 * bumper attacks switch aiming away from the mouse until the next click. A static instance set in
 * Awake gives other code access.
 */
using UnityEngine;
using System.Collections;
using InControl;
using Quametra;
using Quametra.Controler;

[RequireComponent(typeof(ControladorIdol))]
public class Entrada : QuametraBehaviour {
	/// <summary>
	/// While true, facing follows the mouse side and clicks count as attacks; it is set again by
	/// any PlanoClicavel click.
	/// </summary>
	protected bool peloMouse = true;
	static Entrada entrada;

	[Header("quantidade de combos da idol")]
	[SerializeField] int numeroCombos = 3;
	[Header("Precisão e Tempo de Reinicio dos combos")]
	[Range(0, 1)]
	public float allowedTimeBetweenButtons = 0.3f;
	[SerializeField]bool moveStick;
	/// <summary>
	/// Fraction of the combo window after the last accepted press during which a new press is
	/// refused.
	/// </summary>
	[Range(0f,1f)]
	public float porcentagem = 0.5f;
	/// <summary>
	/// Combo step passed to atacar; 0 means no combo in progress.
	/// </summary>
	private int currentIndex = 0;

	[Header("Tutorial de Ativacao Skill")]
	[SerializeField] GameObject TutorialMobile;
	[SerializeField] GameObject TutorialPC;
	[ReadOnly][SerializeField] Quametra.FadeImage blackImage;

	public bool TutorialAtivado{ get{return tutorialAtivado;} set{ tutorialAtivado = value;} }
	bool tutorialAtivado = false;
	bool tutorialJadesativado;
	/// <summary>
	/// Becomes true one second after the tutorial opens; until then skill input cannot close it.
	/// </summary>
	bool delayCloseTutorialSkill;

	/// <summary>
	/// Measured in unscaled time, so combo timing does not depend on Time.timeScale.
	/// </summary>
	float timeLastButtonPressed = 0;
	float timeLastFrameRateButton = 0;

	public static Entrada GetInstance(){
		return entrada;
	}

	void Awake(){
		entrada = this;
	}
	public override void Start(){
		base.Start ();
		// The renderers are enabled while the objects are switched off, so showing a tutorial
		// later only needs SetActive.
		TutorialMobile.GetComponent<SpriteRenderer>().enabled = true; 
		TutorialMobile.SetActive(false);
		TutorialPC.GetComponent<SpriteRenderer>().enabled = true;
		TutorialPC.SetActive(false);
	}
	public override void Initialize ()
	{
		base.Initialize ();
		ControladorIdol.Instance.rotacionarIdol (ladoMouse());
		setarTemposdoCombo ();
	}

	void Update(){
		VerificarDesativacaoTutorial ();

		// This reset runs before the early return, so a combo never survives a pause, skill use or
		// paralysis.
		if (partidaPausada || usarHabilidade || paralizarAcao)
			resetarCombo ();
		if (PlanoClicavel.GetInstance ().clicou)
			peloMouse = true;

		if (partidaAcabou || !partidaComecou || partidaPausada || usarHabilidade || paralizarAcao || ControladorIdol.Instance.HabilidadeIdol.ManipularMovimento)
			return;

		if (verificarAtivacaoSkill ()) {
			ControladorIdol.Instance.AtivarHabilidadeIdol ();
		} else {
			rotacionar ();
			checkCombo ();
		}	
	}

	bool verificarAtivacaoSkill(){
		bool ativacao = false;

		ativacao = InputHabilidade ();

		// Skill input is ignored until poderMagico reaches MaximoPoderMagico, and while the skill
		// is already active.
		if(ControladorIdol.Instance.getIdol().poderMagico < ControladorIdol.Instance.getIdol().MaximoPoderMagico || ControladorIdol.Instance.HabilidadeIdol.HabilidadeAtivada)
			ativacao = false;

		return ativacao;
	}

	/// <summary>
	/// Only TutorialPC is shown here. Opening broadcasts "pausar" true and fades blackImage in.
	/// Closing reverses both and stores viuTutorialEspecial in the save, which stops
	/// VerificarDesativacaoTutorial from running again.
	/// </summary>
	public void AtivarDesativarTutorialSkill(bool ativo){
		if (ativo) {
			TutorialPC.SetActive(true);

			TutorialAtivado = true;
			Messenger.Broadcast<bool>("pausar",true);
			blackImage._fade(1.0f,true);
		} else {
			TutorialPC.SetActive(false);
			Messenger.Broadcast<bool>("pausar",false);
			blackImage._fade(1.0f,false);
			tutorialJadesativado = true;			
			KawaiiAutoSave.Instance.kawaiiSaveFile.viuTutorialEspecial = true;
		} 
	}

	void VerificarDesativacaoTutorial(){
		if (ControladorIdol.Instance == null || KawaiiAutoSave.Instance.kawaiiSaveFile.viuTutorialEspecial)
			return;

		// The tutorial opens once power is full and its maximum is not PoderMagico.Null. It closes
		// on skill input, but only after the one-second delay and only once.
		if (ControladorIdol.Instance.getIdol().MaximoPoderMagico != PoderMagico.Null &&
			ControladorIdol.Instance.getIdol().poderMagico >= ControladorIdol.Instance.getIdol().MaximoPoderMagico && !TutorialAtivado) {
			AtivarDesativarTutorialSkill(true);
			StartCoroutine(EsperarTutorialSkill());
		} else if(!tutorialJadesativado && TutorialAtivado && InputHabilidade() && delayCloseTutorialSkill) {
			AtivarDesativarTutorialSkill(false);
		}
			
	}

	IEnumerator EsperarTutorialSkill(){
		yield return new WaitForSeconds(1f);
		delayCloseTutorialSkill = true;
	}

	void setarTemposdoCombo(){
		// The window is the combo clip length divided by idol speed: a 0.9 s clip at speed 1.5
		// gives 0.6 s. The same speed also sets the attack animation speed.
		allowedTimeBetweenButtons = ControladorIdol.Instance.Animacoes.Combos.length / ControladorIdol.Instance.getIdol().Velocidade();
		ControladorIdol.Instance.getIdol().Animacoes.DefinirVelocidadeAtaques (ControladorIdol.Instance.getIdol().Velocidade());
	}

	void rotacionar(){
		if (peloMouse) {
			ControladorIdol.Instance.rotacionarIdol (ladoMouse());
		} else {
			// Without mouse aiming, these calls are made only for their side effect of turning the
			// idol toward a pressed arrow or bumper.
			InputAtaqueDireita (true);
			InputAtaqueEsquerda (true);
		}

	}
	bool ladoMouse(){
		return ControladorIdol.Instance.getIdol().transform.position.x  < Camera.main.ScreenToWorldPoint (Input.mousePosition).x;
	}
		
	/// <summary>
	/// A press counts only after (1 - porcentagem) of the window has passed since the last one:
	/// with a 0.6 s window and 0.5, presses within 0.3 s are ignored. Each accepted press
	/// increments currentIndex and attacks with it. Once numeroCombos is reached, the next frame
	/// wraps the index to 0. If a whole window passes without a press, the combo resets.
	/// </summary>
	public void checkCombo()
	{
		//se não atingiu o numero total de combos
		if (currentIndex < numeroCombos)
		{	
			// Mouse or touch input is checked first. Because the side checks also count a click,
			// the branches below only catch keys and bumpers.
			if (InputMouseTouchScreen()) {

				if (Time.unscaledTime > timeLastButtonPressed + allowedTimeBetweenButtons - allowedTimeBetweenButtons * porcentagem) {
					setarTemposdoCombo ();
					timeLastButtonPressed = Time.unscaledTime;
					timeLastFrameRateButton = Time.unscaledTime;
					currentIndex++;
					ControladorIdol.Instance.atacar (currentIndex);
				}

			}else if (InputAtaqueEsquerda(true)) {	
					peloMouse = false;
					if (Time.unscaledTime > timeLastButtonPressed + allowedTimeBetweenButtons - allowedTimeBetweenButtons * porcentagem) {
						setarTemposdoCombo ();
						timeLastButtonPressed = Time.unscaledTime;
						currentIndex++;
						ControladorIdol.Instance.atacar (currentIndex);
					}
			}else if(InputAtaqueDireita(true)){
				peloMouse = false;
				if (Time.unscaledTime  > timeLastButtonPressed + allowedTimeBetweenButtons - allowedTimeBetweenButtons * porcentagem) {
					setarTemposdoCombo ();
					timeLastButtonPressed = Time.unscaledTime;
					currentIndex++;
					ControladorIdol.Instance.atacar (currentIndex);
				}
			}	
		}
		else
		{
			currentIndex = 0;
		}

		//Reset combo
		if (Time.unscaledTime > timeLastButtonPressed + allowedTimeBetweenButtons){
			resetarCombo ();
		}
	}

		void resetarCombo(){
			currentIndex = 0; 
			ControladorIdol.Instance.atacar (0);
		}

	public bool InputAtaqueEsquerda(bool rotacionarIdol)
	{			
		bool press = Input.GetKeyDown(KeyCode.LeftArrow) || PressBumperLeft;

		// ladoMouse is true when the mouse is right of the idol, so a click on its left also
		// counts as a left attack.
		if(!ladoMouse() && InputMouseTouchScreen()){
			press = true;
		}

		if (press && rotacionarIdol) {
			ControladorIdol.Instance.rotacionarIdol (false);
		}
		return press;
	}

	public bool InputAtaqueDireita(bool rotacionarIdol)
	{			
		bool press = Input.GetKeyDown(KeyCode.RightArrow) ||  PressBumperRight ;

		if(ladoMouse() && InputMouseTouchScreen()){
			press = true;
		}

		if (press && rotacionarIdol) {
			ControladorIdol.Instance.rotacionarIdol (true);
		}

		return press;
	}

	public bool InputMouseTouchScreen(){
		// Clicks only count while in mouse mode.
		return PlanoClicavel.GetInstance ().clicou && peloMouse;
	}

	public bool InputHabilidade(){
		
		// The skill is triggered by two or more touches, both arrows held, A pressed, or both
		// bumpers held.
		if(Input.touchCount >= 2){
			return true;
		}

		if (Input.GetKey (KeyCode.LeftArrow) && Input.GetKey (KeyCode.RightArrow))
return true;
		
		if((_Control != null && PressA))
			return true;

		if((_Control != null && _Control.BumperLeft && _Control.BumperRight))
			return true;

		return false;
	}


	public bool InputAttack(){
		return InputAtaqueEsquerda (false) || InputAtaqueDireita (false) || InputMouseTouchScreen ();
	}

	IControl _Control{get{ return ControleManage.Instance.AssociationControl(Player.PLAYER1); }}

	/// <summary>
	/// Holds moveStick until the stick returns to zero (or player one's control is gone) plus one
	/// frame, so a held stick gives one step instead of a repeat every frame.
	/// </summary>
	IEnumerator WaitMoveStickHorizontal(){		
		moveStick = true;
		yield return new WaitUntil(()=>{ return _Control == null || _Control.StickLeftHorizontal == 0; });
		yield return new WaitForEndOfFrame();
		moveStick = false;
	}

	IEnumerator WaitMoveStickVertical(){		
		moveStick = true;
		yield return new WaitUntil(()=>{ return _Control == null || _Control.StickLeftVertical == 0; });
		yield return new WaitForEndOfFrame();
		moveStick = false;
	}


	/// <summary>
	/// Each Move getter reports a stick push once. The first deflected frame starts the wait
	/// coroutine, and StartCoroutine runs it up to its first yield, so moveStick is already true
	/// when the return reads it. While it stays true, every Move getter returns false.
	/// </summary>
	public bool MoveRight {get{ if(_Control == null) return false; if(moveStick) return false; if(_Control.StickLeftHorizontal > 0)StartCoroutine(WaitMoveStickHorizontal()); return moveStick && _Control.StickLeftHorizontal > 0; } }
	public bool MoveLeft {get{ if(_Control == null) return false; if(moveStick) return false; if(_Control.StickLeftHorizontal < 0)StartCoroutine(WaitMoveStickHorizontal());  return moveStick &&_Control.StickLeftHorizontal < 0; } }
	public bool MoveUp { get { if(_Control == null) return false; if(moveStick) return false; if(_Control.StickLeftVertical > 0)StartCoroutine(WaitMoveStickVertical());  return moveStick &&_Control.StickLeftVertical  > 0; } }
	public bool MoveDown { get { if(_Control == null) return false; if(moveStick) return false; if(_Control.StickLeftVertical < 0)StartCoroutine(WaitMoveStickVertical());  return moveStick && _Control.StickLeftVertical  < 0; } }
	/// <summary>
	/// These button wrappers return false when no control is bound to player one.
	/// </summary>
	public bool PressA{ get{ if(_Control == null) return false;return _Control.ADown; }}
	public bool PressX{ get{ if(_Control == null) return false; return _Control.XDown; }}
	public bool PressB{ get{ if(_Control == null) return false; return _Control.BDown; }}
	public bool PressY{ get{ if(_Control == null) return false; return _Control.YDown; }}
	public bool PressCommand{ get{ if(_Control == null) return false; return _Control.StartDown; }}
	public bool PressBumperRight{ get{ if(_Control == null) return false; return _Control.BumperRightDown; }}
	public bool PressBumperLeft{ get{ if(_Control == null) return false; return _Control.BumperLeftDown; }}
	public bool PressTriggerRight{ get{ if(_Control == null) return false; return _Control.TriggerRightDown; }}
	public bool PressTriggerLeft{ get{ if(_Control == null) return false; return _Control.TriggerLeftDown; }}

	public bool UpA{ get{ if(_Control == null) return false; return _Control.AUp; }}
	public bool UpX{ get{ if(_Control == null) return false; return _Control.XUp; }}
	public bool UpB{ get{ if(_Control == null) return false; return _Control.BUp; }}
	public bool UpY{ get{ if(_Control == null) return false; return _Control.YUp; }}
	public bool UpCommand{ get{ if(_Control == null) return false; return _Control.StartUp; }}
	public bool UpBumperRight{ get{ if(_Control == null) return false; return _Control.BumperRightUp; }}
	public bool UpBumperLeft{ get{ if(_Control == null) return false; return _Control.BumperLeftUp; }}
	public bool UpTriggerRight{ get{ if(_Control == null) return false; return _Control.TriggerRightUp; }}
	public bool UpTriggerLeft{ get{ if(_Control == null) return false; return _Control.TriggerLeftUp; }}

	public int NumeroCombos {
		get {
			return numeroCombos;
		}
		set {
			numeroCombos = value;
		}
	}


}

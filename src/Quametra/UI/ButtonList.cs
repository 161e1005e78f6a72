/*
 * A Panel that clicks its child ButtonQuametra when _ControlMovimentUi reports the configured
 * joystick button. It also shows that button's indication sprite. A click deactivates every
 * _DisableObjects entry and activates every _EnableObjects entry. With _reverse set, clicks
 * alternate which _PanelSelect name is chosen.
 */
using Quametra.UI.Button;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Quametra.UI {
	public class ButtonList : Panel {
		/// <summary>
		/// Cast to SelectionState by SetPressed; 2 is Pressed, and UpEventControl passes 0 to
		/// return to Normal.
		/// </summary>
		const int pressedState = 2;

		[Header("Informe qual o Botão para Ativar o click")]
		public JoystickButton _joystickButton;

		[Header("Inserir os objetos que devem ser ativados e desativados quando o botão for clicado")]
		public GameObject[] _DisableObjects;
		public GameObject[] _EnableObjects;

		[Header("Indicação de Botões que deve ser pressionado para clicar")]
		public Image _indication;

		[Header("Botão usa Reverse")]
		public bool _reverse;
		public string [] _PanelSelect;

		bool _selection;
		bool defined;

		void OnEnable() {
			
			// OnEnable runs on every enable, so the defined flag keeps the listeners from being
			// added more than once.
			if(!defined){
				GetComponentInChildren<ButtonQuametra>().onClick.AddListener(() => {
					foreach(GameObject game in _DisableObjects){
						game.SetActive(false);
					} 

					foreach(GameObject game in _EnableObjects){
						game.SetActive(true);
					}
				});

				if(_reverse){
					// Alternates on each click: the first click selects _PanelSelect[0] and the
					// next selects _PanelSelect[1], so the array needs at least two entries.
					GetComponentInChildren<ButtonQuametra>().onClick.AddListener(() => {
						if(!_selection){
							_ControlMovimentUi._CleanSelectPanel();
							_ControlMovimentUi._ChoosenSelectPanel(_PanelSelect[0]);

						}else{
							_ControlMovimentUi._CleanSelectPanel();
							_ControlMovimentUi._ChoosenSelectPanel(_PanelSelect[1]);
						}

						_selection = !_selection;
					});
				}

				defined = true;
			}
		}

		void Update () {
			// The lookup is repeated every frame, so the indication sprite follows whatever
			// _ControlMovimentUi returns for this button.
			if(_ControlMovimentUi._GetPressButton(_joystickButton)){
				ClickButton();
			}	

			if(_indication != null){
				if(_ControlMovimentUi._getSpriteIndication(_joystickButton) != null){				
					_indication.sprite = _ControlMovimentUi._getSpriteIndication(_joystickButton);
					_indication.gameObject.SetActive(true);
				}else{
					_indication.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// The click is ignored unless the child button is interactable, enabled and active itself.
		/// </summary>
		void ClickButton () {
			ButtonQuametra button = GetComponentInChildren<ButtonQuametra>();
			if(!button.interactable){
				return;
			} 

			if(!button.enabled){
				return;
			}

			if(!button.gameObject.activeSelf){
				return;
			}

			button.onClick.Invoke();

			// Gives visual press feedback, which UpEventControl resets to the normal state.
			button.SetPressed(pressedState);
			foreach(GameObject game in _DisableObjects){
				game.SetActive(false);
			} 

			foreach(GameObject game in _EnableObjects){
				game.SetActive(true);
			}
		}
		public override void DownEventControl(){
			base.DownEventControl();
		}
		public override void UpEventControl () {
			base.UpEventControl ();
			GetComponentInChildren<ButtonQuametra>().SetPressed(0);
		}

		public override void EventDisable()
		{
			if(_indication != null){
				_indication.gameObject.SetActive (false);
			}
			base.EventDisable ();
		}

		public override void EventEnable()
		{
			base.EventEnable ();
			if(_indication != null){
				// The indication follows this panel's own active flag.
				_indication.gameObject.SetActive (gameObject.activeSelf);
			}
		}
	}
}

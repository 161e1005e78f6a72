/*
 * Switches the menu UI between joystick/keyboard navigation and mouse/touch input, and turns
 * player one's control state into per-frame input signals for the registered panels. Awake gives
 * every panel a reference to this component. Start and Update enable only the panels whose names
 * are in _panelEnable while the static ControleJoystick flag is set, and toggle two groups of
 * scene objects to match. A mouse click drops to mouse mode, and a button press or stick tilt from
 * a bound control returns to joystick mode. Panels poll the Press*, Up*, Move* and _GetPressButton
 * accessors in their own Update, while LateUpdate broadcasts down and up events to every panel.
 * Stick directions share a coroutine cooldown, so a held tilt moves one step at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Quametra.Controler;
using Quametra.UI.Button;
using UnityEngine;


namespace Quametra.UI
{
    /// <summary>
    /// One sprite per pad button for the button hints; Update picks entry 0 of _spritesIndication
    /// for a joystick and entry 1 for a keyboard.
    /// </summary>
    [System.Serializable]
    public struct SpriteIndication
    {
        public Sprite A;
        public Sprite X;
        public Sprite B;
        public Sprite Y;
        public Sprite CommandStart;
        public Sprite TriggerRight;
        public Sprite TriggerLeft;
        public Sprite BumperRight;
        public Sprite BumperLeft;
    }
    
    /// <summary>
    /// Holds the input mode, the list of panels to enable and the button-hint sprites; panels reach
    /// it through the _ControlMovimentUi field that Awake sets.
    /// </summary>
    public class MovimentUIController : MonoBehaviour
    {
        /// <summary>
        /// Each entry pairs a navigator name with a panel component; Awake, Start, Update,
        /// EnablePanel and the broadcasts touch every entry, so every entry needs a component.
        /// </summary>
        public PanelContent[] _PanelContent;
        [Space]
        public List<string> _panelEnable; 
        [Space]
        public SpriteIndication[] _spritesIndication;
        [Space]
        [Header("Elementos que devem Ser habilitados e desabilitados quando o Uso de Joystick ou Teclado for Ativado/Desativado")]
        public GameObject[] ObjectsJoystickKeyBoard;
        /// <summary>
        /// Active only in mouse/touch mode; every mode change sets this group opposite to the one
        /// above.
        /// </summary>
        public GameObject[] ObjectsMouseTouch;
        
        /// <summary>
        /// Sprite set read by _getSpriteIndication; it starts as entry 0 and Update changes it when
        /// the control type changes.
        /// </summary>
        [HideInInspector]
        public SpriteIndication _indicatiion;

        /// <summary>
        /// moveStick is true during the stick cooldown and blocks every Move* getter. moveStickDown
        /// and moveStickUp are one-frame pulses at the start and end of the cooldown, and
        /// RealeaseAnyButton reads moveStickUp as the stick release.
        /// </summary>
        private bool moveStick, moveStickDown, moveStickUp;
        
        /// <summary>
        /// Static, so every instance shares the mode, and it still holds when the controller of a
        /// newly loaded scene runs Start, which applies it.
        /// </summary>
        public static bool ControleJoystick;


        /// <summary>
        /// Runs before the Start of objects loaded with it, so panels already have their controller
        /// reference when they first use it.
        /// </summary>
        private void Awake()
        {
            for (int i = 0; i < _PanelContent.Length; i++)
            {
                _PanelContent[i]._UIComponent._ControlMovimentUi = this;
            }

            _indicatiion = _spritesIndication[0];
        }


        /// <summary>
        /// Applies the stored mode. It first disables every panel so none keeps an earlier state,
        /// then in joystick mode enables the listed ones, and sets both object groups.
        /// </summary>
        void Start()
        {
            if (ControleJoystick)
            {
                // Desliga Todos
                for (int i = 0; i < _PanelContent.Length; i++)
                {
                    _PanelContent[i]._UIComponent.enabled = false;
                    _PanelContent[i]._UIComponent.EventDisable();
                }

                // Liga Tela principal
                for (int i = 0; i < _PanelContent.Length; i++)
                {
                    for (int j = 0; j < _panelEnable.Count; j++)
                    {
                        // Compares each panel with each listed name; a name that matches no panel
                        // is ignored.
                        if (_PanelContent[i]._NavigatorName == _panelEnable[j])
                        {
                            _PanelContent[i]._UIComponent.enabled = true;
                            _PanelContent[i]._UIComponent.EventEnable();
                        }
                    }
                }
                for (int i = 0; i < ObjectsJoystickKeyBoard.Length; i++)
                {
                    ObjectsJoystickKeyBoard[i].SetActive(true);
                }
                
                for (int i = 0; i < ObjectsMouseTouch.Length; i++)
                {
                    ObjectsMouseTouch[i].SetActive(false);
                }
                Debug.Log("Habilitando Uso pelo JOYSTICK ou TECLADO");
            }
            else
            {
                // Desliga Todos
                for (int i = 0; i < _PanelContent.Length; i++)
                {
                    _PanelContent[i]._UIComponent.enabled = false;
                    _PanelContent[i]._UIComponent.EventDisable();
                }
                
                for (int i = 0; i < ObjectsJoystickKeyBoard.Length; i++)
                {
                    ObjectsJoystickKeyBoard[i].SetActive(false);
                }
                
                for (int i = 0; i < ObjectsMouseTouch.Length; i++)
                {
                    ObjectsMouseTouch[i].SetActive(true);
                }
                Debug.Log("Habilitando Uso pelo MOUSE OU TOUCH");
            }
        }
        

        void Update()
        {
            if (ControleJoystick)
            {
                // Any of the three mouse buttons switches to mouse mode. Every panel is disabled,
                // and none is enabled again until joystick mode returns.
                if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(2))
                {
                    ControleJoystick = false;
                    
                    // Desliga Todos
                    for (int i = 0; i < _PanelContent.Length; i++)
                    {
                        _PanelContent[i]._UIComponent.enabled = false;
                        _PanelContent[i]._UIComponent.EventDisable();
                    }

                    for (int i = 0; i < ObjectsJoystickKeyBoard.Length; i++)
                    {
                        ObjectsJoystickKeyBoard[i].SetActive(false);
                    }
                    
                    for (int i = 0; i < ObjectsMouseTouch.Length; i++)
                    {
                        ObjectsMouseTouch[i].SetActive(true);
                    }
                    Debug.Log("Habilitando Uso pelo MOUSE OU TOUCH");
                }
            }
            else
            {
                // Ligar o modo de Joystick
                if (_Control() != null)
                {
                    // PressAnyButton also sends DownEventControl to every panel, so the press that
                    // switches the mode is broadcast as well.
                    if (PressAnyButton())
                    {
                        ControleJoystick = true;
                        
                        // Liga Tela principal
                        for (int i = 0; i < _PanelContent.Length; i++)
                        {
                            for (int j = 0; j < _panelEnable.Count; j++)
                            {
                                if (_PanelContent[i]._NavigatorName == _panelEnable[j])
                                {
                                    _PanelContent[i]._UIComponent.enabled = true;
                                    _PanelContent[i]._UIComponent.EventEnable();
                                }
                            }
                        }
                        for (int i = 0; i < ObjectsJoystickKeyBoard.Length; i++)
                        {
                            ObjectsJoystickKeyBoard[i].SetActive(true);
                        }
                        
                        for (int i = 0; i < ObjectsMouseTouch.Length; i++)
                        {
                            ObjectsMouseTouch[i].SetActive(false);
                        }
                        Debug.Log("Habilitando Uso pelo JOYSTICK ou TECLADO");
                    }
                }
            }
            
            // Runs in both modes: JOYSTICK selects sprite entry 0, KEYBOARD selects entry 1, and
            // any other type keeps the current set.
            if (_Control()!=null)
            {
                if (_Control().typeControl == TypeControl.JOYSTICK)
                {
                    _indicatiion = _spritesIndication[0];
                }
                else if (_Control().typeControl == TypeControl.KEYBOARD)
                {
                    _indicatiion = _spritesIndication[1];
                }
            }
        }

        /// <summary>
        /// Runs after every Update, so panels have already polled this frame's input. It broadcasts
        /// down and up events to every panel each frame in either mode. Disabling a panel component
        /// only stops its Update, so disabled panels still receive these calls.
        /// </summary>
        void LateUpdate()
        {
            PressAnyButton();
            RealeaseAnyButton();
        }

        /// <summary>
        /// True when any button is pressed this frame or a stick step is available. Evaluation
        /// stops at the first true term, so a Move* getter is reached, and its cooldown started,
        /// only when no button is down. The directions are tried right, left, up, then down.
        /// </summary>
        bool PressAnyButton()
        {
            bool anyButton = (PressA || PressX || PressB || PressY || PressBumperRight || PressBumperLeft ||
                              PressTriggerRight || PressTriggerLeft || PressCommand || MoveRight || MoveLeft || MoveUp || MoveDown);

            if (anyButton)
            {
                for (int i = 0; i < _PanelContent.Length; i++)
                {
                    _PanelContent[i]._UIComponent.DownEventControl();
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Release counterpart that combines the buttons' Up flags with the stick pulse from
        /// WaitUpStick, which is true for one frame at the end of each cooldown.
        /// </summary>
        bool RealeaseAnyButton()
        {
            bool anyButton = (UpA || UpX || UpB || UpY || UpBumperRight || UpBumperLeft ||
                              UpTriggerRight || UpTriggerLeft || UpCommand || moveStickUp);

            if (anyButton)
            {
                for (int i = 0; i < _PanelContent.Length; i++)
                {
                    _PanelContent[i]._UIComponent.UpEventControl();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Re-applies _panelEnable: it disables every panel, then enables the listed ones in
        /// joystick mode; in mouse mode all of them stay disabled.
        /// </summary>
        void EnablePanel()
        {
            // Desliga Todos
            for (int i = 0; i < _PanelContent.Length; i++)
            {
                _PanelContent[i]._UIComponent.enabled = false;
                _PanelContent[i]._UIComponent.EventDisable();
            }
            
            // Liga Tela principal
            if (ControleJoystick)
            {
                for (int i = 0; i < _PanelContent.Length; i++)
                {
                    for (int j = 0; j < _panelEnable.Count; j++)
                    {
                        if (_PanelContent[i]._NavigatorName == _panelEnable[j])
                        {
                            _PanelContent[i]._UIComponent.enabled = true;
                            _PanelContent[i]._UIComponent.EventEnable();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empties the list without touching the panels; the next _ChoosenSelectPanel applies the
        /// change.
        /// </summary>
        public void _CleanSelectPanel()
        {
            _panelEnable.Clear();
        }
        /// <summary>
        /// Adds one name and re-applies the list, so calls accumulate. Example: with the list
        /// [Main], calling _CleanSelectPanel and then _ChoosenSelectPanel("Options") leaves only
        /// Options enabled in joystick mode.
        /// </summary>
        public void _ChoosenSelectPanel(string panel)
        {
            _panelEnable.Add(panel);
            EnablePanel();
        }

        /// <summary>
        /// Throttled right step that returns false during a cooldown. Otherwise a positive
        /// horizontal value starts WaitMoveStick, whose first statement runs inside StartCoroutine
        /// and sets moveStick, so this call returns true. Every later Move* query returns false for
        /// about 0.2 s plus a few frames. A held stick therefore repeats about every 0.2 s, and
        /// only the first query after a cooldown sees the step.
        /// </summary>
        public bool MoveRight
        {
            get
            {
                if (_Control() == null)
                    return false;
                
                if (moveStick) return false;
                if (_Control().StickLeftHorizontal > 0) StartCoroutine(WaitMoveStick());
                return moveStick && (_Control().StickLeftHorizontal > 0);
            }
        }

        /// <summary>
        /// Same as MoveRight for a negative horizontal value; all four directions share one
        /// cooldown.
        /// </summary>
        public bool MoveLeft
        {
            get
            {
                if (_Control() == null)
                    return false;
                
                if (moveStick) return false;
                if (_Control().StickLeftHorizontal < 0) StartCoroutine(WaitMoveStick());
                return moveStick && (_Control().StickLeftHorizontal < 0);
            }
        }
        /// <summary>
        /// Same pattern on the vertical axis: a positive value means up and a negative value
        /// (MoveDown) means down.
        /// </summary>
        public bool MoveUp
        {
            get
            {
                if (_Control() == null)
                    return false;
                
                if (moveStick) return false;
                if (_Control().StickLeftVertical > 0) StartCoroutine(WaitMoveStick());
                return moveStick && (_Control().StickLeftVertical > 0);
            }
        }

        public bool MoveDown
        {
            get
            {
                if (_Control() == null)
                    return false;
                
                if (moveStick) return false;
                if (_Control().StickLeftVertical < 0) StartCoroutine(WaitMoveStick());
                return moveStick && (_Control().StickLeftVertical < 0);
            }
        }
        

        /// <summary>
        /// The Press* getters pass the control's Down flags through without the stick cooldown and
        /// return false when no control is bound.
        /// </summary>
        public bool PressA
        {
            get
            {
                if (_Control() == null)
                    return false;
                
                return _Control().ADown;
            }
        }
        
        public bool PressX
        {
            get
            {
                if (_Control() == null)
                    return false;
                return _Control().XDown;
            }
        }
    
        public bool PressB
        {
            get
            {
                if (_Control() == null)
                    return false;
                return _Control().BDown;
            }
        }
    
        public bool PressY
        {
            get
            {
                if (_Control() == null)
                    return false;
                return _Control().YDown;
            }
        }
        public bool PressCommand
        {
            get
            {
                if (_Control() == null)
                    return false;
                return _Control().StartDown;
            }
        }
        public bool PressBumperRight
        {
            get
            {
                if (_Control() == null)
                    return false;
                return _Control().BumperRightDown;
            }
        }
        public bool PressBumperLeft
        {
            get
            {
                if (_Control() == null)
                    return false;
                return _Control().BumperLeftDown;
            }
        }
        public bool PressTriggerRight
        {
            get
            {
                if (_Control() == null)
                    return false;
                return _Control().TriggerRightDown;
            }
        }
        public bool PressTriggerLeft
        {
            get
            {
                if (_Control() == null)
                    return false;
                return _Control().TriggerLeftDown;
            }
        }

        
        /// <summary>
        /// The Up* getters pass the control's release flags through in the same way.
        /// </summary>
        public bool UpA
        {
            get
            {
                if (_Control() == null)
                    return false;
                
                return _Control().AUp;
            }
        }
        
        public bool UpX
        {
            get
            {
                if (_Control() == null)
                    return false;
                
                return _Control().XUp;
            }
        }
    
        public bool UpB
        {
            get
            {
                if (_Control() == null)
                    return false;
                
                return _Control().BUp;
            }
        }
    
        public bool UpY
        {
            get
            {
                if (_Control() == null)
                    return false;
                
                return _Control().YUp;
            }
        }
        public bool UpCommand
        {
            get
            {
                if (_Control() == null)
                    return false;
                
                return _Control().StartUp;
            }
        }
        public bool UpBumperRight
        {
            get
            {
                if (_Control() == null)
                    return false;
                
                return _Control().BumperRightUp;
            }
        }
        public bool UpBumperLeft
        {
            get
            {
                if (_Control() == null)
                    return false;
                
                return _Control().BumperLeftUp;
            }
        }
        public bool UpTriggerRight
        {
            get
            {
                if (_Control() == null)
                    return false;
               
                return _Control().TriggerRightUp;
            }
        }
        public bool UpTriggerLeft
        {
            get
            {
                if (_Control() == null)
                    return false;
               
                return _Control().TriggerLeftUp;
            }
        }

        /// <summary>
        /// Maps a configured button to its press flag. Direction values go through the Move*
        /// getters, so querying them starts or respects the shared cooldown. Any value not handled
        /// returns false.
        /// </summary>
        public bool _GetPressButton(JoystickButton joystick)
        {
            if (_Control() == null)
                return false;

            switch (joystick)
            {
                case JoystickButton.A :
                    return _Control().ADown;
                case JoystickButton.B:
                    return _Control().BDown;
                case JoystickButton.X:
                    return _Control().XDown;
                case JoystickButton.Y:
                    return _Control().YDown;
                case JoystickButton.BUMBERLEFT:
                    return _Control().BumperLeftDown;
                case JoystickButton.BUMBERRIGHT:
                    return _Control().BumperRightDown;
                case JoystickButton.TRIGGERLEFT:
                    return _Control().TriggerLeftDown;
                case JoystickButton.TRIGGERRIGHT:
                    return _Control().TriggerRightDown;
                case JoystickButton.COMMAND:
                    return _Control().StartDown;
                case JoystickButton.LEFT:
                    return MoveLeft;
                case JoystickButton.RIGHT:
                    return MoveRight;
                case JoystickButton.UP:
                    return MoveUp;
                case JoystickButton.DOWN:
                    return MoveDown;
            }

            return false;
        }

        /// <summary>
        /// Returns the hint sprite for a button from the current set, or null when no control is
        /// bound or the value is a direction; Scroll hides its hint when this is null.
        /// </summary>
        public Sprite _getSpriteIndication(JoystickButton joystick)
        {
            if (_Control() == null)
                return null;

            switch (joystick)
            {
                case JoystickButton.A :
                    return _indicatiion.A;
                case JoystickButton.B:
                    return _indicatiion.B;
                case JoystickButton.X:
                    return _indicatiion.X;
                case JoystickButton.Y:
                    return _indicatiion.Y;
                case JoystickButton.BUMBERLEFT:
                    return _indicatiion.BumperLeft;
                case JoystickButton.BUMBERRIGHT:
                    return _indicatiion.BumperRight;
                case JoystickButton.TRIGGERLEFT:
                    return _indicatiion.TriggerLeft;
                case JoystickButton.TRIGGERRIGHT:
                    return _indicatiion.TriggerRight;
                case JoystickButton.COMMAND:
                    return _indicatiion.CommandStart;
            }

            return null;
        }
        /// <summary>
        /// Type of player one's control, the same value Update uses to pick the sprite set.
        /// </summary>
        public TypeControl _TypeInput()
        {
            return _Control().typeControl;
        }
        
        /// <summary>
        /// Looked up again on every call, so a control that is bound or removed at runtime is seen
        /// at once; null means player one has no control.
        /// </summary>
        IControl _Control()
        {
            return ControleManage.Instance.AssociationControl(Player.PLAYER1); 
        }

        /// <summary>
        /// Cooldown timeline: moveStick is set at once and a down pulse starts. It then waits for
        /// the end of the frame, 0.2 s and another frame end, starts the up pulse, and clears
        /// moveStick one frame end later. Example: a tilt at frame N gives true at N and false
        /// until about 0.2 s later, then true again if the stick is still held.
        /// </summary>
        IEnumerator WaitMoveStick()
        {
            moveStick = true;
            StartCoroutine(WaitDownStick());
            yield return new WaitForEndOfFrame();
            yield return new WaitForSeconds(.2f);
            yield return new WaitForEndOfFrame();
            StartCoroutine(WaitUpStick());
            yield return new WaitForEndOfFrame();
            moveStick = false;
        }
        
        /// <summary>
        /// Sets moveStickDown until the end of the frame it starts in.
        /// </summary>
        IEnumerator WaitDownStick()
        {
            moveStickDown = true;
            yield return new WaitForEndOfFrame();
            moveStickDown = false;
        }

        /// <summary>
        /// Sets moveStickUp until the end of its frame; LateUpdate runs before the end of the
        /// frame, so RealeaseAnyButton sees the pulse.
        /// </summary>
        IEnumerator WaitUpStick()
        {
            moveStickUp = true;
            yield return new WaitForEndOfFrame();
            moveStickUp = false;
        }
    }
}

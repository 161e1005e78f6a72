/*
 * Drives a Unity UI Slider from the panel input controller. Each frame, Update reads directional
 * moves from _ControlMovimentUi and nudges the slider by the step set in Start. A press of the
 * back button instead hands focus to the panel named in _PanelInBack and toggles two object lists.
 * A hint image is shown only while the controller supplies a sprite for that button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Quametra.UI
{
    public class SliderQuametra : Panel
    {
        [Header("Configuração do Componente")]
        public bool _HorizontalMoviment = true;
        public JoystickButton _joystickButtonBack = JoystickButton.B;
        [Range(1, 100)]
        public int _SpeedPercentageValueSlide = 10;
        public GameObject[] _DisableObjects;
        public GameObject[] _EnableObjects;
        public string _PanelInBack;

        [Header("Indicação de Botões que deve ser pressionado para clicar")]
        public Image _indication;

        public bool UseFunctionOnDisable;

        [Header("DEBUG Variables")]
        [ReadOnly, SerializeField]
        private float _speed;
        [ReadOnly, SerializeField]
        private UnityEngine.UI.Slider _slider;

        /// <summary>
        /// Reads the Slider on this GameObject and derives the per-frame step from its maxValue.
        /// With maxValue 1 and 10 percent, _speed is 1 * 10 / 100 = 0.1, computed in float because
        /// maxValue is a float.
        /// </summary>
        void Start()
        {
            _slider = GetComponent<UnityEngine.UI.Slider>();

            _speed = _slider.maxValue * _SpeedPercentageValueSlide / 100;
        }

        void OnEnable()
        {
            // Re-running Start recomputes _speed each time the object is re-enabled, so a changed
            // maxValue or percentage takes effect.
            Start();
        }

        void OnDisable()
        {
            // When UseFunctionOnDisable is set, turning the slider off still performs the back
            // action.
            if (UseFunctionOnDisable)
            {
                PressButton();
            }
        }
        void Update()
        {
            if (_HorizontalMoviment)
            {
                // The checks form one if/else chain, so only one move applies per frame. The back
                // button is read only on frames without movement.
                if (_ControlMovimentUi.MoveLeft)
                {
                    _slider.value -= _speed;
                }
                else if (_ControlMovimentUi.MoveRight)
                {
                    _slider.value += _speed;
                }
                else if (_ControlMovimentUi._GetPressButton(_joystickButtonBack))
                {
                    PressButton();
                }
            }
            else
            {
                if (_ControlMovimentUi.MoveUp)
                {
                    // In vertical mode, up raises the value and down lowers it. Slider clamps to
                    // its own min and max, so repeated steps stop at the ends.
                    _slider.value += _speed;
                }
                else if (_ControlMovimentUi.MoveDown)
                {
                    _slider.value -= _speed;
                }
                else if (_ControlMovimentUi._GetPressButton(_joystickButtonBack))
                {
                    PressButton();
                }
            }

            if (_ControlMovimentUi._getSpriteIndication(_joystickButtonBack) != null)
            {
                _indication.sprite = _ControlMovimentUi._getSpriteIndication(_joystickButtonBack);
                _indication.gameObject.SetActive(true);
            }
            else
            {
                _indication.gameObject.SetActive(false);
            }
        }

        void PressButton()
        {
            _ControlMovimentUi._CleanSelectPanel();
            _ControlMovimentUi._ChoosenSelectPanel(_PanelInBack);

            foreach (var obj in _DisableObjects)
            {
                obj.SetActive(false);
            }
            foreach (var obj in _EnableObjects)
            {
                obj.SetActive(true);
            }
        }
        public override void EventDisable()
        {
            _indication.gameObject.SetActive(false);
            base.EventDisable();
        }

        public override void EventEnable()
        {
            base.EventEnable();
            _indication.gameObject.SetActive(true);
        }
    }
}

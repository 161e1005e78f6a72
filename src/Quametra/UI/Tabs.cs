/*
 * Turns a list of content pages into tabs that the panel input controller can step through. Update
 * reads the bumper buttons, or a single keyboard key that only steps forward, and calls Left or
 * Right. These move _indexContent, wrapping or clamping at the ends. ClickButton then applies that
 * entry's object lists and fires its ButtonQuametra. The hint images follow whatever sprites the
 * controller supplies for those buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Quametra.UI.Button;

namespace Quametra.UI
{
    public class Tabs : Panel
    {
        /// <summary>
        /// A tab entry. For the click and reset steps to find its button, _SelectContent must have
        /// an active ButtonQuametra on itself or a child.
        /// </summary>
        [System.Serializable]
        public class Content
        {
            public GameObject _SelectContent;
            public GameObject[] EnableObjects;
            public GameObject[] DisableObjects;
        }
        [Header("Defina os Elementos que fazem parte do Content do Scroll")]
        public List<Content> _Content;

        [Header("Indicação de Botões que deve ser pressionado para clicar")]
        public Image _indicationRight;
        public Image _indicationLeft;

        [Header("Posicionamento e Seleção do Content")]
        [ReadOnly]
        public int _indexContent;
        public bool UseClickButton = true;
        [Tooltip("Informa se ao chega no fim de das tabs deve retornas para a inicial")]
        public bool _CycleTabs = true;
        public JoystickButton _joystickButtonLeft = JoystickButton.BUMBERLEFT;
        public JoystickButton _joystickButtonRight = JoystickButton.BUMBERRIGHT;

        [Header("Especifico para uso com teclado")]
        public JoystickButton _KeyBoardButton = JoystickButton.Y;

        // Use this for initialization
        void Start()
        {
            // Start applies entry 0 regardless of _indexContent. Unity runs OnEnable before Start
            // on first activation, so entry 0's lists are applied last that time. _Content needs
            // at least one entry, or the indexer throws.
            foreach (var obj in _Content[0].EnableObjects)
            {
                obj.SetActive(true);
            }
            foreach (var obj in _Content[0].DisableObjects)
            {
                obj.SetActive(false);
            }
        }
        void OnEnable()
        {
            // On later re-enables only OnEnable runs, restoring the entry at _indexContent without
            // clicking its button.
            foreach (var obj in _Content[_indexContent].EnableObjects)
            {
                obj.SetActive(true);
            }
            foreach (var obj in _Content[_indexContent].DisableObjects)
            {
                obj.SetActive(false);
            }
        }
        // Update is called once per frame
        void Update()
        {
            // In keyboard mode the single key only calls Right, so with _CycleTabs off it stops at
            // the last tab. Both hint images show that key's sprite.
            if (_ControlMovimentUi._TypeInput() == Controler.TypeControl.KEYBOARD)
            {
                if (_ControlMovimentUi._GetPressButton(_KeyBoardButton))
                {
                    Right();
                }

                if (_ControlMovimentUi._getSpriteIndication(_KeyBoardButton) != null)
                {
                    _indicationLeft.sprite = _ControlMovimentUi._getSpriteIndication(_KeyBoardButton);
                    _indicationLeft.gameObject.SetActive(true);

                }
                else
                {
                    _indicationLeft.gameObject.SetActive(false);
                }

                if (_ControlMovimentUi._getSpriteIndication(_KeyBoardButton) != null)
                {
                    _indicationRight.sprite = _ControlMovimentUi._getSpriteIndication(_KeyBoardButton);
                    _indicationRight.gameObject.SetActive(true);

                }
                else
                {
                    _indicationRight.gameObject.SetActive(false);
                }
            }
            else
            {
                // The bumpers are checked with else-if, so when both are pressed in one frame only
                // Left runs.
                if (_ControlMovimentUi._GetPressButton(_joystickButtonLeft))
                {
                    Left();
                }
                else if (_ControlMovimentUi._GetPressButton(_joystickButtonRight))
                {
                    Right();
                }
                if (_ControlMovimentUi._getSpriteIndication(_joystickButtonLeft) != null)
                {
                    _indicationLeft.sprite = _ControlMovimentUi._getSpriteIndication(_joystickButtonLeft);
                    _indicationLeft.gameObject.SetActive(true);

                }
                else
                {
                    _indicationLeft.gameObject.SetActive(false);
                }

                if (_ControlMovimentUi._getSpriteIndication(_joystickButtonRight) != null)
                {
                    _indicationRight.sprite = _ControlMovimentUi._getSpriteIndication(_joystickButtonRight);
                    _indicationRight.gameObject.SetActive(true);

                }
                else
                {
                    _indicationRight.gameObject.SetActive(false);
                }
            }

            
        }

        void ClickButton()
        {
            // The object lists change even when UseClickButton is off. Only after that is the
            // button's onClick invoked and SetPressed(2) called.
            foreach (var obj in _Content[_indexContent].EnableObjects)
            {
                obj.SetActive(true);
            }
            foreach (var obj in _Content[_indexContent].DisableObjects)
            {
                obj.SetActive(false);
            }

            if (!UseClickButton)
            {
                return;
            }
            // GetComponentInChildren returns only components on active GameObjects, so an inactive
            // button is skipped here.
            if (_Content[_indexContent]._SelectContent.GetComponentInChildren<ButtonQuametra>() != null)
            {
                var button = _Content[_indexContent]._SelectContent.GetComponentInChildren<ButtonQuametra>();
                button.onClick.Invoke();
                button.SetPressed(2);
            }
            
        }

        /// <summary>
        /// With 3 entries and cycling on, index 0 becomes -1 and wraps to 2; without cycling it
        /// clamps to 0. ClickButton runs even when the index did not change.
        /// </summary>
        public void Left()
        {
            _indexContent--;

            if (_CycleTabs)
            {
                if (_indexContent < 0)
                {
                    _indexContent = _Content.Count - 1;
                }
            }
            else if (_indexContent < 0)
            {
                _indexContent = 0;
            }

            ClickButton();
        }
        public void Right()
        {
            // Mirrors Left: with 3 entries, index 2 becomes 3, then wraps to 0 when cycling or
            // clamps back to 2 otherwise.
            _indexContent++;

            if (_CycleTabs)
            {
                if (_indexContent >= _Content.Count)
                {
                    _indexContent = 0;
                }
            }
            else if (_indexContent >= _Content.Count)
            {
                _indexContent = _Content.Count - 1;
            }

            ClickButton();
        }
        public override void DownEventControl() {
            base.DownEventControl();  
        }
        /// <summary>
        /// Resets every tab button to state 0. Each _SelectContent must then have a ButtonQuametra
        /// in its children.
        /// </summary>
        public override void UpEventControl()
        {
            base.UpEventControl();
            if (!UseClickButton)
            {
                return;
            }
            // Runs after the base handling and calls SetPressed(0) on each entry's button in turn.
            // A missing or inactive button raises a NullReferenceException here.
            for (int i = 0; i < _Content.Count; i++)
            {
                _Content[i]._SelectContent.GetComponentInChildren<ButtonQuametra>().SetPressed(0);
            }
            
        }

        public override void EventDisable()
        {
            // Both hint images are hidden before the base disable; EventEnable mirrors this by
            // showing them after the base enable.
            _indicationRight.gameObject.SetActive(false);
            _indicationLeft.gameObject.SetActive(false);
            base.EventDisable();
        }

        public override void EventEnable()
        {
            base.EventEnable();
            _indicationRight.gameObject.SetActive(true);
            _indicationLeft.gameObject.SetActive(true);
        }
    }
}

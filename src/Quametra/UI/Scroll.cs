/*
 * Runs a horizontal carousel of content items that the stick or on-screen arrow buttons step
 * through. A step shifts every item by the gap between the first two items, so the selected item
 * moves into the same screen position. A select box and a button hint mark the current item, and
 * pressing the configured button clicks that item's button. Setup happens lazily in Init on the
 * first EventEnable and needs the controller reference set by MovimentUIController.Awake plus at
 * least two items.
 */
using System;
using System.Collections.Generic;
using Quametra.Controler;
using Quametra.UI.Button;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ButtonQuametra = Quametra.UI.Button.ButtonQuametra;

namespace Quametra.UI
{
    public class Scroll : Panel
    {
        [Serializable]
        public class Content
        {
            public GameObject _SelectContent, _selectBox;
            public Image _indication;
            [Header("Botões a serem acionados. Usa o que está ativo")]
            public ButtonQuametra[] _Botoes;
        }

        public enum ScrollTypeEnum
        {
            CONTENT,
            BOXSELECT,
            INDICATION,
            CUSTOMBUTTON
        }
        
        [Header("Defina os Elementos que fazem parte do Content do Scroll")]
        public List<Content> _Content;
        [Tooltip("Informe na lista de Botões dentro do array de Content quais os botões customizados")]
        public bool _UseCustomButton;
        [Header("Informe qual o Botão para Ativar o click")]
        public JoystickButton _joystickButton;

        [Header("Configuração de Organzadores e Trigger de Movimentação")]
        public ButtonQuametra _right;
        public ButtonQuametra _left;
        public HorizontalLayoutGroup _Organizer;
        [Header("Configuração do Deslocamento/Movimentação")]
        [ReadOnly] public Vector2 _MovimentValue;

        [Header("Execute This Events/Button Clicks in Enable")]
        public ButtonQuametra[] _Button;
        [Header("Posicionamento e Seleção do Content")]
        [ReadOnly]
        public int _indexContent = 0;

        [Space]
        [Header("OnChange Event")]
        public UnityEvent _changeEvent;
        
        /// <summary>
        /// Guards Init so the listeners are added and the offset is measured only once, however
        /// often the panel is enabled.
        /// </summary>
        bool _definiu;

        
        void Awake()
        {
        }

        void Start()
        {
        }

        /// <summary>
        /// The layout group is turned off because it would otherwise keep arranging the items whose
        /// positions MoveContent changes.
        /// </summary>
        void Init()
        {
            if (!_definiu)
            {
                _definiu = true;
                if (_Organizer)
                {
                    _Organizer.enabled = false;
                }
                // The arrow buttons call the same Left and Right as the stick.
                _right.onClick.AddListener(Right);
                _left.onClick.AddListener(Left);

                _MovimentValue = _Content[1]._SelectContent.GetComponent<RectTransform>().anchoredPosition - _Content[0]._SelectContent.GetComponent<RectTransform>().anchoredPosition;
                
                
                // Starts with only the current item marked.
                RemoveSelectionAll();
                _Content[_indexContent]._selectBox.SetActive(true);
                if (_ControlMovimentUi._getSpriteIndication(_joystickButton) != null)
                {
                    _Content[_indexContent]._indication.sprite = _ControlMovimentUi._getSpriteIndication(_joystickButton);
                    _Content[_indexContent]._indication.gameObject.SetActive(true);
                }
                else
                    _Content[_indexContent]._indication.gameObject.SetActive(false);

            }
        }

        /// <summary>
        /// Runs only while the controller keeps this component enabled. Left wins over right, and
        /// the click is tried only when no step was taken. The arrow button keeps a pressed state
        /// until UpEventControl resets it.
        /// </summary>
        void Update()
        {
            if (_ControlMovimentUi.MoveLeft)
            {
                Left();
                _left.GetComponent<Quametra.UI.Button.ButtonQuametra>().SetPressed(2);
            }
            else if (_ControlMovimentUi.MoveRight)
            {
                Right();
                _right.GetComponent<Quametra.UI.Button.ButtonQuametra>().SetPressed(2);
            }
            else if (_ControlMovimentUi._GetPressButton(_joystickButton))
            {
                ClickButton();
            }

            // Shows the selected item's hint on every frame while the button has a sprite.
            _Content[_indexContent]._indication.gameObject.SetActive(_ControlMovimentUi._getSpriteIndication(_joystickButton) != null);
        }

        /// <summary>
        /// Custom mode uses the first active entry of _Botoes, or null when none is active;
        /// otherwise it uses the first ButtonQuametra under the selected item. A missing,
        /// non-interactable or disabled button is ignored; otherwise onClick runs as if it had been
        /// clicked.
        /// </summary>
        void ClickButton()
        {
            ButtonQuametra button=null;
            
            if (_UseCustomButton)
            {
                button = Array.Find(_Content[_indexContent]._Botoes, b => b.gameObject.activeSelf);
            }
            else
            {
                button = _Content[_indexContent]._SelectContent.GetComponentInChildren<ButtonQuametra>();
            }
            
            if(button==null)return;
            if (!button.interactable) return;
            if (!button.enabled) return;

            button.onClick.Invoke();
            button.SetPressed(2);
        }

        #region Moviments

        /// <summary>
        /// Steps to the previous item and stops at index 0. It refuses to enter an item whose
        /// button is disabled or non-interactable, but an item with no button can be entered. On
        /// success all items move by +_MovimentValue and _changeEvent fires.
        /// </summary>
        public void Left()
        {
            int i = _indexContent - 1;
            if (i >= 0)
            {
                if (_Content[i]._SelectContent.GetComponentInChildren<ButtonQuametra>() != null)
                {
                    if (!_Content[i]._SelectContent.GetComponentInChildren<ButtonQuametra>().enabled ||
                        !_Content[i]._SelectContent.GetComponentInChildren<ButtonQuametra>().interactable)
                    {
                        return;
                    }
                }
            }
            else
            {
                return;
            }
            
            _indexContent--;
            RemoveSelectionAll();
            _Content[_indexContent]._indication.gameObject.SetActive(true);
            _Content[_indexContent]._selectBox.SetActive(true);
            MoveContent(_MovimentValue);
            
            if (_changeEvent != null)
            {
                _changeEvent.Invoke();
            }
        }

        /// <summary>
        /// Mirror of Left toward Count-1, moving items by -_MovimentValue. Example: with 3 items at
        /// index 1 and an offset of (250,0), the index becomes 2 and every item moves by (-250,0),
        /// so item 2 lands where item 1 was.
        /// </summary>
        public void Right()
        {
            int i = _indexContent + 1;
            if (i < _Content.Count)
            {
                if (_Content[i]._SelectContent.GetComponentInChildren<ButtonQuametra>() != null)
                {
                    if (!_Content[i]._SelectContent.GetComponentInChildren<ButtonQuametra>().enabled ||
                        !_Content[i]._SelectContent.GetComponentInChildren<ButtonQuametra>().interactable)
                    {
                        return;
                    }
                }
            }
            else
            {
                return;
            }
            
            _indexContent++;
            RemoveSelectionAll();
            _Content[_indexContent]._indication.gameObject.SetActive(true);
            _Content[_indexContent]._selectBox.SetActive(true);
            MoveContent(-_MovimentValue);
            
            if (_changeEvent != null)
            {
                _changeEvent.Invoke();
            }
        }

        /// <summary>
        /// Moves every item, not only the selected one, so the spacing is kept.
        /// </summary>
        void MoveContent(Vector2 value)
        {
            for (int i = 0; i < _Content.Count; i++)
            {
                _Content[i]._SelectContent.GetComponent<RectTransform>().anchoredPosition += value;
            }
        }
        
        /// <summary>
        /// Hides the box and hint on every item; callers then turn on the current one.
        /// </summary>
        void RemoveSelectionAll()
        {
            for (int i = 0; i < _Content.Count; i++)
            {
                _Content[i]._selectBox.SetActive(false);
                _Content[i]._indication.gameObject.SetActive(false);
            }
        }

        #endregion

        public void _TestButtonContent()
        {
            Debug.Log("Pressionado botão "+_Content[_indexContent]._SelectContent+" numero na lista: "+_indexContent);
        }

        #region Events Controls

        public override void DownEventControl()
        {
            base.DownEventControl();
        }
        
        /// <summary>
        /// Any release clears the pressed state of every item's button and of both arrows.
        /// </summary>
        public override void UpEventControl()
        {
            base.UpEventControl();

            for (int i = 0; i < _Content.Count; i++)
            {
                if (_Content[i]._SelectContent.GetComponentInChildren<ButtonQuametra>())
                {
                    _Content[i]._SelectContent.GetComponentInChildren<ButtonQuametra>().SetPressed(0);
                }
            }
            _right.SetPressed(0);
            _left.SetPressed(0);
        }
        
        /// <summary>
        /// Hides only the hints; the select boxes stay as they were.
        /// </summary>
        public override void EventDisable()
        {
            base.EventDisable();
            for (int i = 0; i < _Content.Count; i++)
            {
                _Content[i]._indication.gameObject.SetActive(false);
            }
        }
        
        /// <summary>
        /// Runs Init on the first enable, then clicks every _Button entry and refreshes the hint
        /// sprite on all items, since the sprite set may have changed between joystick and
        /// keyboard.
        /// </summary>
        public override void EventEnable()
        {
            base.EventEnable();
            
            Init();
            
            _Content[_indexContent]._indication.gameObject.SetActive(true);

            for (int i = 0; i < _Button.Length; i++)
            {
                _Button[i].onClick.Invoke();
            }
            _Content[_indexContent]._selectBox.SetActive(true);
            
            for (int i = 0; i < _Content.Count; i++)
            {
                _Content[i]._indication.sprite = _ControlMovimentUi._getSpriteIndication(_joystickButton);
            }
        }
        #endregion
    }
}

/*
 * Moves a pointer between list entries with the stick and clicks a button of the selected entry,
 * while the entries themselves stay in place. Each entry groups objects under one anchor, and the
 * pointer sits at that anchor plus the entry's offset; Update recomputes this every frame.
 * HorizontalMoviment chooses between left/right and up/down input, and UpIsLeft decides which
 * vertical direction lowers the index. The index is clamped, not wrapped, and EventEnable can
 * reset it to the first entry.
 */
using System.Collections.Generic;
using Quametra.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Quametra.UI
{
    public class SelectableListButton : Panel
    {
        [System.Serializable]
        public class Content
        {
            public GameObject[] _SelectContent;
            public Vector2 _offsetIndicator;
            public RectTransform _Ancor;
        }
        
        [Header("Informe qual o Botão para Ativar o click")]
        public JoystickButton _joystickButton;
        [Header("Defina os Elementos que fazem parte do Content do Scroll")]
        public List<Content> _Content;
        public bool HorizontalMoviment = true;
        /// <summary>
        /// When true, a step is refused if any object in the neighbouring entry is inactive, has a
        /// disabled Image, or has a disabled or non-interactable button.
        /// </summary>
        public bool AvoidMoveButtonDisable;
        /// <summary>
        /// When true, EventEnable returns the selection to entry 0.
        /// </summary>
        public bool ResetListOnEnable = true;
        /// <summary>
        /// Vertical mode only: true makes up lower the index, and false makes up raise it.
        /// </summary>
        public bool UpIsLeft;
        
        [Header("Apontador de elemento da lista")]
        public RectTransform _Apointment;
        /// <summary>
        /// Hint image for the click button; its sprite is assigned only in Start.
        /// </summary>
        public Image _IndicationPressButton;
        
        

        [Header("Posicionamento e Seleção do Content")]
        [ReadOnly]
        public int _indexContent = 0;
        
        /// <summary>
        /// Places the pointer and takes the hint sprite from the controller's current set; later
        /// joystick/keyboard changes do not update it here.
        /// </summary>
        void Start()
        {
            _Apointment.anchoredPosition = _Content[_indexContent]._Ancor.anchoredPosition+_Content[_indexContent]._offsetIndicator;

            _IndicationPressButton.sprite = _ControlMovimentUi._getSpriteIndication(_joystickButton);
        }
        
        /// <summary>
        /// Places the pointer again for the stored index when the object becomes active.
        /// </summary>
        void OnEnable()
        {
            _Apointment.anchoredPosition = _Content[_indexContent]._Ancor.anchoredPosition+_Content[_indexContent]._offsetIndicator;
        }

        /// <summary>
        /// A step takes priority over the click, so at most one action happens per frame.
        /// </summary>
        void Update()
        {
            if (HorizontalMoviment)
            {
                if (_ControlMovimentUi.MoveLeft)
                {
                    Left();
                }
                else if (_ControlMovimentUi.MoveRight)
                {
                    Right();
                }
                else if (_ControlMovimentUi._GetPressButton(_joystickButton))
                {
                    ClickButton();
                }
            }
            else
            {
                if (_ControlMovimentUi.MoveUp)
                {
                    if (UpIsLeft)
                    {
                        Left();
                    }
                    else
                    {
                        Right();
                    }
                }
                else if (_ControlMovimentUi.MoveDown)
                {
                    if (UpIsLeft)
                    {
                        Right();
                    }
                    else
                    {
                        Left();
                    }
                }
                else if (_ControlMovimentUi._GetPressButton(_joystickButton))
                {
                    ClickButton();
                }
            }
            
            
            
            // Recomputed each frame so the pointer follows anchors that move.
            _Apointment.anchoredPosition = _Content[_indexContent]._Ancor.anchoredPosition+_Content[_indexContent]._offsetIndicator;
        }

        public void _TestButtonContent()
        {
            Debug.Log("Pressionado botão "+_Content[_indexContent]._SelectContent+" numero na lista: "+_indexContent);
        }

        /// <summary>
        /// Clicks the first object of the selected entry that is active, whose first child Image is
        /// enabled, and whose first child button is enabled and interactable. It then shows a
        /// pressed state and stops, so at most one button fires per press.
        /// </summary>
        void ClickButton()
        {
            for (int i = 0; i < _Content[_indexContent]._SelectContent.Length; i++)
            {
                if (!_Content[_indexContent]._SelectContent[i].activeSelf)
                    continue;
                if (!_Content[_indexContent]._SelectContent[i].GetComponentInChildren<Image>().enabled)
                    continue;
                if (!_Content[_indexContent]._SelectContent[i].GetComponentInChildren<ButtonQuametra>().enabled)
                    continue;
                if (!_Content[_indexContent]._SelectContent[i].GetComponentInChildren<ButtonQuametra>().interactable)
                    continue;

                if (_Content[_indexContent]._SelectContent[i].GetComponentInChildren<ButtonQuametra>() != null)
                {
                    ButtonQuametra button = _Content[_indexContent]._SelectContent[i].GetComponentInChildren<ButtonQuametra>();
                    button.onClick.Invoke();
                    button.SetPressed(2);
                    break;
                }
            }
        }

        #region Moviments

        /// <summary>
        /// Lowers the index by one and clamps it at 0, so at the first entry the pointer stays put.
        /// Example: index 0 gives -1, which is clamped back to 0.
        /// </summary>
        public void Left()
        {
            if (AvoidMoveButtonDisable)
            {
                int i = _indexContent - 1;

                // At the first entry there is no neighbour to check, so the step goes ahead and is
                // then clamped.
                if (i >= 0)
                {
                    for (int j = 0; j < _Content[_indexContent]._SelectContent.Length; j++)
                    {
                        if (!_Content[i]._SelectContent[j].activeSelf)
                            return;
                        if (!_Content[i]._SelectContent[j].GetComponent<Image>().enabled)
                            return;
                        if (!_Content[i]._SelectContent[j].GetComponent<ButtonQuametra>().enabled)
                            return;
                        if (!_Content[i]._SelectContent[j].GetComponent<ButtonQuametra>().interactable)
                            return;
                    }
                }
            }

            _indexContent--;
            
            if (_indexContent < 0) _indexContent = 0;
            
            _Apointment.anchoredPosition = _Content[_indexContent]._Ancor.anchoredPosition+_Content[_indexContent]._offsetIndicator;
        }


        /// <summary>
        /// Mirror of Left that raises the index and clamps it at Count-1. Example: with 3 entries
        /// at index 2, the index becomes 3 and is clamped back to 2.
        /// </summary>
        public void Right()
        {
            if (AvoidMoveButtonDisable)
            {
                int i = _indexContent + 1;

                if (i < _Content.Count)
                {
                    for (int j = 0; j < _Content[_indexContent]._SelectContent.Length; j++)
                    {
                        if(!_Content[i]._SelectContent[j].activeSelf)
                            return;
                        if (!_Content[i]._SelectContent[j].GetComponent<Image>().enabled)
                            return;
                        if (!_Content[i]._SelectContent[j].GetComponent<ButtonQuametra>().enabled)
                            return;
                        if (!_Content[i]._SelectContent[j].GetComponent<ButtonQuametra>().interactable)
                            return;
                    }
                }
            }

            _indexContent++;
            
            if (_indexContent >= _Content.Count) _indexContent = _Content.Count-1;
            
            _Apointment.anchoredPosition = _Content[_indexContent]._Ancor.anchoredPosition+_Content[_indexContent]._offsetIndicator;
        }

        #endregion
        
        #region Events Controls

        public override void DownEventControl()
        {
            base.DownEventControl();
        }
        
        /// <summary>
        /// Any release clears the pressed state of every button in every entry.
        /// </summary>
        public override void UpEventControl()
        {
            base.UpEventControl();

            for (int i = 0; i < _Content.Count; i++)
            {
                for (int j = 0; j < _Content[i]._SelectContent.Length; j++)
                {
                    _Content[i]._SelectContent[j].GetComponentInChildren<ButtonQuametra>().SetPressed(0);
                }
            }
        }
        
        /// <summary>
        /// Hides the pointer and the hint while the controller keeps this panel off.
        /// </summary>
        public override void EventDisable()
        {
            base.EventDisable();

            _Apointment.gameObject.SetActive(false);
            _IndicationPressButton.gameObject.SetActive(false);
        }
        
        /// <summary>
        /// Shows the pointer and hint, optionally resets to entry 0, and places the pointer at once
        /// instead of waiting for Update.
        /// </summary>
        public override void EventEnable()
        {
            base.EventEnable();
            
            _Apointment.gameObject.SetActive(true);
            _IndicationPressButton.gameObject.SetActive(true);
            if (ResetListOnEnable)
                _indexContent = 0;
            _Apointment.anchoredPosition = _Content[_indexContent]._Ancor.anchoredPosition+_Content[_indexContent]._offsetIndicator;
        }
        #endregion
    }
}

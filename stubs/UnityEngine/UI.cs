// Stand-in for Unity's UnityEngine.UI (the engine is not rebuilt): nothing is drawn; graphics keep their
// colour, sprite, text and faded alpha, buttons their onClick event, sliders a clamped value that raises
// onValueChanged. A host clicks a button with button.onClick.Invoke() when interactable and
// isActiveAndEnabled, as Unity's pointer handling does.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    // The alpha the UI is rendered with, apart from Graphic.color (what CrossFadeAlpha changes).
    // A plain object here, not a component.
    public sealed class CanvasRenderer
    {
        private float _alpha = 1f;

        public float GetAlpha() => _alpha;
        public void SetAlpha(float alpha) => _alpha = alpha;
    }
}

namespace UnityEngine.UI
{
    // As in Unity, a graphic turns its object's Transform into a RectTransform.
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;

        private CanvasRenderer _canvasRenderer;

        // CrossFadeAlpha tween in progress.
        private bool _fading;
        private float _fadeFrom;
        private float _fadeTo;
        private float _fadeDuration;
        private float _fadeElapsed;
        private bool _fadeIgnoreTimeScale;

        public virtual Color color { get => m_Color; set => m_Color = value; }

        public RectTransform rectTransform => transform as RectTransform;

        public CanvasRenderer canvasRenderer => _canvasRenderer ??= new CanvasRenderer();

        // Tweens the rendered alpha (not color) to alpha over duration seconds, in scaled time or, with
        // ignoreTimeScale, in real time. Like Unity, it is immediate for a zero duration or an inactive
        // object, and a new call replaces the running tween.
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            _fading = false;
            if (duration <= 0f || !gameObject.activeInHierarchy)
            {
                canvasRenderer.SetAlpha(alpha);
                return;
            }
            _fading = true;
            _fadeFrom = canvasRenderer.GetAlpha();
            _fadeTo = alpha;
            _fadeDuration = duration;
            _fadeElapsed = 0f;
            _fadeIgnoreTimeScale = ignoreTimeScale;
        }

        private void Update()
        {
            if (!_fading) return;
            _fadeElapsed += _fadeIgnoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            float t = _fadeElapsed >= _fadeDuration ? 1f : _fadeElapsed / _fadeDuration;
            canvasRenderer.SetAlpha(_fadeFrom + (_fadeTo - _fadeFrom) * t);
            if (t >= 1f) _fading = false;
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] private string m_Text = "";

        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
    }

    public class Selectable : UIBehaviour
    {
        protected enum SelectionState
        {
            Normal,
            Highlighted,
            Pressed,
            Selected,
            Disabled,
        }

        [SerializeField] private bool m_Interactable = true;

        public bool interactable
        {
            get => m_Interactable;
            set
            {
                if (m_Interactable == value) return;
                m_Interactable = value;
                DoStateTransition(currentSelectionState, false);
            }
        }

        protected SelectionState currentSelectionState => m_Interactable ? SelectionState.Normal : SelectionState.Disabled;

        // The visual change (tint, sprite swap, animation) of a state; nothing is drawn here.
        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
        }
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get => m_OnClick ??= new ButtonClickedEvent(); set => m_OnClick = value; }
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private float m_Value;
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

        public float minValue
        {
            get => m_MinValue;
            set { if (m_MinValue == value) return; m_MinValue = value; Set(m_Value); }
        }

        public float maxValue
        {
            get => m_MaxValue;
            set { if (m_MaxValue == value) return; m_MaxValue = value; Set(m_Value); }
        }

        public virtual float value { get => m_Value; set => Set(value); }

        public SliderEvent onValueChanged { get => m_OnValueChanged ??= new SliderEvent(); set => m_OnValueChanged = value; }

        // Clamps like Unity's Mathf.Clamp (min wins if min > max) and raises onValueChanged on a change.
        private void Set(float input)
        {
            float v = input < m_MinValue ? m_MinValue : input > m_MaxValue ? m_MaxValue : input;
            if (m_Value == v) return;
            m_Value = v;
            onValueChanged.Invoke(v);
        }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }
}

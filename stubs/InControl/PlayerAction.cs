// Stand-in for InControl's PlayerAction (the library is not rebuilt): one named action whose value is
// the largest of its bindings; its state and edges change only in InputManager's frame update.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
    public class PlayerAction
    {
        public string Name { get; private set; }

        private readonly List<Key[]> keyBindings = new List<Key[]>();
        private readonly List<InputControlType> deviceBindings = new List<InputControlType>();

        private float value;
        private bool state;
        private bool lastState;

        internal PlayerAction(string name)
        {
            Name = name;
        }

        /// <summary>Binds a key combination (all keys held); the game passes one key.</summary>
        public void AddDefaultBinding(params Key[] keys)
        {
            keyBindings.Add(keys);
        }

        public void AddDefaultBinding(InputControlType control)
        {
            deviceBindings.Add(control);
        }

        public float Value
        {
            get
            {
                InputManager.UpdateIfNewFrame();
                return value;
            }
        }

        public bool IsPressed
        {
            get
            {
                InputManager.UpdateIfNewFrame();
                return state;
            }
        }

        /// <summary>True only in the frame the action went down.</summary>
        public bool WasPressed
        {
            get
            {
                InputManager.UpdateIfNewFrame();
                return state && !lastState;
            }
        }

        /// <summary>True only in the frame the action went up.</summary>
        public bool WasReleased
        {
            get
            {
                InputManager.UpdateIfNewFrame();
                return !state && lastState;
            }
        }

        public static implicit operator bool(PlayerAction action)
        {
            return action.IsPressed;
        }

        internal void Update(InputDevice device)
        {
            float novo = 0f;
            for (int i = 0; i < keyBindings.Count; i++)
            {
                if (ComboHeld(keyBindings[i]))
                {
                    novo = 1f;
                }
            }
            for (int i = 0; i < deviceBindings.Count; i++)
            {
                novo = Math.Max(novo, device.GetValue(deviceBindings[i]));
            }
            lastState = state;
            value = novo;
            state = novo > 0f;
        }

        private static bool ComboHeld(Key[] keys)
        {
            if (keys.Length == 0)
            {
                return false;
            }
            for (int i = 0; i < keys.Length; i++)
            {
                KeyCode code = ToKeyCode(keys[i]);
                // A key tapped within one frame is down this frame even if no longer held.
                if (!Input.GetKey(code) && !Input.GetKeyDown(code))
                {
                    return false;
                }
            }
            return true;
        }

        private static KeyCode ToKeyCode(Key key)
        {
            switch (key)
            {
                case Key.Escape: return KeyCode.Escape;
                case Key.LeftArrow: return KeyCode.LeftArrow;
                case Key.RightArrow: return KeyCode.RightArrow;
                case Key.UpArrow: return KeyCode.UpArrow;
                case Key.DownArrow: return KeyCode.DownArrow;
                case Key.Space: return KeyCode.Space;
                case Key.Backspace: return KeyCode.Backspace;
                case Key.PadEnter: return KeyCode.KeypadEnter;
                case Key.Return: return KeyCode.Return;
                default: return KeyCode.Tab;
            }
        }
    }
}

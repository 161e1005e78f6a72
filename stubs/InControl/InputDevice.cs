// Stand-in for InControl's InputDevice (the library is not rebuilt): a plain pad that the host attaches
// through InputManager and presses with SetControl; no hardware is read.
using System.Collections.Generic;

namespace InControl
{
    public class InputDevice
    {
        /// <summary>The device InControl reports when no pad is in use (Name "None").</summary>
        public static readonly InputDevice Null = new InputDevice("None");

        public string Name { get; private set; }

        // Value the host holds now, and the values committed by the last two InputManager updates.
        private readonly Dictionary<InputControlType, float> held = new Dictionary<InputControlType, float>();
        private readonly Dictionary<InputControlType, float> current = new Dictionary<InputControlType, float>();

        /// <summary>Set by InputManager.AttachDevice/DetachDevice; a detached pad reads 0 everywhere.</summary>
        internal bool IsAttached;

        public InputDevice(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Host: holds a control at a value (0 = released, 1 = fully pressed). The game sees it from the
        /// next InputManager update, that is, the next frame; edges are computed there.
        /// </summary>
        public void SetControl(InputControlType control, float value)
        {
            held[control] = value;
        }

        /// <summary>Commits the held values for this frame; true when something was pressed or moved.</summary>
        internal bool Commit()
        {
            bool usado = false;
            foreach (KeyValuePair<InputControlType, float> par in held)
            {
                current.TryGetValue(par.Key, out float antes);
                if (par.Value != antes && par.Value != 0f)
                {
                    usado = true;
                }
                current[par.Key] = par.Value;
            }
            return usado;
        }

        /// <summary>Committed value of a control in this frame (0 when never pressed).</summary>
        internal float GetValue(InputControlType control)
        {
            if (!IsAttached)
            {
                return 0f;
            }
            current.TryGetValue(control, out float valor);
            return valor;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

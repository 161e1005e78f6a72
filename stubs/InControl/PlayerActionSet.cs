// Stand-in for InControl's PlayerActionSet (the library is not rebuilt): a set of named actions that
// InputManager advances once per frame. Key bindings read the engine's keys; pad bindings read Device,
// or the active device when Device is null.
using System.Collections.Generic;

namespace InControl
{
    public abstract class PlayerActionSet
    {
        private readonly List<PlayerAction> actions = new List<PlayerAction>();

        /// <summary>Pins the set to one pad; null means "whatever pad is active".</summary>
        public InputDevice Device { get; set; }

        protected PlayerActionSet()
        {
            InputManager.AttachPlayerActionSet(this);
        }

        /// <summary>Unregisters the set: InputManager stops updating it.</summary>
        public void Destroy()
        {
            InputManager.DetachPlayerActionSet(this);
        }

        protected PlayerAction CreatePlayerAction(string name)
        {
            PlayerAction action = new PlayerAction(name);
            actions.Add(action);
            return action;
        }

        protected PlayerTwoAxisAction CreateTwoAxisPlayerAction(PlayerAction negativeXAction, PlayerAction positiveXAction, PlayerAction negativeYAction, PlayerAction positiveYAction)
        {
            return new PlayerTwoAxisAction(negativeXAction, positiveXAction, negativeYAction, positiveYAction);
        }

        /// <summary>Called by InputManager once per frame.</summary>
        internal void Update()
        {
            InputDevice device = Device ?? InputManager.ActiveDevice;
            for (int i = 0; i < actions.Count; i++)
            {
                actions[i].Update(device);
            }
        }
    }
}

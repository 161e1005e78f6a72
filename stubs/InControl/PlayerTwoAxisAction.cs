// Stand-in for InControl's PlayerTwoAxisAction (the library is not rebuilt): X = right - left and
// Y = up - down of four actions, each clamped to [-1, 1].
using System;

namespace InControl
{
    public class PlayerTwoAxisAction
    {
        private readonly PlayerAction negativeX;
        private readonly PlayerAction positiveX;
        private readonly PlayerAction negativeY;
        private readonly PlayerAction positiveY;

        internal PlayerTwoAxisAction(PlayerAction negativeXAction, PlayerAction positiveXAction, PlayerAction negativeYAction, PlayerAction positiveYAction)
        {
            negativeX = negativeXAction;
            positiveX = positiveXAction;
            negativeY = negativeYAction;
            positiveY = positiveYAction;
        }

        public float X
        {
            get { return Math.Clamp(positiveX.Value - negativeX.Value, -1f, 1f); }
        }

        public float Y
        {
            get { return Math.Clamp(positiveY.Value - negativeY.Value, -1f, 1f); }
        }
    }
}

/*
 * Implements IControl over InControl action sets. One ActionsJoyStick set is bound either to a
 * specific InputDevice (Joysitck) or to fixed keyboard keys (KeyBoard). Every axis and button
 * property reads the gamepad set first, then the keyboard set, and returns 0 or false when neither
 * exists. Setting DeviceId tears both sets down and rebinds the gamepad set to the new device.
 * Update claims the keyboard on any key press when this control has no set and no managed control
 * is already a keyboard, then drops whichever set disagrees with DeviceId.
 */
using InControl;
using System.Collections.Generic;
using UnityEngine;

namespace Quametra.Controler
{
    public class JoystickControl : IControl
    {

        /// <summary>
        /// A single action layout shared by gamepad and keyboard. The constructor only creates the
        /// named actions; BindActionJoyStick or BindActionKeyBoard adds the bindings later.
        /// </summary>
        public class ActionsJoyStick : PlayerActionSet
        {
            public PlayerAction StickLeftLeft;
            public PlayerAction StickLeftRight;
            public PlayerAction StickLeftUp;
            public PlayerAction StickLeftDown;

            public PlayerAction StickRightLeft;
            public PlayerAction StickRightRight;
            public PlayerAction StickRightUp;
            public PlayerAction StickRightDown;

            public PlayerAction BumperRight;
            public PlayerAction BumperLeft;

            public PlayerAction TriggerRight;
            public PlayerAction TriggerLeft;

            public PlayerAction Y;
            public PlayerAction A;
            public PlayerAction X;
            public PlayerAction B;

            public PlayerAction StartPress;

            /// <summary>
            /// Two-axis actions built from the four directional actions below. The values come from
            /// whatever bindings those directions have.
            /// </summary>
            public PlayerTwoAxisAction StickLeftMove;
            public PlayerTwoAxisAction StickRightMove;

            public ActionsJoyStick()
            {
                StickLeftLeft = CreatePlayerAction("StickLeftLeft");
                StickLeftRight = CreatePlayerAction("StickLeftRight");
                StickLeftUp = CreatePlayerAction("StickLeftUp");
                StickLeftDown = CreatePlayerAction("StickLeftDown");

                StickRightLeft = CreatePlayerAction("StickRightLeft");
                StickRightRight = CreatePlayerAction("StickRightRight");
                StickRightUp = CreatePlayerAction("StickRightUp");
                StickRightDown = CreatePlayerAction("StickRightDown");

                BumperRight = CreatePlayerAction("RightBumper");
                BumperLeft = CreatePlayerAction("LeftBumper");

                TriggerRight = CreatePlayerAction("RightTrigger");
                TriggerLeft = CreatePlayerAction("LeftTrigger");

                Y = CreatePlayerAction("Y");
                A = CreatePlayerAction("A");
                X = CreatePlayerAction("X");
                B = CreatePlayerAction("B");

                StartPress = CreatePlayerAction("Start");

                // Arguments are ordered (negative X, positive X, negative Y, positive Y). So X
                // grows toward Right and Y toward Up, and Left and Right pressed together cancel
                // out.
                StickLeftMove = CreateTwoAxisPlayerAction(StickLeftLeft, StickLeftRight, StickLeftDown, StickLeftUp);
                StickRightMove = CreateTwoAxisPlayerAction(StickRightLeft, StickRightRight, StickRightDown, StickRightUp);
            }

        }

        /// <summary>
        /// Reads StickLeftMove, which is fed by the D-pad, the left stick or the arrow keys
        /// depending on the active set. For example, holding only RightArrow on the keyboard set
        /// gives a positive value here.
        /// </summary>
        public float StickLeftHorizontal
        {
            get
            {
                // The guard returns a neutral 0 before any binding exists. This lets callers poll
                // before a device or key press has claimed this control.
                if (RecuperarControle() == null)
                    return 0;

                return RecuperarControle().StickLeftMove.X;
            }
        }
        public float StickLeftVertical
        {
            get
            {
                if (RecuperarControle() == null)
                    return 0;

                return RecuperarControle().StickLeftMove.Y;
            }
        }
        public float StickRightHorizontal
        {
            get
            {
                if (RecuperarControle() == null)
                    return 0;

                return RecuperarControle().StickRightMove.X;
            }
        }


        public float StickRightVertical
        {
            get
            {
                if (RecuperarControle() == null)
                    return 0;

                return RecuperarControle().StickRightMove.Y;
            }
        }
        /// <summary>
        /// WasPressed is true only in the update where the action goes from released to pressed.
        /// Holding the button keeps it true for just that one frame.
        /// </summary>
        public bool TriggerRightDown
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;

                return RecuperarControle().TriggerRight.WasPressed;
            }
        }
        public bool TriggerLeftDown
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;

                return RecuperarControle().TriggerLeft.WasPressed;
            }
        }
        public bool BumperRightDown
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;

                return RecuperarControle().BumperRight.WasPressed;
            }
        }
        public bool BumperLeftDown
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().BumperLeft.WasPressed;
            }
        }
        public bool YDown
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().Y.WasPressed;
            }
        }
        public bool XDown
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().X.WasPressed;
            }
        }
        public bool ADown
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().A.WasPressed;
            }
        }
        public bool BDown
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().B.WasPressed;
            }
        }
        public bool StartDown
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().StartPress.WasPressed;
            }
        }
        /// <summary>
        /// PlayerAction converts implicitly to bool and is true for as long as the action is held.
        /// This differs from the *Down and *Up edge properties.
        /// </summary>
        public bool TriggerRight
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().TriggerRight;
            }
        }
        public bool TriggerLeft
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().TriggerLeft;
            }
        }
        public bool BumperRight
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().BumperRight;
            }
        }
        public bool BumperLeft
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().BumperLeft;
            }
        }
        public bool Y
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().Y;
            }
        }
        public bool X
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().X;
            }
        }
        public bool A
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().A;
            }
        }
        public bool B
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().B;
            }
        }
        public bool StartButton
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().StartPress;
            }
        }
        /// <summary>
        /// WasReleased marks the single update where a held action is let go, the counterpart of
        /// the *Down properties.
        /// </summary>
        public bool TriggerRightUp
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().TriggerRight.WasReleased;
            }
        }
        public bool TriggerLeftUp
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().TriggerLeft.WasReleased;
            }
        }
        public bool BumperRightUp
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().BumperRight.WasReleased;
            }
        }
        public bool BumperLeftUp
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().BumperLeft.WasReleased;
            }
        }
        public bool YUp
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().Y.WasReleased;
            }
        }
        public bool XUp
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().X.WasReleased;
            }
        }
        public bool AUp
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().A.WasReleased;
            }
        }
        public bool BUp
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().B.WasReleased;
            }
        }
        public bool StartUp
        {
            get
            {
                if (RecuperarControle() == null)
                    return false;
                return RecuperarControle().StartPress.WasReleased;
            }
        }

        /// <summary>
        /// Gamepad wins over keyboard. After each Update at most one of the two sets is non-null,
        /// so this order only matters between a rebinding and the next Update.
        /// </summary>
        private ActionsJoyStick RecuperarControle()
        {
            if (Joysitck != null)
                return Joysitck;
            else if (KeyBoard != null)
                return KeyBoard;

            return null;
        }

        /// <summary>
        /// Player this control is assigned to. It starts as Player.NONE; the getter and setter have
        /// no side effects.
        /// </summary>
        Player associetedCharacter = Player.NONE;


        public Player Character
        {
            get
            {
                return associetedCharacter;
            }
            set
            {
                associetedCharacter = value;
            }
        }

        /// <summary>
        /// Builds a new object on every read, so two reads give two independent controls with
        /// separate bindings. Callers must keep the reference they get.
        /// </summary>
        public static JoystickControl Instance
        {
            get
            {
                return new JoystickControl();
            }
        }

        /// <summary>
        /// Device the gamepad set is restricted to. Joysitck and KeyBoard stay null until bound.
        /// </summary>
        private InputDevice idDispositivo;
        ActionsJoyStick Joysitck;
        ActionsJoyStick KeyBoard;
        /// <summary>
        /// The setter calls RemoveInputs first, which destroys both sets and clears the device. It
        /// then stores the new device and builds a fresh gamepad set. Assigning null still creates
        /// an empty gamepad set, which the next Update drops because DeviceId is null. A
        /// non-InputDevice value makes the cast throw.
        /// </summary>
        public object DeviceId
        {
            get
            {
                return idDispositivo;
            }
            set
            {
                RemoveInputs();
                idDispositivo = (InputDevice)value;
                BindActionJoyStick();
            }
        }
        /// <summary>
        /// Uses the same gamepad-first precedence as RecuperarControle, so the reported type always
        /// matches the set the properties read.
        /// </summary>
        public TypeControl typeControl
        {
            get
            {
                if (Joysitck != null)
                    return TypeControl.JOYSTICK;
                else if (KeyBoard != null)
                    return TypeControl.KEYBOARD;

                return TypeControl.NONE;
            }
        }
        public void LateUpdate()
        {

        }

        public void Start()
        {

        }

        public void Update()
        {

            // Input.anyKeyDown is also true on the first frame of a mouse button press, so a click
            // can claim the keyboard too.
            if (Input.anyKeyDown)
            {
                if (KeyBoard == null && Joysitck == null)
                {

                    // This control has no set at this point and so reports NONE, which keeps it
                    // out of the count. A keyboard already held by another managed control is
                    // therefore not claimed a second time.
                    List<IControl> qtdKeyBoards = ControleManage.Instance.Controls.FindAll(c => c.typeControl == TypeControl.KEYBOARD);
                    if (qtdKeyBoards.Count < 1)
                    {
                        RemoveInputs();
                        BindActionKeyBoard();
                    }
                }
            }

            // Keeps the two sets exclusive each frame. Without a device the gamepad set is
            // dropped; with one the keyboard set is dropped.
            if (DeviceId == null)
                Joysitck = null;
            else
                KeyBoard = null;
        }


        /// <summary>
        /// The set is created before the device check. With no device it exists but stays unbound.
        /// </summary>
        private void BindActionJoyStick()
        {
            if (Joysitck == null)
                Joysitck = new ActionsJoyStick();

            if (idDispositivo == null)
                return;

            // The D-pad and the left stick are both bound to the left-stick directions, so either
            // one moves StickLeftMove.
            Joysitck.StickLeftLeft.AddDefaultBinding(InControl.InputControlType.DPadLeft);
            Joysitck.StickLeftRight.AddDefaultBinding(InControl.InputControlType.DPadRight);
            Joysitck.StickLeftUp.AddDefaultBinding(InControl.InputControlType.DPadUp);
            Joysitck.StickLeftDown.AddDefaultBinding(InControl.InputControlType.DPadDown);

            Joysitck.StickLeftLeft.AddDefaultBinding(InControl.InputControlType.LeftStickLeft);
            Joysitck.StickLeftRight.AddDefaultBinding(InControl.InputControlType.LeftStickRight);
            Joysitck.StickLeftUp.AddDefaultBinding(InControl.InputControlType.LeftStickUp);
            Joysitck.StickLeftDown.AddDefaultBinding(InControl.InputControlType.LeftStickDown);

            Joysitck.StickRightLeft.AddDefaultBinding(InControl.InputControlType.RightStickLeft);
            Joysitck.StickRightRight.AddDefaultBinding(InControl.InputControlType.RightStickRight);
            Joysitck.StickRightUp.AddDefaultBinding(InControl.InputControlType.RightStickUp);
            Joysitck.StickRightDown.AddDefaultBinding(InControl.InputControlType.RightStickDown);

            Joysitck.BumperLeft.AddDefaultBinding(InControl.InputControlType.LeftBumper);
            Joysitck.BumperRight.AddDefaultBinding(InControl.InputControlType.RightBumper);

            Joysitck.TriggerLeft.AddDefaultBinding(InControl.InputControlType.LeftTrigger);
            Joysitck.TriggerRight.AddDefaultBinding(InControl.InputControlType.RightTrigger);

            // Face buttons map as A=Action1, B=Action2, X=Action3, Y=Action4. Start maps to
            // Command.
            Joysitck.A.AddDefaultBinding(InControl.InputControlType.Action1);
            Joysitck.X.AddDefaultBinding(InControl.InputControlType.Action3);
            Joysitck.B.AddDefaultBinding(InControl.InputControlType.Action2);
            Joysitck.Y.AddDefaultBinding(InControl.InputControlType.Action4);

            Joysitck.StartPress.AddDefaultBinding(InControl.InputControlType.Command);


            // Restricting Device makes this set read only that gamepad. Without it, InControl
            // would read the active device, so two players could share one pad.
            Joysitck.Device = (InputDevice)DeviceId;
        }

        /// <summary>
        /// Keyboard bindings assign no device. The right-stick directions get no keys, so
        /// StickRightHorizontal and StickRightVertical stay 0 on this set.
        /// </summary>
        private void BindActionKeyBoard()
        {
            if (KeyBoard == null)
                KeyBoard = new ActionsJoyStick();

            KeyBoard.StartPress.AddDefaultBinding(InControl.Key.Escape);

            KeyBoard.StickLeftLeft.AddDefaultBinding(InControl.Key.LeftArrow);
            KeyBoard.StickLeftRight.AddDefaultBinding(InControl.Key.RightArrow);
            KeyBoard.StickLeftUp.AddDefaultBinding(InControl.Key.UpArrow);
            KeyBoard.StickLeftDown.AddDefaultBinding(InControl.Key.DownArrow);

            // The arrows also drive the bumpers and triggers. Pressing LeftArrow, for example,
            // gives a negative StickLeftHorizontal and makes BumperLeft and TriggerLeft true in
            // the same frame.
            KeyBoard.BumperLeft.AddDefaultBinding(InControl.Key.LeftArrow);
            KeyBoard.BumperRight.AddDefaultBinding(InControl.Key.RightArrow);

            KeyBoard.TriggerLeft.AddDefaultBinding(InControl.Key.LeftArrow);
            KeyBoard.TriggerRight.AddDefaultBinding(InControl.Key.RightArrow);

            KeyBoard.A.AddDefaultBinding(InControl.Key.Space);
            KeyBoard.B.AddDefaultBinding(InControl.Key.Backspace);
            // X has two keys, keypad Enter and Return; either one presses it.
            KeyBoard.X.AddDefaultBinding(InControl.Key.PadEnter);
            KeyBoard.X.AddDefaultBinding(InControl.Key.Return);
            KeyBoard.Y.AddDefaultBinding(InControl.Key.Tab);
        }

        /// <summary>
        /// Calls Destroy on each existing set and then clears the references and the device.
        /// Afterwards every property reads 0 or false and typeControl is NONE until something
        /// rebinds.
        /// </summary>
        public void RemoveInputs()
        {
            if (KeyBoard != null)
                KeyBoard.Destroy();
            if (Joysitck != null)
                Joysitck.Destroy();
            KeyBoard = null;
            Joysitck = null;
            idDispositivo = null;
        }
    }
}

namespace Quametra.Controler
{
    /// <summary>
    /// Um controle de jogador (JoystickControl): sticks, botões seguros, apertados neste frame
    /// (Down) e soltos neste frame (Up).
    /// </summary>
    public interface IControl
    {
        TypeControl typeControl { get; }
        /// <summary>
        /// O InputDevice do InControl ligado a este controle, ou null.
        /// </summary>
        object DeviceId { get; set; }
        Player Character { get; set; }

        void Start();
        void Update();
        void LateUpdate();
        void RemoveInputs();

        float StickLeftHorizontal { get; }
        float StickLeftVertical { get; }
        float StickRightHorizontal { get; }
        float StickRightVertical { get; }

        bool A { get; }
        bool B { get; }
        bool X { get; }
        bool Y { get; }
        bool BumperLeft { get; }
        bool BumperRight { get; }
        bool TriggerLeft { get; }
        bool TriggerRight { get; }
        bool StartButton { get; }

        bool ADown { get; }
        bool BDown { get; }
        bool XDown { get; }
        bool YDown { get; }
        bool StartDown { get; }
        bool BumperRightDown { get; }
        bool BumperLeftDown { get; }
        bool TriggerRightDown { get; }
        bool TriggerLeftDown { get; }

        bool AUp { get; }
        bool BUp { get; }
        bool XUp { get; }
        bool YUp { get; }
        bool StartUp { get; }
        bool BumperRightUp { get; }
        bool BumperLeftUp { get; }
        bool TriggerRightUp { get; }
        bool TriggerLeftUp { get; }
    }
}

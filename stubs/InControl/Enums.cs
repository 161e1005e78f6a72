// Stand-in for InControl's InputControlType and Key enums (the library is not rebuilt): only the values the game binds.
namespace InControl
{
    /// <summary>The pad controls an action can be bound to (InControl's names, values irrelevant).</summary>
    public enum InputControlType
    {
        LeftStickUp,
        LeftStickDown,
        LeftStickLeft,
        LeftStickRight,
        RightStickUp,
        RightStickDown,
        RightStickLeft,
        RightStickRight,
        DPadUp,
        DPadDown,
        DPadLeft,
        DPadRight,
        LeftTrigger,
        RightTrigger,
        LeftBumper,
        RightBumper,
        Action1,
        Action2,
        Action3,
        Action4,
        Command
    }

    /// <summary>The keyboard keys an action can be bound to.</summary>
    public enum Key
    {
        Escape,
        LeftArrow,
        RightArrow,
        UpArrow,
        DownArrow,
        Space,
        Backspace,
        PadEnter,
        Return,
        Tab
    }
}

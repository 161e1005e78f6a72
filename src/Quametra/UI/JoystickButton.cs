namespace Quametra.UI
{
    /// <summary>
    /// Botões e direções que os componentes de UI podem ligar a uma ação (MovimentUIController).
    /// </summary>
    public enum JoystickButton
    {
        A,
        B,
        X,
        Y,
        BUMBERLEFT,
        BUMBERRIGHT,
        TRIGGERLEFT,
        TRIGGERRIGHT,
        COMMAND,
        LEFT,
        RIGHT,
        UP,
        DOWN
    }
}

namespace Quametra.Controler
{
    /// <summary>
    /// Os comandos de menu de todos os controles juntos (ControleManage).
    /// </summary>
    public interface IUiController
    {
        bool Confirm { get; }
        bool Cancel { get; }
        bool Right { get; }
        bool Left { get; }
        bool Pause { get; }
    }
}

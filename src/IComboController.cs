/// <summary>
/// Declares a combo contract: record kills flagged by skill use, add score, and reset.
/// </summary>
public interface IComboController  {
    void adicionarKill(int valor, bool porSkill);
    void adicionarScore(int valor);
    void reset();
}

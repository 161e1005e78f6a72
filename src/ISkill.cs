/// <summary>
/// Declares a skill contract with one method that takes a float damage value.
/// </summary>
public interface ISkill {

    void CausarDano(float valor);
}

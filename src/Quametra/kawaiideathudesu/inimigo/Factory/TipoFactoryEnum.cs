namespace Quametra.kawaiideathudesu.inimigo.Factory
{
    /// <summary>
    /// As fabricas que a FactoryProduce entrega em recuperarFabrica.
    /// </summary>
    public enum TipoFactoryEnum
    {
        inimigos,
        fantasmas,
        efeitos
    }
}

namespace Quametra.kawaiideathudesu.idol
{
    /// <summary>
    /// As idols do jogo.
    /// </summary>
    public enum TipoIdol
    {
        idolMorte,      // Death-chan
        idolZumbi,      // Emmy
        idolVampira,    // Elysa
        IdolSuccubus,   // Suu
        IdolDragao,     // Mary
        IdolFantasma,   // Abigail
        IdolGummy       // Gummy (habilidade BiteSlime); nenhum codigo a cita pelo nome
    }

    /// <summary>
    /// As roupas de uma idol: DEFAULT é a que vem com ela; as outras são vendidas na loja.
    /// </summary>
    public enum TipoSkin
    {
        DEFAULT,
        SKIN1,
        SKIN2
    }
}

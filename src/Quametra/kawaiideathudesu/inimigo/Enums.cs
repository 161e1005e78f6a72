namespace Quametra.kawaiideathudesu.inimigo
{
    /// <summary>
    /// Como o fã morre: cada tipo tem a sua animação (death2, death1, evaporando).
    /// </summary>
    public enum TipoMorteEnum
    {
        cortadoLateral,
        cortadoMeio,
        evaporar
    }

    /// <summary>
    /// Tipo do fã; escolhe os sons de spawn e de dano.
    /// </summary>
    public enum TipoFa
    {
        MENINA,
        MAGRO,
        GORDO
    }

    /// <summary>
    /// Dificuldade do show, na ordem em que a partida avança: Easy, Medium, Hard.
    /// </summary>
    public enum DificuldadeShow
    {
        Easy,
        Medium,
        Hard
    }

    public enum TipoModoShow
    {
        TIMEATTACK,
        FAN_ATTACK,
        INFINITE
    }

    /// <summary>
    /// As fases do jogo. O valor é o indice da fase nos levels do save: FASE1 = 0 (numero da
    /// fase - 1).
    /// </summary>
    public enum Fase
    {
        FASE1 = 0,
        FASE2 = 1,
        FASE3 = 2,
        FASE4 = 3,
        FASE5 = 4,
        FASE6 = 5,
        FASE7 = 6,
        FASE8 = 7,
        FASE9 = 8
    }
}

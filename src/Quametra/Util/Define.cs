namespace Quametra.Util
{
    public static class Define
    {
        /// <summary>
        /// Valores da lingua do save (kawaiiSaveFile.lingua). Japonês e chinês (2 e 3) mostram
        /// imagens no lugar de alguns textos.
        /// </summary>
        public static class Lingua
        {
            public const int JAPANESE = 2;
            public const int CHINESE_MANDARIN = 3;
        }
    }
}

namespace Quametra
{
    public static class PoderMagico
    {
        /// <summary>
        /// Valor do MaximoPoderMagico de uma idol que ainda não o definiu.
        /// </summary>
        public const float Null = 0f;
    }
}

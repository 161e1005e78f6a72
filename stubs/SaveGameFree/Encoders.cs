// Stand-in for Bayat's Save Game Free encoders (BayatGames.SaveGameFree.Encoders): AES with a key derived from the password.
using System;
using System.Security.Cryptography;
using System.Text;

namespace BayatGames.SaveGameFree.Encoders
{
    public interface ISaveGameEncoder
    {
        string Encode(string input, string password);
        string Decode(string input, string password);
    }

    /// <summary>
    /// Output: Base64 of salt (16 bytes) + IV (16 bytes) + AES-CBC ciphertext of the UTF-8 input.
    /// </summary>
    public class SaveGameSimpleEncoder : ISaveGameEncoder
    {
        public string Encode(string input, string password)
        {
            byte[] sal = RandomNumberGenerator.GetBytes(16);
            byte[] iv = RandomNumberGenerator.GetBytes(16);
            using Aes aes = Aes.Create();
            aes.Key = Chave(password, sal);
            byte[] cifrado = aes.EncryptCbc(Encoding.UTF8.GetBytes(input), iv);
            byte[] saida = new byte[32 + cifrado.Length];
            sal.CopyTo(saida, 0);
            iv.CopyTo(saida, 16);
            cifrado.CopyTo(saida, 32);
            return Convert.ToBase64String(saida);
        }

        public string Decode(string input, string password)
        {
            byte[] dados = Convert.FromBase64String(input);
            using Aes aes = Aes.Create();
            aes.Key = Chave(password, dados.AsSpan(0, 16).ToArray());
            return Encoding.UTF8.GetString(aes.DecryptCbc(dados.AsSpan(32), dados.AsSpan(16, 16)));
        }

        static byte[] Chave(string password, byte[] sal)
        {
            return Rfc2898DeriveBytes.Pbkdf2(password, sal, 10000, HashAlgorithmName.SHA256, 32);
        }
    }
}

// Stand-in for Bayat's Save Game Free (BayatGames.SaveGameFree.SaveGame, the library is not served by any registry):
// really writes and reads the object under Application.persistentDataPath (or dataPath) with the chosen serializer.
using System;
using System.IO;
using System.Text;
using BayatGames.SaveGameFree.Encoders;
using BayatGames.SaveGameFree.Serializers;
using UnityEngine;

namespace BayatGames.SaveGameFree
{
    public enum SaveGamePath
    {
        PersistentDataPath,
        DataPath
    }

    public static class SaveGame
    {
        public static string EncodePassword { get; } = "h@e#ll$o%^";
        public static ISaveGameSerializer Serializer { get; } = new SaveGameJsonSerializer();
        public static ISaveGameEncoder Encoder { get; } = new SaveGameSimpleEncoder();
        public static Encoding DefaultEncoding { get; } = Encoding.UTF8;

        public static void Save<T>(string identifier, T obj)
        {
            Save(identifier, obj, false, EncodePassword, Serializer, Encoder, DefaultEncoding, SaveGamePath.PersistentDataPath);
        }

        public static void Save<T>(string identifier, T obj, bool encode, string password, ISaveGameSerializer serializer,
            ISaveGameEncoder encoder, Encoding encoding, SaveGamePath savePath)
        {
            string caminho = Caminho(identifier, savePath);
            Directory.CreateDirectory(Path.GetDirectoryName(caminho));
            MemoryStream dados = new MemoryStream();
            serializer.Serialize(obj, dados, encoding);
            if (encode)
            {
                // Base64 antes de cifrar, para que a forma binária passe pelo encoder sem perda.
                File.WriteAllText(caminho, encoder.Encode(Convert.ToBase64String(dados.ToArray()), password), encoding);
            }
            else
            {
                File.WriteAllBytes(caminho, dados.ToArray());
            }
        }

        /// <summary>
        /// Returns defaultValue when the file does not exist; an unreadable file throws.
        /// </summary>
        public static T Load<T>(string identifier, T defaultValue, bool encode, string password, ISaveGameSerializer serializer,
            ISaveGameEncoder encoder, Encoding encoding, SaveGamePath savePath)
        {
            string caminho = Caminho(identifier, savePath);
            if (!File.Exists(caminho))
            {
                return defaultValue;
            }
            byte[] dados = encode
                ? Convert.FromBase64String(encoder.Decode(File.ReadAllText(caminho, encoding), password))
                : File.ReadAllBytes(caminho);
            return serializer.Deserialize<T>(new MemoryStream(dados), encoding);
        }

        static string Caminho(string identifier, SaveGamePath savePath)
        {
            if (Path.IsPathRooted(identifier))
            {
                return identifier;
            }
            string pasta = savePath == SaveGamePath.DataPath ? Application.dataPath : Application.persistentDataPath;
            return string.Format("{0}/{1}", pasta, identifier);
        }
    }
}

// Stand-in for Bayat's Save Game Free serializers (BayatGames.SaveGameFree.Serializers): JSON with System.Text.Json,
// XML as the JSON-to-XML mapping of that same JSON, binary as a length-prefixed BinaryWriter record of it (BinaryFormatter is gone).
// All three keep Unity's field rules: public fields and [SerializeField] private fields, no properties.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using System.Xml;
using UnityEngine;

namespace BayatGames.SaveGameFree.Serializers
{
    public interface ISaveGameSerializer
    {
        void Serialize<T>(T obj, Stream stream, Encoding encoding);
        T Deserialize<T>(Stream stream, Encoding encoding);
    }

    public class SaveGameJsonSerializer : ISaveGameSerializer
    {
        static readonly JsonSerializerOptions opcoes = new JsonSerializerOptions
        {
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { CamposUnity } }
        };

        public void Serialize<T>(T obj, Stream stream, Encoding encoding)
        {
            byte[] json = Encoding.Convert(Encoding.UTF8, encoding, JsonSerializer.SerializeToUtf8Bytes(obj, opcoes));
            stream.Write(json, 0, json.Length);
        }

        public T Deserialize<T>(Stream stream, Encoding encoding)
        {
            MemoryStream dados = new MemoryStream();
            stream.CopyTo(dados);
            return JsonSerializer.Deserialize<T>(Encoding.Convert(encoding, Encoding.UTF8, dados.ToArray()), opcoes);
        }

        /// <summary>
        /// Object contracts keep only the fields Unity would serialize.
        /// </summary>
        static void CamposUnity(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object)
            {
                return;
            }
            info.Properties.Clear();
            foreach (FieldInfo campo in info.Type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                bool serializado = campo.IsPublic ? !campo.IsDefined(typeof(NonSerializedAttribute)) : campo.IsDefined(typeof(SerializeField), true);
                if (!serializado || campo.IsInitOnly)
                {
                    continue;
                }
                JsonPropertyInfo propriedade = info.CreateJsonPropertyInfo(campo.FieldType, campo.Name);
                propriedade.Get = campo.GetValue;
                propriedade.Set = campo.SetValue;
                info.Properties.Add(propriedade);
            }
        }
    }

    /// <summary>
    /// Bayat's XML serializer uses XmlSerializer, which writes public fields and properties under
    /// the type's own element names; this one writes the JsonReaderWriterFactory form, a root
    /// element with type attributes, so its files cannot be read by the library's serializer or the
    /// reverse.
    /// </summary>
    public class SaveGameXmlSerializer : ISaveGameSerializer
    {
        readonly SaveGameJsonSerializer json = new SaveGameJsonSerializer();

        public void Serialize<T>(T obj, Stream stream, Encoding encoding)
        {
            MemoryStream texto = new MemoryStream();
            json.Serialize(obj, texto, Encoding.UTF8);
            using XmlDictionaryReader leitor = JsonReaderWriterFactory.CreateJsonReader(texto.ToArray(), XmlDictionaryReaderQuotas.Max);
            using XmlWriter escritor = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = encoding, Indent = true, CloseOutput = false });
            escritor.WriteNode(leitor, true);
        }

        public T Deserialize<T>(Stream stream, Encoding encoding)
        {
            MemoryStream texto = new MemoryStream();
            using (XmlReader leitor = XmlReader.Create(new StreamReader(stream, encoding), new XmlReaderSettings { IgnoreWhitespace = true }))
            using (XmlDictionaryWriter escritor = JsonReaderWriterFactory.CreateJsonWriter(texto, Encoding.UTF8, false))
            {
                leitor.MoveToContent();
                escritor.WriteNode(leitor, true);
            }
            return json.Deserialize<T>(new MemoryStream(texto.ToArray()), Encoding.UTF8);
        }
    }

    /// <summary>
    /// Bayat's binary serializer writes a BinaryFormatter graph; here a 12-byte JSON text is stored
    /// as 16 bytes, a four-byte little-endian count and then the text, so the library cannot read
    /// these files and this cannot read the library's.
    /// </summary>
    public class SaveGameBinarySerializer : ISaveGameSerializer
    {
        readonly SaveGameJsonSerializer json = new SaveGameJsonSerializer();

        public void Serialize<T>(T obj, Stream stream, Encoding encoding)
        {
            MemoryStream texto = new MemoryStream();
            json.Serialize(obj, texto, encoding);
            using BinaryWriter escritor = new BinaryWriter(stream, encoding, true);
            escritor.Write((int)texto.Length);
            escritor.Write(texto.ToArray());
        }

        public T Deserialize<T>(Stream stream, Encoding encoding)
        {
            using BinaryReader leitor = new BinaryReader(stream, encoding, true);
            return json.Deserialize<T>(new MemoryStream(leitor.ReadBytes(leitor.ReadInt32())), encoding);
        }
    }
}

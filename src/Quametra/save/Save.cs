/*
 * Defines serializable shapes for achievement values and store purchase receipts, plus an abstract
 * auto-save component. In Awake the component fills blank settings from SaveGame's defaults when
 * resetBlanks is on, then installs a serializer according to format. Unity lifecycle messages then
 * call Save or Load whenever the matching flag is set. Save and Load are empty here, so a subclass
 * must override them for anything to be stored. With the default flags, data loads on Start and
 * saves on disable and on quit.
 */
using System.Xml.Serialization;
using System;
using UnityEngine;
using BayatGames.SaveGameFree;
using BayatGames.SaveGameFree.Serializers;
using BayatGames.SaveGameFree.Encoders;
using System.Text;

namespace Quametra.save
{
    /// <summary>
    /// Classe de armazenagem de conquistas
    /// </summary>
    [System.Serializable]
    public class Achiviment
    {
        /// <summary>
        /// With the JSON and XML formats, field names are the keys in the stored data, so renaming
        /// one loses values that were already saved.
        /// </summary>
        public float souApenasUmFa;
        public int skinComprada;
        public int teaTime;
        public int slowDownWeebs;
        public int MyPuppies;
    }

    ///<summary>
    ///<para>Essa Classe serve para armazenar o formato de produto da google play store para ser convertido em dados json</para>
    ///</summary>
    [System.Serializable]
    public class GoogleProduto
    {
        /// <summary>
        /// Every field is a string, including purchaseState; the field names serve as the JSON
        /// keys.
        /// </summary>
        public string packageName;
        public string productID;
        public string purchaseDate;
        public string purchaseState;
        public string transactionID;
        public string purchaseToken;
    }

    ///<summary>
    ///<para>Essa Classe serve para armazenar o formato de produto da Apple Store para ser convertido em dados json</para>
    ///</summary>
    [System.Serializable]
    public class AppleProduto
    {
        /// <summary>
        /// quantity is the only numeric field; all dates, including cancellation and expiration,
        /// are kept as strings.
        /// </summary>
        public string productId;
        public string originalPurchaseDate;
        public string originalTransactionIdentifier;
        public string purchaseDate;
        public string transactionID;
        public int quantity;
        public string cancellationDate;
        public string subscriptionExpirationDate;
    }

    
    
    /// <summary>
    /// <b>Classe que salva os dados da Fase automaticamente no local no jogo</b>
    /// </summary>
    public abstract class QuametraAutoSave : MonoBehaviour
    {

		/// <summary>
		/// Only decides which SaveGameFree serializer Awake installs.
		/// </summary>
		public enum SaveFormat{
			XML,
			JSON,
			Binary
		}
        [Tooltip("Encode the data?")]
        public bool encode = false;

        /// <summary>
        /// Awake replaces this for each of the three formats, so a value set here or filled in by
        /// resetBlanks does not survive.
        /// </summary>
        [Tooltip("If you leave it blank this will reset to it's default value.")]
        public ISaveGameSerializer serializer;

        [Tooltip("If you leave it blank this will reset to it's default value.")]
        public ISaveGameEncoder encoder;

        [Tooltip("If you leave it blank this will reset to it's default value.")]
        public Encoding encoding;

        [Tooltip("Where to save? (PersistentDataPath highly recommended).")]
        public SaveGamePath savePath = SaveGamePath.PersistentDataPath;

        [Header("Save Events")]
        [Space]
        [Tooltip("Save on Awake()")]
        public bool saveOnAwake = false;
        [Tooltip("Save on Start()")]
        public bool saveOnStart = false;
        [Tooltip("Save on OnEnable()")]
        public bool saveOnEnable = false;
        [Tooltip("Save on OnDisable()")]
        public bool saveOnDisable = true;
        [Tooltip("Save on OnApplicationQuit()")]
        public bool saveOnApplicationQuit = true;
        [Tooltip("Save on OnApplicationPause()")]
        public bool saveOnApplicationPause = false;

        [Header("Load Events")]
        [Space]
        [Tooltip("Load on Awake()")]
        public bool loadOnAwake = false;
        [Tooltip("Load on Start()")]
        public bool loadOnStart = true;
        [Tooltip("Load on OnEnable()")]
        public bool loadOnEnable = false;

        [Header("Configuração")]
        [Space]
        [Tooltip("You must specify a value for this to be able to save it.")]
        public string Identifier = "enter the position identifier";
        [Tooltip("Você deve especificar a versão desse Save")]
        [Range(1, 100)]
        public int VersionSave = 1;
        [Tooltip("If you leave it blank this will reset to it's default value.")]
        public string encodePassword = string.Empty;
        [Tooltip("Which serialization format?")]
        public SaveFormat format = SaveFormat.JSON;
        [Tooltip("Reset the empty fields to their default value.")]
        public bool resetBlanks = true;

        public virtual void Awake()
        {


            // Only encodePassword, serializer, encoder and encoding are filled in here; an empty
            // password counts as blank, not just a null one.
            if (resetBlanks)
            {
                if (string.IsNullOrEmpty(encodePassword))
                {
                    encodePassword = SaveGame.EncodePassword;
                }
                if (serializer == null)
                {
                    serializer = SaveGame.Serializer;
                }
                if (encoder == null)
                {
                    encoder = SaveGame.Encoder;
                }

                if (encoding == null)
                {
                    encoding = SaveGame.DefaultEncoding;
                }
            }
            // Runs whether or not resetBlanks is set.
            switch (format)
            {
                case SaveFormat.Binary:
                    serializer = new SaveGameBinarySerializer();
                    break;
                case SaveFormat.JSON:
                    serializer = new SaveGameJsonSerializer();
                    break;
                case SaveFormat.XML:
                    serializer = new SaveGameXmlSerializer();
                    break;
            }

            // Load runs before Save here, in Start and in OnEnable, so with both flags on, freshly
            // loaded data is written straight back.
            if (loadOnAwake)
            {
                Load();
            }
            if (saveOnAwake)
            {
                Save();
            }
			
        }

        /// <summary>
        /// Protected virtual, while Awake is public; overrides should call the base method to keep
        /// the load and save flags working.
        /// </summary>
        protected virtual void Start()
        {
			
           if(loadOnStart){
				Load();
			}

			if(saveOnStart){
				Save();
			}
        }

        protected virtual void OnEnable()
        {
            if (loadOnEnable)
            {
                Load();
            }
            if (saveOnEnable)
            {
                Save();
            }
        }

        protected virtual void OnDisable()
        {
            // Unity also sends OnDisable when an object is destroyed or its scene unloads, so this
            // save covers those cases too.
            if (saveOnDisable)
            {
                Save();
            }
        }

        protected virtual void OnApplicationQuit()
        {
            if (saveOnApplicationQuit)
            {
                Save();
            }
        }

        protected virtual void OnApplicationPause()
        {
            if (saveOnApplicationPause)
            {
                Save();
            }
        }

        /// <summary>
        /// Para poder conseguir salvar manualmente, você precisa instanciar a Classe <b>[NOME CLASSE SAVE].Instance.Save()
        /// </summary>
        public virtual void Save()
        {

        }

        /// <summary>
        /// Para poder conseguir carregar os valores manualmente, você precisa instanciar a Classe <b>[NOME CLASSE SAVE].Instance.Load()
        /// </summary>
        /// <returns></returns>
        public virtual void Load()
        {

        }

       


    }

    




}

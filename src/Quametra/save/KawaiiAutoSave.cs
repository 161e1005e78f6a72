using System;
using BayatGames.SaveGameFree;
using Quametra.kawaiideathudesu.idol;
using Quametra.kawaiideathudesu.save;
using Quametra.save;
using UnityEngine;
using SkinIdol = Quametra.save.SkinIdol;

/// <summary>
/// Save automático do jogo: guarda e carrega o ArquivoSave pelo SaveGame com as configurações
/// herdadas (Identifier, savePath, formato, encode). Fica um só entre as cenas.
/// </summary>
public class KawaiiAutoSave : QuametraAutoSave
{
    public static KawaiiAutoSave Instance;

    /// <summary>
    /// Null até o primeiro Load.
    /// </summary>
    public ArquivoSave kawaiiSaveFile;

    /// <summary>
    /// Chamado depois de cada save.
    /// </summary>
    public static event EventSaveDelegate SaveEvent;
    /// <summary>
    /// Chamado depois que salvarNovaIdol salvou a idol comprada.
    /// </summary>
    public static event EventSaveIdolDelegate BuyIdolEvent;

    public override void Awake()
    {
        // Uma cópia a mais se destrói; a primeira é mantida entre as cenas.
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);

        base.Awake();
    }

    public override void Save()
    {
        // Uma cópia descartada ou um save ainda não carregado não escreve nada.
        if (Instance != this || kawaiiSaveFile == null)
        {
            return;
        }
        SaveGame.Save(Identifier, kawaiiSaveFile, encode, encodePassword, serializer, encoder, encoding, savePath);

        if (SaveEvent != null)
        {
            SaveEvent();
        }
    }

    /// <summary>
    /// Um arquivo que não existe ou não pode ser lido começa um save novo.
    /// </summary>
    public override void Load()
    {
        if (Instance != this)
        {
            return;
        }
        try
        {
            kawaiiSaveFile = SaveGame.Load<ArquivoSave>(Identifier, null, encode, encodePassword, serializer, encoder, encoding, savePath);
        }
        catch (Exception e)
        {
            Debug.LogWarning("Save não pode ser lido, começando um save novo: " + e.Message);
            kawaiiSaveFile = null;
        }

        if (kawaiiSaveFile == null)
        {
            kawaiiSaveFile = new ArquivoSave();
        }
    }

    /// <summary>
    /// Registra a idol comprada no nivel 1 com sua primeira skin, salva e avisa BuyIdolEvent.
    /// O preço da idol já foi gasto por quem chama (PersonagemController._comprarItem);
    /// preco e moeda são os da skin.
    /// </summary>
    public void salvarNovaIdol(string nomeTipo, TipoIdol tipo, TipoSkin skin, string nomeSkin, int preco, TipoMonetario moeda)
    {
        kawaiiSaveFile.AdicionarIdol(nomeTipo, tipo, new SkinIdol(nomeSkin, skin, true, preco, moeda));
        Save();

        if (BuyIdolEvent != null)
        {
            BuyIdolEvent();
        }
    }
}

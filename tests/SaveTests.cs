// The save (issue 4): it survives a restart, a bad file starts a new one, AddTest._AdquirirFase, SaveCustomizado.
using System.IO;
using BayatGames.SaveGameFree;
using Quametra.kawaiideathudesu.save;
using UnityEngine;
using Xunit;

/// <summary>
/// Several tests reopen a save folder, or write into one, to check what survives between runs.
/// </summary>
public class SaveTests
{

    [Fact]
    public void SoulsSobrevivemAoReinicio()
    {
        Jogo jogo = MenuTests.Menu(desenvolvimento: true);
        Assert.Contains("[texto] Souls: 0", jogo.Tela());
        jogo.Fazer("click AddSouls");
        // Quit ends the run, and the next Jogo reuses the same persistentDataPath, so the 5000
        // souls from AddSouls must have been written to disk.
        Engine.Quit();

        jogo = MenuTests.Menu(pastaSave: Application.persistentDataPath);
        Assert.Contains("[texto] Souls: 5000", jogo.Tela());
    }

    [Fact]
    public void ArquivoIlegivelComecaUmSaveNovo()
    {
        string pasta = Path.Combine(Path.GetTempPath(), "jogo-testes", System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(pasta);
        // The save file holds text that cannot be parsed. Loading must fall back to a new save
        // with no souls, Emmy at level 1 and exactly one level.
        File.WriteAllText(Path.Combine(pasta, "jogo.save"), "{ isto não é um save");

        Jogo jogo = MenuTests.Menu(pastaSave: pasta);
        Assert.Contains("[texto] Souls: 0", jogo.Tela());
        Assert.Contains("[texto] Nivel-Emmy: 1", jogo.Tela());
        Assert.Single(KawaiiAutoSave.Instance.kawaiiSaveFile.levels);
    }

    [Fact]
    public void AdquirirFaseVenceAUltimaEAbreAProximaSoNoDesenvolvimento()
    {
        // Outside the development build the button is not active, so Comandos writes its "no
        // active button" message to Saida instead of clicking.
        Jogo jogo = MenuTests.Menu().Fazer("click AdquirirFase");
        Assert.Contains("nenhum botão ativo 'AdquirirFase'", jogo.Saida.ToString());

        // In development it marks stage 1 completed with 6 wins and appends stage 2, unlocked and
        // numbered 2.
        jogo = MenuTests.Menu(desenvolvimento: true).Fazer("click AdquirirFase");
        ArquivoSave save = KawaiiAutoSave.Instance.kawaiiSaveFile;
        Assert.Equal(2, save.levels.Count);
        Assert.True(save.levels[0].completed);
        Assert.Equal(6, save.levels[0].vezesVencidas);
        Assert.True(save.levels[1].unlocked && save.levels[1].faseLevel == 2);
        Assert.Contains("[botão] Jogar-Fase2", jogo.Tela());
    }

    [Fact]
    public void SaveCustomizadoGravaOIdolSaveELeIgual()
    {
        MenuTests.Menu();
        // One engine step lets the component write its save. The load below reads the key
        // "kawaiii" with SaveGame's own settings from the persistent data folder.
        new GameObject("SaveCustomizado").AddComponent<SaveCustomizado>();
        Engine.Step();

        SaveCustomizado.IdolSave lido = SaveGame.Load<SaveCustomizado.IdolSave>("kawaiii", null, false, SaveGame.EncodePassword,
            SaveGame.Serializer, SaveGame.Encoder, SaveGame.DefaultEncoding, SaveGamePath.PersistentDataPath);
        // The two saves are compared by their serialized text, so every field of the stored save
        // must equal a newly built IdolSave; its first level has three difficulties.
        Assert.Equal(Json(new SaveCustomizado.IdolSave()), Json(lido));
        Assert.Equal(3, lido.levels[0].dificuldades.Count);
    }

    /// <summary>
    /// Serializes with SaveGame's serializer into UTF-8 text, so two IdolSave objects can be
    /// compared by content instead of by reference.
    /// </summary>
    private static string Json(SaveCustomizado.IdolSave save)
    {
        MemoryStream dados = new MemoryStream();
        SaveGame.Serializer.Serialize(save, dados, System.Text.Encoding.UTF8);
        return System.Text.Encoding.UTF8.GetString(dados.ToArray());
    }

    [Fact]
    public void FaseGuardaAsMelhoresCaveirasEOMelhorScoreInfinito()
    {
        // No scene is needed here. Each call keeps the larger value: 2 skulls then 1 leaves 2, and
        // a score of 40 then 10 leaves 40.
        Quametra.save.Level fase1 = new ArquivoSave().levels[0];
        fase1.aumentouEstrelas(2);
        fase1.aumentouEstrelas(1);
        fase1.aumentarScoreInfinity(40);
        fase1.aumentarScoreInfinity(10);
        Assert.Equal(2, fase1.estrelasShowMode);
        Assert.Equal(40, fase1.scoreInfinity);
    }
}

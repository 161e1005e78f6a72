using System;
using System.IO;
using EasyMobile;
using UnityEngine;

/// <summary>
/// Guarda e recupera o arquivo de save na nuvem do Game Service (saved games do Easy Mobile).
/// Cada flag fica verdadeira enquanto a sua operação não termina; quem chama espera com WaitWhile.
/// </summary>
public class GameServiceSave
{
    /// <summary>
    /// Último arquivo aberto na nuvem, passado de volta em ReadSavedGame e WriteSavedGame.
    /// </summary>
    public static SavedGame mySavedGame;

    public bool executandoOperacaoAbrirArquivo;
    public bool executandoOperacaoLendoArquivo;
    public bool executandoOperacaoEscrevendoArquivo;

    /// <summary>
    /// Abre (ou cria, se não existir) o arquivo da nuvem com este nome e o guarda em mySavedGame.
    /// </summary>
    public void OpenSavedGame(string identifier)
    {
        executandoOperacaoAbrirArquivo = true;

        GameServices.SavedGames.OpenWithAutomaticConflictResolution(identifier, (savedGame, error) =>
        {
            if (string.IsNullOrEmpty(error))
            {
                mySavedGame = savedGame;
                Debug.Log("Arquivo da nuvem aberto: " + savedGame.Name);
            }
            else
            {
                mySavedGame = null;
                Debug.LogError("Erro ao abrir o arquivo da nuvem " + identifier + ": " + error);
            }

            executandoOperacaoAbrirArquivo = false;
        });
    }

    /// <summary>
    /// Lê o arquivo da nuvem e grava o seu conteúdo no arquivo local filePath; um arquivo da nuvem vazio mantém o
    /// arquivo local.
    /// </summary>
    public void ReadSavedGame(SavedGame savedGame, string filePath)
    {
        executandoOperacaoLendoArquivo = true;

        if (savedGame == null || string.IsNullOrEmpty(filePath))
        {
            Debug.LogWarning("Nenhum arquivo da nuvem aberto ou caminho local vazio, nada foi lido");
            executandoOperacaoLendoArquivo = false;
            return;
        }

        GameServices.SavedGames.ReadSavedGameData(savedGame, (game, data, error) =>
        {
            if (!string.IsNullOrEmpty(error))
            {
                Debug.LogError("Erro ao ler o arquivo da nuvem " + savedGame.Name + ": " + error);
            }
            else if (data == null || data.Length == 0)
            {
                Debug.Log("Arquivo da nuvem vazio, mantendo o arquivo local");
            }
            else
            {
                File.WriteAllBytes(filePath, data);
                Debug.Log("Arquivo recuperado da nuvem em " + filePath);
            }

            executandoOperacaoLendoArquivo = false;
        });
    }

    /// <summary>
    /// Grava no arquivo da nuvem o conteúdo do arquivo local filePath.
    /// </summary>
    public void WriteSavedGame(SavedGame savedGame, string filePath)
    {
        executandoOperacaoEscrevendoArquivo = true;

        if (savedGame == null || string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
        {
            Debug.LogWarning("Nenhum arquivo da nuvem aberto ou arquivo local inexistente, nada foi gravado");
            executandoOperacaoEscrevendoArquivo = false;
            return;
        }

        byte[] dados = File.ReadAllBytes(filePath);

        GameServices.SavedGames.WriteSavedGameData(savedGame, dados, (game, error) =>
        {
            if (string.IsNullOrEmpty(error))
            {
                mySavedGame = game;
                Debug.Log("Arquivo gravado na nuvem: " + game.Name);
            }
            else
            {
                Debug.LogError("Erro ao gravar o arquivo na nuvem " + savedGame.Name + ": " + error);
            }

            executandoOperacaoEscrevendoArquivo = false;
        });
    }
}

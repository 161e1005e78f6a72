using System;
using System.Collections.Generic;

/// <summary>
/// Mensagens globais por nome ("comecar", "pausar", "acabar"...) entre scripts que não se
/// conhecem, sobre os delegates Callback de Delegates.cs. Ninguém remove ouvintes: o ouvinte cujo
/// objeto já foi destruído (por exemplo na troca de scene) não é mais chamado e sai da lista.
/// </summary>
static public class Messenger
{
    private static readonly Dictionary<string, List<Delegate>> ouvintes = new Dictionary<string, List<Delegate>>();

    static public void AddListener(string eventType, Callback handler)
    {
        adicionar(eventType, handler);
    }

    static public void AddListener<T>(string eventType, Callback<T> handler)
    {
        adicionar(eventType, handler);
    }

    static public void Broadcast(string eventType)
    {
        foreach (Delegate ouvinte in ouvintesVivos(eventType))
        {
            ((Callback)ouvinte)();
        }
    }

    /// <summary>
    /// O tipo do argumento tem que ser o mesmo com que os ouvintes se inscreveram.
    /// </summary>
    static public void Broadcast<T>(string eventType, T arg1)
    {
        foreach (Delegate ouvinte in ouvintesVivos(eventType))
        {
            ((Callback<T>)ouvinte)(arg1);
        }
    }

    private static void adicionar(string eventType, Delegate handler)
    {
        List<Delegate> lista;
        if (!ouvintes.TryGetValue(eventType, out lista))
        {
            lista = new List<Delegate>();
            ouvintes.Add(eventType, lista);
        }
        lista.Add(handler);
    }

    /// <summary>
    /// Tira da lista os ouvintes de objetos destruídos e devolve uma cópia, para que quem se
    /// inscreve durante a mensagem só ouça a próxima.
    /// </summary>
    private static List<Delegate> ouvintesVivos(string eventType)
    {
        List<Delegate> lista;
        if (!ouvintes.TryGetValue(eventType, out lista))
        {
            return new List<Delegate>();
        }
        lista.RemoveAll(ouvinte => ouvinte.Target is UnityEngine.Object objeto && objeto == null);
        return new List<Delegate>(lista);
    }
}

/*
 * Test actions on the auto-save file. _adicionarSouls adds 5000 souls, but only in debug builds.
 * _AdquirirFase appends the next level and saves.
 */
using Quametra.save;
using UnityEngine;

public class AddTest : MonoBehaviour
{
    public void _adicionarSouls()
    {
        if (Debug.isDebugBuild)
        {
           KawaiiAutoSave.Instance.kawaiiSaveFile.InserirGanhosSouls(5000);
        }

    }
    public void _enableDisableAds() {
        if (Debug.isDebugBuild)
        {
        }
    }
    public void _enableAchievements()
    {
        if (Debug.isDebugBuild)
        {
        }
    }
    public void _RealizarCompraRemoverAds()
    {
        if (Debug.isDebugBuild)
        {
        }
    }
    public void _RegistrarRank()
    {
        if (Debug.isDebugBuild)
        {
        }
    }

    public void _OpenUISavedGame()
    {
    }

    public void _AdquirirFase()
    {


        // The new level's number is one past the current count, so with 3 levels it gets 4. The
        // list must hold at least one level, because the next lines index Count - 1.
        Level lvl = new Level(KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count+1,true,false,0);
        KawaiiAutoSave.Instance.kawaiiSaveFile.levels[KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count-1].completed = true;
        KawaiiAutoSave.Instance.kawaiiSaveFile.levels[KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count-1].unlocked =true;

        KawaiiAutoSave.Instance.kawaiiSaveFile.levels[KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count - 1].vezesVencidas =6;
        KawaiiAutoSave.Instance.kawaiiSaveFile.levels[KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count - 1].vezesJogadas = 6;
        // The add and save happen only when no level already has that faseLevel. Repeat calls
        // still mark the last level won, but they add no duplicate.
        if (KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Find(level => level.faseLevel == lvl.faseLevel) == null)
        {
            KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Add(lvl);
            KawaiiAutoSave.Instance.kawaiiSaveFile.levels[KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count - 1].unlocked = true;

            KawaiiAutoSave.Instance.Save();
        }
       



    }
}

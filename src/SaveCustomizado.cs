/*
 * Each time this component starts, it writes a fresh IdolSave under the key "kawaiii" with
 * SaveGame.Save, replacing whatever was stored under that key. A new IdolSave holds idol type 0
 * mapped to a Level for stage 1, whose difficulties 1, 2 and 3 start with only the first unlocked
 * and none completed.
 */
using System;
using System.Collections.Generic;
using BayatGames.SaveGameFree;
using BayatGames.SaveGameFree.Serializers;
using UnityEngine;

public class SaveCustomizado : MonoBehaviour
{
    private void Start()
    {
        SaveGame.Save("kawaiii", new IdolSave());


    }

    // Update is called once per frame
    void Update()
    {
        
    }

    [Serializable]
    public struct Dificuldade
    {

        public int tipo;
        public bool unlocked;
        public bool completed;

        public Dificuldade(int tipo, bool unlocked, bool completed)
        {
            this.tipo = tipo;
            this.unlocked = unlocked;
            this.completed = completed;
        }
        

    }


    [Serializable]
    public class IdolSave
    {

        public List<int> idolTipo;
        public Dictionary<int, Level> levels;

        public IdolSave()
        {
            this.idolTipo = new List<int>
            {
                0
            };
            
            this.levels =  new Dictionary<int, Level>();
            // The dictionary key is idolTipo[0], so the list and the dictionary start in step.
            // Level here is the nested class, not Quametra.save.Level.
            this.levels.Add(idolTipo[0],new Level());
        }
    }

    [Serializable]
    public class Level
    {
        public int faseLevel;
        public List<Dificuldade> dificuldades;
        public Level()
        {
            faseLevel = 1;
            dificuldades = new List<Dificuldade>
            {
                new Dificuldade(1,true,false),
                new Dificuldade(2,false,false),
                new Dificuldade(3,false,false)
            };
        }



    }
}

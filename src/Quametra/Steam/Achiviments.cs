/*
 * Turns saved game progress into Steam achievement unlocks by comparing counters against
 * thresholds that can be tuned in the Inspector. The public Report methods are the entry points
 * that SteamAchievements calls when game events fire. Each one fans out to small checks that read
 * the shared save data through KawaiiAutoSave.Instance and, when a threshold is met, call back
 * into the SteamAchievements reference stored by Init. Init must therefore run before any report.
 * A few checks also advance counters in the save file, one step per call, and unlock only after
 * the counter reaches its threshold.
 */
using UnityEngine;
using Quametra.save;
using Quametra.kawaiideathudesu.idol;
using Quametra.kawaiideathudesu.inimigo;
using Quametra.kawaiideathudesu.loja;

namespace Quametra.Steam
{
    /// <summary>
    /// Serializable so an instance can live as an inline field of SteamAchievements and the
    /// thresholds below can be edited there; the initializers are only the starting values of that
    /// serialized data.
    /// </summary>
    [System.Serializable]
    public class Achiviments
    {
        /// <summary>
        /// Null until Init runs; every unlock goes through this reference, so a report made before
        /// Init would fail on the first threshold that is met.
        /// </summary>
        private SteamAchievements _achieviment;

        /// <summary>
        /// Range only limits edits in the Inspector. The checks compare whatever value is
        /// serialized, and most of them unlock when the counter is greater than or equal to it.
        /// </summary>
        [Header("Valores para o jogador alcançar os achiviments")]
        [Header("Geral")]
        [SerializeField]
        [Range(1, 10)]
        private int souApenasUmFa = 5;

        [SerializeField]
        [Range(1, 10)]
        private int EstilistaSkins = 9;

        [SerializeField]
        [Range(1, 1000)]
        private int Score_365Indies = 365;

        [SerializeField]
        [Range(1, 20000)]
        private int ColecionadorLV1 = 3500;

        [SerializeField]
        [Range(1, 20000)]
        private int ColecionadorLV2 = 11000;
        
        [SerializeField]
        [Range(1, 20000)]
        private int ColecionadorLV3 = 20000;

        [SerializeField]
        [Range(1, 20)]
        private int nivelMaximo = 11;

        [SerializeField]
        [Range(1, 20)]
        private int numeroFases = 9;

        [Header("Death-chan")]
        [SerializeField]
        [Range(1, 1000)]
        private int kawaiiSheReapedSouls = 20;

        [SerializeField]
        [Range(1, 1000)]
        private int kawaiiDeathuuuuCeifed = 800;

        [Header("Emmy")]
        [SerializeField]
        [Range(1, 10000)]
        private int TakeCareWithYourLegs = 10000;

        [Header("Suu")]
        [SerializeField]
        [Range(1, 10000)]
        private int IrresistibleLips = 7000;
        [SerializeField]
        [Range(1, 10000)]
        private int EveryOneLoveMe = 10000;

        [Header("Mary")]
        [SerializeField]
        [Range(1, 10000)]
        private int SomeWeebAsheHere = 10000;

        [Header("Elysa")]
        [SerializeField]
        [Range(1, 10000)]
        private int ImElysaSecurity = 3000;
        [SerializeField]
        [Range(1, 10000)]
        private int NoBodyPass = 3000;
        [SerializeField]
        [Range(1, 10000)]
        private int BlockThemAll = 3000;
        [SerializeField]
        [Range(1, 20)]
        private int TeaTime = 10;

        [Header("Abigail")]
        [SerializeField]
        [Range(1, 100)]
        private int SlowDownWeebs = 50;
        [SerializeField]
        [Range(1, 20)]
        private int MyPuppies = 10;
        [SerializeField]
        [Range(1, 10000)]
        private int EvilBroochInMyHair = 7000;

        public Achiviments()
        {
           
        }

        /// <summary>
        /// Stores the caller so checks can unlock; SteamAchievements calls this in Start before
        /// subscribing to any event.
        /// </summary>
        public void Init(SteamAchievements achieviment)
        {
            _achieviment = achieviment;
        }

        //Geral
        //Controlador de Score

        public void ReportScoreAchiviments(int score)
        {
            Indies_365(score);
        }

        //Controlador de Kills

        public void ReportKillsAchiviments(int kills)
        {
            // Both checks receive the same kill value, so a report of 800 or more satisfies both
            // thresholds at once.
            kawaii_She_Reaped_Souls(kills);
            Kawai_Deathuuu(kills);
        }
        //Controlador de Fim de cena
        public void ReportEndMatchVictoryAchiviments()
        {
            // Victory runs the level-completion checks and the fan counter, then rescans every
            // idol in the save.
            Listening_To_Kawaii_Music();
            I_M_Only_A_Fan();
            Tour_Complete();
            CheckAllAchievementsIdolsAtivas();
        }
        //Controlador de Fim de cena
        public void ReportEndMatchGameoverAchiviments()
        {
            // Game over shares the completion and idol checks with victory but adds
            // Death_Is_Winged, which only looks at how many level entries exist.
            Death_Is_Winged();
            Listening_To_Kawaii_Music();
            CheckAllAchievementsIdolsAtivas();
        }
        //Controlador de compra de skins
        public void ReportBuySkinsIdols()
        {
            // Below the threshold the counter is advanced and written to disk at once. At or above
            // it, every further purchase asks for the unlock again, and UnlockSteamAchievement
            // skips achievements that are already unlocked.
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.skinComprada < EstilistaSkins)
            {
                KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.skinComprada++;
                Debug.Log("Skins Adquiridas: " + KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.skinComprada);
                KawaiiAutoSave.Instance.Save();
            } else
            {
                _achieviment.UnlockSteamAchievement("Stylist");
            }
        }

        public void CheckAllAchievementsIdolsAtivas()
        {
            // Walks the idol names recorded in idolNomeTipo and looks up each idol's saved data by
            // name. The type stored there decides which set of checks runs.
            foreach (string idolNome in KawaiiAutoSave.Instance.kawaiiSaveFile.idolNomeTipo)
            {
                ReportIdolAchievement(idolNome, KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[idolNome].tipo);
            }
        }

        private void ReportIdolAchievement(string nome ,TipoIdol tipo)
        {
            // An entry stored as null is logged and skipped instead of being checked.
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome] == null)
            {
                Debug.LogWarning("Idol " + nome + "Não esta dentro do arquivo de save. Não pode receber achiviements!");
                return;
            }
            // Each type runs the three collector tiers with its own achievement IDs, then its
            // character-specific checks. A type with no case here gets no checks.
            switch (tipo) {
                //Death-chan
                case TipoIdol.idolMorte:
                    Collector_Lv1(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Skull Collector Lv1");
                    Collector_Lv2(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Skull Collector Lv2");
                    Collector_Lv3(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Skull Collector Lv3");
                    ImTheDeath(nome);
                    break;
                //Emmy
                case TipoIdol.idolZumbi:
                    Collector_Lv1(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Brain Collector Lv1");
                    Collector_Lv2(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Brain Collector Lv2");
                    Collector_Lv3(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Brain Collector Lv3");
                    UnlockEmmy(nome);
                    TakeCareWithYourLeg(nome);
                    ImComebackFromDead(nome);
                    break;
                //Elysa
                case TipoIdol.idolVampira:
                    Collector_Lv1(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Blood Collector Lv1");
                    Collector_Lv2(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Blood Collector Lv2");
                    Collector_Lv3(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Blood Collector Lv3");
                    UnlockElysa(nome);
                    ImElysasSecurity(nome);
                    BlockThemAlls(nome);
                    NoBodysPass(nome);
                    ImQueenNow(nome);
                    // TeasTime reads a global counter, so it runs again for every idolVampira
                    // entry in the list.
                    TeasTime();
                    break;
                    //Suu
                case TipoIdol.IdolSuccubus:
                    Collector_Lv1(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Heart Collector Lv1");
                    Collector_Lv2(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Heart Collector Lv2");
                    Collector_Lv3(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Heart Collector Lv3");
                    UnlockSuu(nome);
                    IrresitibleLips(nome);
                    EveryOneLovesMe(nome);
                    GreatKissToYou(nome);
                    break;
                case TipoIdol.IdolDragao:
                    //Mary
                    Collector_Lv1(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Ashes Collector Lv1");
                    Collector_Lv2(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Ashes Collector Lv2");
                    Collector_Lv3(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Ashes Collector Lv3");
                    UnlockMary(nome);
                    SomeWeebAshesHere(nome);
                    TheTruFlamesArraive(nome);
                    break;
                case TipoIdol.IdolFantasma:
                    //Abigail
                    Collector_Lv1(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Souls Collector Lv1");
                    Collector_Lv2(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Souls Collector Lv2");
                    Collector_Lv3(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Souls Collector Lv3");
                    UnlockAbigail(nome);
                    TheEvilBroochInMysHair(nome);
                    // These two read global save counters, not this idol's data, and take no name.
                    SlowsDown();
                    MyPuppiesHungry();
                    MyBodys(nome);
                    break;
            }
        }

        //--------------------- Think Utils ------------------------
        //Geral
        //--------------------- Colecionadores --------------------
        private void Collector_Lv1(int kill, string achievement) {
            if(kill >= ColecionadorLV1)
            {
                _achieviment.UnlockSteamAchievement(achievement);
            }
        }
        private void Collector_Lv2(int kill, string achievement)
        {
            if (kill >= ColecionadorLV2)
            {
                _achieviment.UnlockSteamAchievement(achievement);
            }
        }
        private void Collector_Lv3(int kill, string achievement)
        {
            if (kill >= ColecionadorLV3)
            {
                _achieviment.UnlockSteamAchievement(achievement);
            }
        }
        public void I_M_Only_A_Fan() {
            // Same counter pattern as skin purchases, but this increment is not followed by Save
            // here, so it reaches disk only when something else saves the file.
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.souApenasUmFa < souApenasUmFa) {
                KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.souApenasUmFa++;

            } else {
                _achieviment.UnlockSteamAchievement("I'm Only a Fan");
            }
        }
        //365 indies
        private void Indies_365(int score)
        {
            // The threshold alone is not enough; the static phase number must also be 1 at the
            // moment the score is reported.
            if (score >= Score_365Indies && EnemyController._numeroFase == 1) {
                _achieviment.UnlockSteamAchievement("365 Indies");
            }
        }
        //Death is Winged
        private void Death_Is_Winged()
        {
            // Only the number of level entries is checked, not whether any of them is completed.
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count < numeroFases)
            {
                return;
            }
            _achieviment.UnlockSteamAchievement("Death is Winged");
        }
        //Listening to Kawai e Music
        private void Listening_To_Kawaii_Music()
        {
            // Requires the first numeroFases entries to exist and all to be completed. With 9 and
            // entry index 4 incomplete, the loop stops there and nothing unlocks.
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count < numeroFases)
            {
                return;
            }
            bool allCompleted = true;
            for(int i = 0; i < numeroFases; i++)
            {
                if (!KawaiiAutoSave.Instance.kawaiiSaveFile.levels[i].completed)
                {
                    allCompleted = false;
                    break;
                }
            }
            if(allCompleted)
                _achieviment.UnlockSteamAchievement("Listening Kawaii Music");
        }
        //Tour Complete
        private void Tour_Complete()
        {
            // Same test as Listening_To_Kawaii_Music, but it is reached only from victory reports,
            // while that method also runs on game over.
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count < numeroFases)
            {
                return;
            }
            bool allCompleted = true;
            for (int i = 0; i < numeroFases; i++)
            {
                if (!KawaiiAutoSave.Instance.kawaiiSaveFile.levels[i].completed)
                {
                    allCompleted = false;
                    break;
                }
            }
            if (allCompleted)
                _achieviment.UnlockSteamAchievement("Tour Complete");
        }
        //---------------------- Death-chan ------------------------
        private void kawaii_She_Reaped_Souls(int kills)
        {
            if(kills >= kawaiiSheReapedSouls) {
                _achieviment.UnlockSteamAchievement("Kawaii! She reaped 20 souls");
            }
        }
        private void Kawai_Deathuuu(int kills)
        {
            if(kills >= kawaiiDeathuuuuCeifed) {
                _achieviment.UnlockSteamAchievement("Kawaii Deathuuuu");
            }
        }
        private void ImTheDeath(string nome) {
            // Reaching nivelMaximo is the only condition; kills play no part here.
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].nivel >= nivelMaximo) {
                _achieviment.UnlockSteamAchievement("I'm the Death! The throne is mine!");
            }
        }
        //-------------------------- Emmy --------------------------
        private void UnlockEmmy(string nomeIdol)
        {
            // A level of at least 1 is what counts as owning the idol, so this unlock follows
            // purchase once a rescan runs.
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].nivel >= 1)
            {
                _achieviment.UnlockSteamAchievement("Let's Get Brains Bro!");
            }
        }
        private void TakeCareWithYourLeg(string nome) {
            // Uses the skill kill total accumulated in the save for this idol.
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsSkillIdol >= TakeCareWithYourLegs) {
                _achieviment.UnlockSteamAchievement("Take Care With Your Legs Weebs!");            
            }
        }
        private void ImComebackFromDead(string nome) {
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].nivel >= nivelMaximo) {
                _achieviment.UnlockSteamAchievement("I Comeback from Dead!");
            }
        }
        //-------------------------- Suu --------------------------
        private void UnlockSuu(string nomeIdol)
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].nivel >= 1)
            {
                _achieviment.UnlockSteamAchievement("Cute Loli, Hum?");
            }
        }
        private void IrresitibleLips(string nomeIdol)
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol >= IrresistibleLips)
            {
                _achieviment.UnlockSteamAchievement("Irresistible Lips");
            }
        }
        private void EveryOneLovesMe(string nomeIdol) {
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol >= EveryOneLoveMe) {
                _achieviment.UnlockSteamAchievement("Everyone Love Me!");
            }
        }
        private void GreatKissToYou(string nomeIdol) {
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].nivel >= nivelMaximo) {
                _achieviment.UnlockSteamAchievement("Great Kiss to You!");
            }
        }
        //-------------------------- Mary -------------------------        
        private void UnlockMary(string nomeIdol)
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].nivel >= 1)
            {
                _achieviment.UnlockSteamAchievement("Let's to Heat the Things Here!");
            }
        }
        private void SomeWeebAshesHere(string nome) {
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsSkillIdol >= SomeWeebAsheHere) {
                _achieviment.UnlockSteamAchievement("Some Weebs Ashes Here!");
            }
        }
        private void TheTruFlamesArraive(string nome) {
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].nivel >= nivelMaximo) {
                _achieviment.UnlockSteamAchievement("The True Flames Arrive!");
            }
        }
        //---------------------- Elysa ---------------------------
        private void UnlockElysa(string nomeIdol)
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].nivel >= 1)
            {
                _achieviment.UnlockSteamAchievement("The Princess of Blood");
            }
        }
        private void ImElysasSecurity(string nomeIdol) {
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol >= ImElysaSecurity) {
                _achieviment.UnlockSteamAchievement("I'm Elysa's Security");
            }
        }
        private void BlockThemAlls(string nomeIdol) {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol >= BlockThemAll)
            {
                _achieviment.UnlockSteamAchievement("Block Them All!");
            }
        }
        private void NoBodysPass(string nomeIdol) {
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol >= NoBodyPass) {
                _achieviment.UnlockSteamAchievement("Nobody Pass!");
            }
        }
        private void TeasTime() {
            // Reads the global tea counter; nothing in this class increments it.
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.teaTime >= TeaTime)
            {
                _achieviment.UnlockSteamAchievement("Tea Time!"); 
            }
        }
        private void ImQueenNow(string nomeIdol) {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].nivel >= nivelMaximo)
            {
                _achieviment.UnlockSteamAchievement("I'm Queen Now, Death-chan!");
            }
        }
        //---------------------- Abigail ---------------------------
        private void UnlockAbigail(string nomeIdol)
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].nivel >= 1)
            {
                _achieviment.UnlockSteamAchievement("I Found a New Body");
            }
        }
        private void TheEvilBroochInMysHair(string nomeIdol) {
            // Per-idol total kills, so the same kills also count toward the Souls collector tiers.
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsIdol >= EvilBroochInMyHair) {
                _achieviment.UnlockSteamAchievement("The Evil Brooch in My Hair");
            }
        }
        private void MyPuppiesHungry() {
            // Global counter that is only read here.
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.MyPuppies >= MyPuppies) {
                _achieviment.UnlockSteamAchievement("My Puppies are cute, they're hungry");
            }
        }
        private void SlowsDown() {
            // Global counter that is only read here, compared with SlowDownWeebs (50 by default).
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.slowDownWeebs >= SlowDownWeebs) {
                _achieviment.UnlockSteamAchievement("Slowdown Weebs!");
            }
        }
        private void MyBodys(string nome) {
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].nivel >= nivelMaximo) {
                _achieviment.UnlockSteamAchievement("My Body");
            }
        }        

    }
}

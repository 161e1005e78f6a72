/*
 * Turns game events into platform achievement reports: enemy controllers pass in score and kill
 * totals, the level system reports match wins and losses, and the store reports skin purchases.
 * Each public report method runs a fixed set of checks that compare counters against the
 * thresholds serialized on this class. The counters live in the save file reached through
 * KawaiiAutoSave.Instance, and two of them are incremented here. A met threshold calls
 * EasyMobileManage.Instance.DebloquearAchiviment with an achievement name, while counted goals
 * send a 0 to 100 percentage to ReportarAchivimentsIncrementais. The idol checks walk every name
 * in idolNomeTipo and branch on that idol's type.
 */
using Quametra.kawaideathudesu.business;
using Quametra.save;
using UnityEngine;

namespace Quametra.kawaiideathudesu.achiviments
{
    /// <summary>
    /// Serializable lets Unity store the private SerializeField thresholds below, so designers can
    /// edit them in the inspector; the initializers are only defaults until an inspector value
    /// overrides them.
    /// </summary>
    [System.Serializable]
    public class Achiviments
    {
        /// <summary>
        /// Range only clamps inspector edits, not assignments in code. Its lower bound of 1 keeps
        /// every divisor used in the progress percentages above zero when values are set through
        /// the inspector.
        /// </summary>
        [Header("Valores para o jogador alcançar os achiviments")]
        [Header("Geral")]
        [SerializeField][Range(1, 10)]
        int souApenasUmFa = 5;

        [SerializeField][Range(1, 10)]
        int EstilistaSkins = 9;

        /// <summary>
        /// Minimum score that unlocks "365 Indies", and only while the current phase is 1.
        /// </summary>
        [SerializeField][Range(1, 1000)]
        int Score_365Indies = 365;

        /// <summary>
        /// The three kill tiers are shared by every idol type's collector achievements. An idol
        /// with 12000 kills meets Lv1 (3500) and Lv2 (11000) but not Lv3 (20000).
        /// </summary>
        [SerializeField][Range(1, 20000)]
        int ColecionadorDeCraniosLV1 = 3500;        
        [SerializeField][Range(1, 20000)]
        int ColecionadorDeCraniosLV2 = 11000;
        [SerializeField][Range(1, 20000)]
        int ColecionadorDeCraniosLV3 = 20000;
        /// <summary>
        /// Idol level at or above which each idol type's top achievement unlocks.
        /// </summary>
        [SerializeField][Range(1, 20)]
        int nivelMaximo = 11;

        /// <summary>
        /// Minimum number of saved levels before any of the three level-count achievements is
        /// considered.
        /// </summary>
        [SerializeField][Range(1, 20)]
        int numeroFases = 9;

        [Header("Death-chan")]
        [SerializeField][Range(1, 1000)]
        int kawaiiSheReapedSouls = 20;
        [SerializeField][Range(1, 1000)]
        int kawaiiDeathuuuuCeifed = 800;

        [Header("Emmy")]
        [SerializeField][Range(1, 10000)]
        int TakeCareWithYourLegs = 10000;

        [Header("Suu")]
        [SerializeField][Range(1, 10000)]
        int IrresistibleLips = 7000;
        [SerializeField][Range(1, 10000)]
        int EveryOneLoveMe = 10000;

        [Header("Mary")]
        [SerializeField][Range(1, 10000)]
        int SomeWeebAsheHere = 10000;
 
        [Header("Elysa")]
        [SerializeField][Range(1, 10000)]
        int ImElysaSecurity = 3000;
        [SerializeField][Range(1, 10000)]
        int NoBodyPass = 3000;
        [SerializeField][Range(1, 10000)]
        int BlockThemAll = 3000;
        /// <summary>
        /// TeaTime, SlowDownWeebs and MyPuppies are denominators for counters kept in the save
        /// file. Nothing in this class increments those counters, so they must be raised elsewhere.
        /// </summary>
        [SerializeField][Range(1, 20)]
        int TeaTime = 10;

        [Header("Abigail")]
        [SerializeField][Range(1, 100)]
        int SlowDownWeebs = 50;
        [SerializeField][Range(1, 20)]
        int MyPuppies = 10;
        [SerializeField][Range(1, 10000)]
        int EvilBroochInMyHair = 7000;

        /// <summary>
        /// Holds no runtime state of its own: progress is read from and written to the save file,
        /// and thresholds come from the serialized fields.
        /// </summary>
        public Achiviments()
        {           
        }

        /// <summary>
        /// Chamado pelo Controller do inimigo sempre que puder checar ou atualizar score
        /// </summary>
        public void ReportScoreAchiviments(int score)
        {
            // Only the "365 Indies" check uses score, so calling this in any phase other than 1
            // has no effect.
            Indies_365(score);
        }

        /// <summary>
        /// Chamado pelo Controller do inimigo sempre que puder checar ou atualizar kills
        /// </summary>
        public void ReportKillsAchiviments(int kills)
        {
            // Both checks receive the same kill count. At 800 kills both unlock, because 800 also
            // passes the threshold of 20.
            kawaii_She_Reaped_Souls(kills);
            Kawai_Deathuuu(kills);
        }

        /// <summary>
        /// Chamado pelo LevelSystem ao ganhar uma partida.
        /// </summary>
        public void ReportEndMatchVictoryAchiviments()
        {
            // On victory, the level-count check runs first, then the win counter is incremented
            // and reported, then the full-tour check, and last the per-idol checks.
            Listening_To_Kawaii_Music();
            I_M_Only_A_Fan();
            Tour_Complete();
            CheckAllAchievementsIdolsAtivas();
        }

        /// <summary>
        /// Chamado pelo LevelSystem ao perder uma partida.
        /// </summary>
        public void ReportEndMatchGameoverAchiviments()
        {
            // A loss runs the level-count checks and the idol checks but skips I_M_Only_A_Fan, so
            // only wins raise the fan counter.
            Death_Is_Winged();
            Listening_To_Kawaii_Music();
            CheckAllAchievementsIdolsAtivas();
        }

        /// <summary>
        /// Chamado pelo Store Manager quando o jogador comprar uma skin de Idol diferente.
        /// </summary>
        public void ReportBuySkinsIdols()
        {
            // The counter only grows while it is below EstilistaSkins, so it saturates at that
            // value. Nothing here tells skins apart, so each call counts as one purchase.
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.skinComprada < EstilistaSkins)
            {
                KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.skinComprada++;
            }
            Debug.Log("Skins Adquiridas: " + KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.skinComprada);

            // The float casts avoid integer division, which would give 0 until the goal was
            // reached. For example, 3 of 9 skins reports 33.33.
            float progresso = 100f * (((float)KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.skinComprada) / (float)EstilistaSkins);
            Debug.Log("Progresso do Achievement Estilista: " + progresso);
            EasyMobileManage.Instance.ReportarAchivimentsIncrementais("Stylist", progresso);
        }

        /// <summary>
        /// Chama todos os achiviments de Idols com as idols AtivasPorDados
        /// </summary>
        public void CheckAllAchievementsIdolsAtivas()
        {
            // Each idol's type is read from its save entry and passed along, so
            // ReportIdolAchievement can pick the branch for that type.
            foreach (string idolNome in KawaiiAutoSave.Instance.kawaiiSaveFile.idolNomeTipo)
            {
                ReportIdolAchievement(idolNome, KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[idolNome].tipo);
            }
        }

        /// <summary>
        /// Checa o progresso de achivements com o Idol.
        /// </summary>
        void ReportIdolAchievement(string nome, idol.TipoIdol tipo)
        {
            // A null save entry for the name logs a warning and returns before any unlock is
            // attempted.
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome] == null)
            {
                Debug.LogWarning("Idol " + nome + "Não esta dentro do arquivo de save. Não pode receber achiviements!");
                return;
            }
            
            // Every branch checks the three collector tiers against the same thresholds, each with
            // its own achievement names, and then runs its type-specific checks. A type with no
            // case here reports nothing.
            switch (tipo) {
                case idol.TipoIdol.idolMorte:
                    // The Lv3 name here is capitalized differently from the Lv1 and Lv2 names.
                    // Achievement names are matched by the platform wrapper, so the exact text
                    // matters.
                    Collector_Lv1(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Collector of skull Lv1");
                    Collector_Lv2(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Collector of skull Lv2");
                    Collector_Lv3(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Collector of Skull Lv3");

                    ImTheDeath(nome);

                    break;

                // The zombie branch unlocks by level 1, by skill kills, and by maximum level.
                case idol.TipoIdol.idolZumbi:
                    Collector_Lv1(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Brain Collector Lv1");
                    Collector_Lv2(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Brain Collector Lv2");
                    Collector_Lv3(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Brain Collector Lv3");

                    UnlockEmmy(nome);
                    TakeCareWithYourLeg(nome);
                    ImComebackFromDead(nome);

                    break;

                // TeasTime takes no name and reads a global save counter, so every vampire idol in
                // the save sends the same Tea Time progress.
                case idol.TipoIdol.idolVampira:
                    Collector_Lv1(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Blood Collector Lv1");
                    Collector_Lv2(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Blood Collector Lv2");
                    Collector_Lv3(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Blood Collector Lv3");

                    UnlockElysa(nome);
                    ImElysasSecurity(nome);
                    BlockThemAlls(nome);
                    NoBodysPass(nome);
                    ImQueenNow(nome);
                    TeasTime();

                    break;

                case idol.TipoIdol.IdolSuccubus:
                    Collector_Lv1(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Heart Collector Lv1");
                    Collector_Lv2(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Heart Collector Lv2");
                    Collector_Lv3(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Heart Collector Lv3");

                    UnlockSuu(nome);
                    IrresitibleLips(nome);
                    EveryOneLovesMe(nome);
                    GreatKissToYou(nome);

                    break;

                case idol.TipoIdol.IdolDragao:
                    Collector_Lv1(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Ashes Collector Lv1");
                    Collector_Lv2(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Ashes Collector Lv2");
                    Collector_Lv3(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Ashes Collector Lv3");

                    UnlockMary(nome);
                    SomeWeebAshesHere(nome);
                    TheTruFlamesArraive(nome);

                    break;

                // SlowsDown and MyPuppiesHungry also read global counters, so their progress does
                // not depend on which ghost idol is checked.
                case idol.TipoIdol.IdolFantasma:
                    Collector_Lv1(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Soul Collector Lv1");
                    Collector_Lv2(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Soul Collector Lv2");
                    Collector_Lv3(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsIdol, "Soul Collector Lv3");
                    UnlockAbigail(nome);
                    TheEvilBroochInMysHair(nome);
                    SlowsDown();
                    MyPuppiesHungry();
                    MyBodys(nome);

                    break;
            }
        }

        /// <summary>
        /// The tiers are independent and stateless. Every call where the count is at or above the
        /// threshold sends the unlock again, because nothing here records that it was already sent.
        /// </summary>
        void Collector_Lv1(int kill, string achievement)
        {
            if (kill >= ColecionadorDeCraniosLV1)
            {
                EasyMobileManage.Instance.DebloquearAchiviment(achievement);
            }
        }

        void Collector_Lv2(int kill, string achievement)
        {
            if (kill >= ColecionadorDeCraniosLV2)
            {
                EasyMobileManage.Instance.DebloquearAchiviment(achievement);
            }
        }

        void Collector_Lv3(int kill, string achievement)
        {
            if (kill >= ColecionadorDeCraniosLV3)
            {
                EasyMobileManage.Instance.DebloquearAchiviment(achievement);
            }
        }


        /// <summary>
        /// Public, so any caller increments the win counter. Calls also stop raising it once it
        /// reaches souApenasUmFa; for example, the third win with a threshold of 5 reports 60.
        /// </summary>
        public void I_M_Only_A_Fan()
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.souApenasUmFa < souApenasUmFa)
            {
                KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.souApenasUmFa++;
            }
            Debug.Log("Quantidade de partidas Ganhas: " + KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.souApenasUmFa);

            float progresso = 100f * ((float)KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.souApenasUmFa / (float)souApenasUmFa);
            Debug.Log("Progresso do Achievement I'm Only a Fan: " + progresso);
            EasyMobileManage.Instance.ReportarAchivimentsIncrementais("I'm only a fan", progresso);
        }



        void Indies_365(int score)
        {
            // Both conditions must hold: a score of 400 unlocks in phase 1, but not in phase 2.
            // The phase is read from a static field on EnemyController.
            if (score >= Score_365Indies && inimigo.EnemyController._numeroFase == 1)
            {
                EasyMobileManage.Instance.DebloquearAchiviment("365 Indies");
            }
        }

        void Death_Is_Winged()
        {
            // With 9 phases and only 8 saved levels, this returns without reporting. Only the
            // count of saved levels is checked, not whether they are completed.
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count < numeroFases)
            {
                return;
            }

            EasyMobileManage.Instance.DebloquearAchiviment("Death is winged");
        }

        void Listening_To_Kawaii_Music()
        {
            // This is the same saved-level count guard used for "Death is winged", but this check
            // runs on both wins and losses.
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count < numeroFases)
            {
                return;
            }

            EasyMobileManage.Instance.DebloquearAchiviment("Listening to kawaii music");
        }

        void Tour_Complete()
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count < numeroFases)
            {
                return;
            }

            // The flag starts true and any incomplete level sets it to false. The loop has no
            // break, which only costs extra iterations; the result is the same.
            bool sim = true;
            //Percorrer o arquivo de save e detectar se todas as fases estão completas
            foreach (Level level in KawaiiAutoSave.Instance.kawaiiSaveFile.levels)
            {
                if (!level.completed)
                {//Caso não tenha a fase, responda corretamente que a pergunta é falsa!
                    sim = false;
                }
            }

            if (sim)
            {
                EasyMobileManage.Instance.DebloquearAchiviment("Tour Complete");
            }
        }

        void kawaii_She_Reaped_Souls(int kills)
        {
            if (kills >= kawaiiSheReapedSouls)
            {
                // The unlock fires from the kill count passed in by the caller, compared against
                // kawaiiSheReapedSouls.
                EasyMobileManage.Instance.DebloquearAchiviment("Kawaii! She reaped 20 souls");
            }
        }

        void Kawai_Deathuuu(int kills)
        {
            if (kills >= kawaiiDeathuuuuCeifed)
            {
                EasyMobileManage.Instance.DebloquearAchiviment("Kawaii Deathuuuu");
            }
        }

        void ImTheDeath(string nome)
        {
            // With the default maximum of 11, an idol at level 11 or above unlocks this; the same
            // rule decides each type's top achievement below.
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].nivel >= nivelMaximo)
            { 
                EasyMobileManage.Instance.DebloquearAchiviment("I'm the Death! the throne is mine");
            }
        }

        void UnlockEmmy(string nomeIdol)
        {
            // The "unlock" achievements only need level 1. An idol saved at level 0 triggers none
            // of them.
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].nivel >= 1)
            {
                EasyMobileManage.Instance.DebloquearAchiviment("Let's get brains Bro!");
            }
        }

        void TakeCareWithYourLeg(string nome)
        {
            // The count is logged before the comparison, so the log appears on every check, even
            // when nothing unlocks.
            Debug.Log("Quantidade de killsSkill por " + nome + " feitas: " + KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsSkillIdol);
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsSkillIdol >= TakeCareWithYourLegs)
            {
                EasyMobileManage.Instance.DebloquearAchiviment("Take care with your legs weebs!");
            }
        }

        void ImComebackFromDead(string nome)
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].nivel >= nivelMaximo)
            { 
                EasyMobileManage.Instance.DebloquearAchiviment("I Comeback from dead!");
            }
        }

        void UnlockSuu(string nomeIdol)
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].nivel >= 1)
            {
                EasyMobileManage.Instance.DebloquearAchiviment("Cute Loli, Hum?");
            }
        }

        void IrresitibleLips(string nomeIdol)
        {
            Debug.Log("Quantidade de killsSkill por " + nomeIdol + " feitas: " + KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol);
            // The threshold of 7000 is lower than the 10000 used by EveryOneLovesMe, so the same
            // count can unlock the first achievement well before the second.
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol >= IrresistibleLips)
            {
                EasyMobileManage.Instance.DebloquearAchiviment("Irresistible Lips");
            }
        }

        void EveryOneLovesMe(string nomeIdol)
        {
            Debug.Log("Quantidade de killsSkill por " + nomeIdol + " feitas: " + KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol);
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol >= EveryOneLoveMe)
            { 
                EasyMobileManage.Instance.DebloquearAchiviment("Everyone Love Me!");
            }
        }
        void GreatKissToYou(string nomeIdol)
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].nivel >= nivelMaximo)
            {
                EasyMobileManage.Instance.DebloquearAchiviment("Great Kiss to You!");
            }
        }

        void UnlockMary(string nomeIdol)
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].nivel >= 1)
            {
                EasyMobileManage.Instance.DebloquearAchiviment("Let's to heat the things here!");
            }
        }

        void SomeWeebAshesHere(string nome)
        {
            Debug.Log("Quantidade de killsSkill por " + nome + " feitas: " + KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsSkillIdol);
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].killsSkillIdol >= SomeWeebAsheHere)
            {
                EasyMobileManage.Instance.DebloquearAchiviment("Some weebs Ashes Here");
            }
        }

        void TheTruFlamesArraive(string nome)
        {
                if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].nivel >= nivelMaximo)
                {
                    EasyMobileManage.Instance.DebloquearAchiviment("The true flames arrive");
                }
        }

        void UnlockElysa(string nomeIdol)
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].nivel >= 1)
            { 
                EasyMobileManage.Instance.DebloquearAchiviment("The princess of Blood");
            }
        }

        void ImElysasSecurity(string nomeIdol)
        {
            Debug.Log("Quantidade de killsSkill por " + nomeIdol + " feitas: " + KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol);
            // The three Elysa skill-kill checks compare the same saved count against separate
            // thresholds. With all three defaults at 3000, they unlock together.
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol >= ImElysaSecurity)
            {
                EasyMobileManage.Instance.DebloquearAchiviment("I'm Elysa Security");
            }
        }

        void BlockThemAlls(string nomeIdol)
        {
            Debug.Log("Quantidade de killsSkill por " + nomeIdol + " feitas: " + KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol);
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol >= BlockThemAll)
            {
                EasyMobileManage.Instance.DebloquearAchiviment("Block them all!");
            }
        }

        void NoBodysPass(string nomeIdol)
        {
            Debug.Log("Quantidade de killsSkill por " + nomeIdol + " feitas: " + KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol);
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol >= NoBodyPass)
            { 
                EasyMobileManage.Instance.DebloquearAchiviment("Nobody Pass!");
            }
        }

        void TeasTime()
        {
            Debug.Log("Quantidade de Tea Time usados " + KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.teaTime);
            // The save counter is not capped here, so the percentage is clamped instead. For
            // example, teaTime 15 over 10 gives 150, which is reported as 100.
            float progresso = 100f * ((float)KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.teaTime / (float)TeaTime);
            if (progresso > 100f)
            {
                progresso = 100f;
            }
            Debug.Log("Progresso do Achievement Tea Time " + progresso);
            EasyMobileManage.Instance.ReportarAchivimentsIncrementais("Tea Time", progresso);
        }

        void ImQueenNow(string nomeIdol)
        {
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].nivel >= nivelMaximo)
            { 
                EasyMobileManage.Instance.DebloquearAchiviment("I'm the Queen Now, Death-chan!");
            }
        }

        void UnlockAbigail(string nomeIdol)
        {
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].nivel >= 1)
            { 
                EasyMobileManage.Instance.DebloquearAchiviment("I Found a new Body");
            }
        }

        void TheEvilBroochInMysHair(string nomeIdol)
        {
            Debug.Log("Quantidade de killsSkill por " + nomeIdol + " feitas: " + KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol);
            if (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nomeIdol].killsSkillIdol >= EvilBroochInMyHair)
            {
                EasyMobileManage.Instance.DebloquearAchiviment("The evil brooch in my hair");
            }
        }

        void MyPuppiesHungry()
        {
            Debug.Log("Quantidade de Puppies usados " + KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.MyPuppies);
            // This uses the same clamp-after-divide pattern: 4 of 10 puppies reports 40, and
            // anything above 10 reports 100.
            float progresso = 100f * ((float)KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.MyPuppies / (float)MyPuppies);
            if (progresso > 100f)
            {
                progresso = 100f;
            }
            Debug.Log("Progresso do Achievement My Puppies are Hungry " + progresso);
            EasyMobileManage.Instance.ReportarAchivimentsIncrementais("My Puppies are cute, and they're hungry", progresso);
        }

        void SlowsDown()
        {
            Debug.Log("Quantidade de SlowDown Cat usados " + KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.slowDownWeebs);
            // For example, 25 uses against a threshold of 50 reports 50. Values past 50 are
            // clamped to 100 before reporting.
            float progresso = 100f * ((float) KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.slowDownWeebs/ (float)SlowDownWeebs);
            if(progresso > 100f)
            {
                progresso = 100f;
            }
            Debug.Log("Progresso do Achievement SlowDown Weebs " + progresso);
            EasyMobileManage.Instance.ReportarAchivimentsIncrementais("SlowDown Weebs!", progresso);
        }

        void MyBodys(string nome)
        {
            // This is the ghost type's maximum-level check. It reads the level of the named idol,
            // so each ghost idol in the save is judged on its own level.
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[nome].nivel >= nivelMaximo)
            { 
                EasyMobileManage.Instance.DebloquearAchiviment("My Body");
            }
        }
    }
}

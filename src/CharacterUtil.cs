/*
 * Static helpers for character progression: display names for fields, growth stages and status
 * types; the orb cost of the next evolution; the status ceiling and midpoint for each stage;
 * clamping a status to that range; and choosing the evolved character from the current one and its
 * status. Name lookups return the first string when LanguageDetecter.IsJapanese is true and
 * English otherwise, and they log an error and return an empty string for values they don't
 * handle. Orb costs and evolution targets read GameManager.Instance for the demo flags, the clear
 * count and the character asset manager.
 */
using UnityEngine;

namespace naichilab
{
    public static class CharacterUtil
    {
        public static string GetFieldName(Fields f)
        {
            switch (f)
            {
                case Fields.Home: return LanguageDetecter.IsJapanese ? "自家" : "Home";
                case Fields.Neon: return LanguageDetecter.IsJapanese ? "霓虹之夜" : "The Neon Street at Night";
                case Fields.Park: return LanguageDetecter.IsJapanese ? "公园" : "The Park";
                case Fields.Shrine: return LanguageDetecter.IsJapanese ? "神社" : "The Shinto Shrine";
                case Fields.Sweets: return LanguageDetecter.IsJapanese ? "自助甜点餐厅" : "Sweets Smorgasbord";
                default: 
                    MyLogger.LogError("不明地区");
                    break;
            }
            return string.Empty;
        }

        public static string GetGrowthStageName(CharacterGrowthStage st)
        {
            switch (st)
            {
                case CharacterGrowthStage.c10_Zidou: return LanguageDetecter.IsJapanese ? "儿童" : "child";
                case CharacterGrowthStage.c20_Younen: return LanguageDetecter.IsJapanese ? "幼年" : "infant";
                case CharacterGrowthStage.c30_Shonen: return LanguageDetecter.IsJapanese ? "少年" : "young boy";
                case CharacterGrowthStage.c40_Seinen: return LanguageDetecter.IsJapanese ? "青年" : "teenager";
                default:
                    MyLogger.LogError("不明角色ID。");
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Starts from 999999, which stays for the 40-stage characters and unknown ids, then picks
        /// a base cost for each stage and applies the clear-count discount below.
        /// </summary>
        public static int GetOrbNumberForEvolution(CharacterId currentCharacterId)
        {
            int evolutionOrb = 999999;

            switch (currentCharacterId)
            {
                // ★★★10進化条件★★★
                case CharacterId.c11_Tamago:
                    evolutionOrb = 60;
                    // Debug mode is checked after exhibition mode, so when both flags are set the
                    // debug value wins.
                    if (GameManager.Instance.IsDemoModeForExhibition) {
                        evolutionOrb = 30;
                    }
                    if (GameManager.Instance.IsDemoModeForDebug)
                    {
                        evolutionOrb = 30;
                    }
                    break;

                // ★★★20進化条件★★★
                case CharacterId.c21_Himawari:
                case CharacterId.c22_Tsukushi:
                    evolutionOrb = 500;
                    if (GameManager.Instance.IsDemoModeForExhibition)
                    {
                        evolutionOrb = 60;
                    }
                    if (GameManager.Instance.IsDemoModeForDebug)
                    {
                        evolutionOrb = 40;
                    }
                    break;

                // ★★★30進化条件★★★
                case CharacterId.c31_Masaru:
                case CharacterId.c32_Jimmy:
                case CharacterId.c33_Fujitsubo:
                    evolutionOrb = 2000;
                    if (GameManager.Instance.IsDemoModeForExhibition)
                    {
                        // In exhibition mode the 30-stage cost is raised to the same 999999 the
                        // final stage keeps.
                        evolutionOrb = 999999;
                    }
                    if (GameManager.Instance.IsDemoModeForDebug)
                    {
                        evolutionOrb = 50;
                    }
                    break;
                
                // ★★★40進化条件★★★
                case CharacterId.c41_Taiyo:
                case CharacterId.c42_Bunbun:
                case CharacterId.c43_Hedoro:
                case CharacterId.c44_Satori:
                case CharacterId.c45_Futsuu:
                    // No cost is set for the final stage, so these ids keep 999999, reduced only
                    // by the discount.
                    break;

                default:
                    MyLogger.LogError("不明角色ID。");
                    break;
            }

            // Each clear takes 5 percent off, capped at 50 percent from 10 clears on. For a
            // 20-stage character (500) with ClearCount 3 the discount is 15 and the cost
            // 500*85/100 = 425; with ClearCount 12 the cost is 250.
            int clearCount = GameManager.Instance.SaveData.ClearCount;
            int minusValue = clearCount * 5;
            if( minusValue > 50)
            {
                minusValue = 50;
            }
            
            // Multiplying before dividing keeps integer precision, and the division truncates,
            // e.g. 60*95/100 = 57. The largest product, 999999*100, still fits in an int.
            int finalEvolutionOrb = evolutionOrb * (100 - minusValue) / 100;

            return finalEvolutionOrb;
        }

        /// <summary>
        /// Stage c10 allows 4, c20 allows 6, and every other stage allows 10.
        /// </summary>
        public static int GetMaxStatus(CharacterGrowthStage stage)
        {
            int maxStatus = 10;
            switch (stage)
            {
                case CharacterGrowthStage.c10_Zidou:
                    maxStatus = 4;
                    break;
                case CharacterGrowthStage.c20_Younen:
                    maxStatus = 6;
                    break;
            }
            return maxStatus;
        }

        /// <summary>
        /// Half the maximum, truncated toward zero: 4 gives 2, 6 gives 3, and 10 gives 5.
        /// </summary>
        public static int GetThresholdStatus(CharacterGrowthStage stage)
        {
            return (int)(GetMaxStatus(stage) / 2f);
        }

        /// <summary>
        /// Clamps st in place to 1..maximum for the stage and returns the same instance, not a
        /// copy.
        /// </summary>
        public static CharacterStatus CorrectStatusRange(CharacterGrowthStage stage, CharacterStatus st)
        {
            int minimumStatus = 1;
            int maxStatus = GetMaxStatus(stage);
            st.Correct(minimumStatus, maxStatus);
            return st;
        }

        public static string GetStatusName(CharacterStatusType t)
        {
            switch (t)
            {
                case CharacterStatusType.Kappatsu: return LanguageDetecter.IsJapanese ? "活泼" : "Vigor";
                case CharacterStatusType.Osyaberi: return LanguageDetecter.IsJapanese ? "健谈" : "Sociability";
                case CharacterStatusType.Positive: return LanguageDetecter.IsJapanese ? "乐观" : "Positivity";
                case CharacterStatusType.Sunao: return LanguageDetecter.IsJapanese ? "直率" : "Obedience";
                case CharacterStatusType.Unique: return LanguageDetecter.IsJapanese ? "独特" : "Individuality";
                default:
                    MyLogger.LogError("不明数值ID。");
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Chooses the next character by the current id. The first two stages compare the average
        /// with the stage threshold, the third uses fixed tests on each type, and final-stage and
        /// unknown ids loop back to c11_Tamago.
        /// </summary>
        public static CharacterScriptableObject GetEvolutionAfterCharacter(CharacterScriptableObject current, CharacterStatus st)
        {
            int threshold = GetThresholdStatus(current.Stage);
            // Both comparisons are strict, so an average exactly equal to the threshold makes both
            // false.
            bool averageAboveThreshold = st.AverageIsAbove(threshold);
            bool averageBelowThreshold = st.AverageLowerThan(threshold);

            CharacterScriptableObject nextCharacter;

            switch (current.Id)
            {
                case CharacterId.c11_Tamago:
                {
                    // An average equal to the threshold counts as not below and leads to
                    // c21_Himawari.
                    if (averageBelowThreshold)
                    {
                        nextCharacter = GameManager.Instance.CharacterScriptableObjectManager.Get(CharacterId.c22_Tsukushi);
                    }
                    else 
                    {
                        nextCharacter = GameManager.Instance.CharacterScriptableObjectManager.Get(CharacterId.c21_Himawari);
                    }
                    break;
                }
                case CharacterId.c21_Himawari:
                case CharacterId.c22_Tsukushi:
                {
                    // At stage c20 the threshold is 3: an average of 3.4 gives c31_Masaru, 2.6
                    // gives c32_Jimmy, and exactly 3.0 gives c33_Fujitsubo.
                    if (averageAboveThreshold)
                    {
                        nextCharacter = GameManager.Instance.CharacterScriptableObjectManager.Get(CharacterId.c31_Masaru);
                    }
                    else if (averageBelowThreshold)
                    {
                        nextCharacter = GameManager.Instance.CharacterScriptableObjectManager.Get(CharacterId.c32_Jimmy);
                    }
                    else
                    {
                        nextCharacter = GameManager.Instance.CharacterScriptableObjectManager.Get(CharacterId.c33_Fujitsubo);
                    }
                    break;
                }
                // The tests below run in order and the first match wins, so a status that fits
                // several patterns gets the earliest one. Their limits are fixed numbers, not
                // derived from the stage threshold.
                case CharacterId.c31_Masaru:
                case CharacterId.c32_Jimmy:
                case CharacterId.c33_Fujitsubo:
                {
                    // 全部値が6以上かどうか。
                    if (st.AllGraterEqualsTo(6))
                    {
                        nextCharacter = GameManager.Instance.CharacterScriptableObjectManager.Get(CharacterId.c41_Taiyo);
                    }
                    // 活発7以上、おしゃべり7以上、素直4以下、ポジティブ7以上
                    else if( st.GetValue(CharacterStatusType.Kappatsu) >= 7 &&
                        st.GetValue(CharacterStatusType.Osyaberi) >= 7 &&
                        st.GetValue(CharacterStatusType.Sunao) <= 4 &&
                        st.GetValue(CharacterStatusType.Positive) >= 7)
                    {
                        nextCharacter = GameManager.Instance.CharacterScriptableObjectManager.Get(CharacterId.c42_Bunbun);
                    }
                    // 活発4以下、個性6以上、素直4以下、ポジティブ4以下
                    else if (st.GetValue(CharacterStatusType.Kappatsu) <= 4 &&
                        st.GetValue(CharacterStatusType.Unique) >= 6 &&
                        st.GetValue(CharacterStatusType.Sunao) <= 4 &&
                        st.GetValue(CharacterStatusType.Positive) <= 4)
                    {
                        nextCharacter = GameManager.Instance.CharacterScriptableObjectManager.Get(CharacterId.c43_Hedoro);
                    }
                    // 全部値が4以下
                    else if (st.AllLowerEqualsTo(4))
                    {
                        nextCharacter = GameManager.Instance.CharacterScriptableObjectManager.Get(CharacterId.c44_Satori);
                    }
                    else
                    {
                        // Reached when none of the four patterns above match.
                        nextCharacter = GameManager.Instance.CharacterScriptableObjectManager.Get(CharacterId.c45_Futsuu);
                    }
                    break;
                }
                case CharacterId.c41_Taiyo:
                case CharacterId.c42_Bunbun:
                case CharacterId.c43_Hedoro:
                case CharacterId.c44_Satori:
                case CharacterId.c45_Futsuu:
                default:
                // Any id not listed above also lands here and returns to the start of the cycle.
                nextCharacter = GameManager.Instance.CharacterScriptableObjectManager.Get(CharacterId.c11_Tamago);
                    break;
            }

            return nextCharacter;
        }
    }
}

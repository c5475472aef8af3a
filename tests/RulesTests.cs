/*
 * Checks the character rules: status arithmetic and clamping, names in the current UI culture,
 * evolution targets, orb counts, save-data defaults and flavour lines. Most tests call the rules
 * directly. Tests that need GameManager's data, such as character forms, demo flags or the line
 * dictionary, start a scene first. Log captures console output so that warnings and errors can be
 * counted. Every expected value below is a worked example of the rule under test.
 */
using System.Globalization;
using naichilab.Example;
using UnityEngine;
using Xunit;
using static naichilab.CharacterStatusType;

namespace naichilab.Tests
{
    public class RulesTests : SceneTest
    {
        /// <summary>
        /// Values go in CharacterStatusType order, the first being Kappatsu (shown as Vigor). Types
        /// past the given values keep what new CharacterStatus() starts with.
        /// </summary>
        private static CharacterStatus Status(params int[] values)
        {
            var status = new CharacterStatus();
            for (int i = 0; i < values.Length; i++)
            {
                status.SetValue((CharacterStatusType)i, values[i]);
            }
            return status;
        }

        [Fact]
        public void StatusAddsSubtractsAndWritesItsParameters()
        {
            var initial = CharacterStatus.InitialStatus;
            var offset = Status(3);
            offset.AddValue(Sunao, -1);

            // The expected sums imply InitialStatus is 2 for every type. The sum is therefore
            // 5,2,2,1,2, and subtracting initial gives back +3 and -1. GetParamText lists only
            // those nonzero entries, joined by a full-width space.
            var sum = initial + offset;
            var difference = sum - initial;

            Assert.Equal(new[] { 5, 2, 2, 1, 2 }, new[] { sum.GetValue(Kappatsu), sum.GetValue(Osyaberi), sum.GetValue(Positive), sum.GetValue(Sunao), sum.GetValue(Unique) });
            // Initial still reads 2 after the addition, so + builds a new status rather than
            // changing its left operand.
            Assert.Equal(2, initial.GetValue(Kappatsu));
            Assert.Equal("Vigor+3　Obedience-1", difference.GetParamText());
            // The average of 2,3,3,4,5 is 17/5 = 3.4, which is above 3.
            Assert.True(Status(2, 3, 3, 4, 5).AverageIsAbove(3));
        }

        [Fact]
        public void StatusClampsAndComparesAtTheThreshold()
        {
            var status = Status(9, 0, 3, 6, 7);
            // Assert.Same shows the clamp changes the status passed in and returns that same
            // object. With the Younen cap of 6, the text shows 9 and 7 cut to 6 and 0 raised to 1.
            Assert.Same(status, CharacterUtil.CorrectStatusRange(CharacterGrowthStage.c20_Younen, status));
            Assert.Equal("Vigor+6　Sociability+1　Positivity+3　Obedience+6　Individuality+6", status.GetParamText());

            var atThreshold = Status(3, 3, 3, 3, 3);
            // An average of exactly 3 is neither above nor below 3, so both average checks are
            // strict, while the All checks include their bound.
            Assert.False(atThreshold.AverageIsAbove(3));
            Assert.False(atThreshold.AverageLowerThan(3));
            Assert.True(atThreshold.AllGraterEqualsTo(3));
            Assert.False(atThreshold.AllGraterEqualsTo(4));
            Assert.True(atThreshold.AllLowerEqualsTo(3));
            Assert.False(atThreshold.AllLowerEqualsTo(2));
        }

        [Fact]
        public void RulesNameInBothLanguagesAndCapTheStages()
        {
            Assert.Equal("The Park", CharacterUtil.GetFieldName(Fields.Park));
            Assert.Equal("young boy", CharacterUtil.GetGrowthStageName(CharacterGrowthStage.c30_Shonen));
            Assert.Equal("Individuality", CharacterUtil.GetStatusName(Unique));
            Assert.Equal(new[] { 4, 6, 10, 10 }, new[] { CharacterUtil.GetMaxStatus(CharacterGrowthStage.c10_Zidou), CharacterUtil.GetMaxStatus(CharacterGrowthStage.c20_Younen),
                CharacterUtil.GetMaxStatus(CharacterGrowthStage.c30_Shonen), CharacterUtil.GetMaxStatus(CharacterGrowthStage.c40_Seinen) });
            Assert.Equal(3, CharacterUtil.GetThresholdStatus(CharacterGrowthStage.c20_Younen));

            // Switching to ja-JP changes every name returned. The SceneTest constructor sets en-US
            // again before the next test.
            CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("ja-JP");
            Assert.Equal("公园", CharacterUtil.GetFieldName(Fields.Park));
            Assert.Equal("少年", CharacterUtil.GetGrowthStageName(CharacterGrowthStage.c30_Shonen));
            Assert.Equal("独特", CharacterUtil.GetStatusName(Unique));
        }

        [Fact]
        public void UnknownValuesAreLoggedAndGiveEmptyOrDefaults()
        {
            var log = Log(() =>
            {
                Assert.Equal(string.Empty, CharacterUtil.GetFieldName((Fields)99));
                Assert.Equal(string.Empty, CharacterUtil.GetGrowthStageName((CharacterGrowthStage)99));
                Assert.Equal(string.Empty, CharacterUtil.GetStatusName((CharacterStatusType)99));
            });
            // Each unknown value returns an empty string and logs one "Error:". Split gives one
            // more piece than there are matches, so three errors leave four pieces.
            Assert.Equal(3, log.Split("Error:").Length - 1);
        }

        /// <summary>
        /// Each case pairs a form and a status with the form it should lead to. Tamago with
        /// Kappatsu 1 gives Tsukushi, but 2 or 3 gives Himawari. Himawari at 4,3,3,3,3 gives
        /// Masaru, but at 3,3,3,3,3 gives Fujitsubo. Masaru with all 4s, 5s or 6s gives Satori,
        /// Futsuu or Taiyo. Satori leads back to Tamago.
        /// </summary>
        [Theory]
        [InlineData(CharacterId.c11_Tamago, new[] { 1, 2, 2, 2, 2 }, CharacterId.c22_Tsukushi)]
        [InlineData(CharacterId.c11_Tamago, new[] { 2, 2, 2, 2, 2 }, CharacterId.c21_Himawari)]
        [InlineData(CharacterId.c11_Tamago, new[] { 3, 2, 2, 2, 2 }, CharacterId.c21_Himawari)]
        [InlineData(CharacterId.c21_Himawari, new[] { 4, 3, 3, 3, 3 }, CharacterId.c31_Masaru)]
        [InlineData(CharacterId.c22_Tsukushi, new[] { 2, 3, 3, 3, 3 }, CharacterId.c32_Jimmy)]
        [InlineData(CharacterId.c21_Himawari, new[] { 3, 3, 3, 3, 3 }, CharacterId.c33_Fujitsubo)]
        [InlineData(CharacterId.c31_Masaru, new[] { 6, 6, 6, 6, 6 }, CharacterId.c41_Taiyo)]
        [InlineData(CharacterId.c32_Jimmy, new[] { 7, 7, 7, 4, 1 }, CharacterId.c42_Bunbun)]
        [InlineData(CharacterId.c33_Fujitsubo, new[] { 4, 9, 4, 4, 6 }, CharacterId.c43_Hedoro)]
        [InlineData(CharacterId.c31_Masaru, new[] { 4, 4, 4, 4, 4 }, CharacterId.c44_Satori)]
        [InlineData(CharacterId.c31_Masaru, new[] { 5, 5, 5, 5, 5 }, CharacterId.c45_Futsuu)]
        [InlineData(CharacterId.c44_Satori, new[] { 6, 6, 6, 6, 6 }, CharacterId.c11_Tamago)]
        public void NextFormFollowsTheStatus(CharacterId current, int[] values, CharacterId next)
        {
            // The form is looked up through GameManager, so the Common scene is started first.
            Start();
            var form = Game.CharacterScriptableObjectManager.Get(current);

            Assert.Equal(next, CharacterUtil.GetEvolutionAfterCharacter(form, Status(values)).Id);
        }

        /// <summary>
        /// Outside the demo modes Tamago needs 60 orbs, and exhibition mode halves that to 30.
        /// Masaru in exhibition mode and Futsuu both get 999999. Himawari needs 425 after 3 clears
        /// but 250 after 20, so more clears lower the count.
        /// </summary>
        [Theory]
        [InlineData(CharacterId.c11_Tamago, false, false, 0, 60)]
        [InlineData(CharacterId.c11_Tamago, true, false, 0, 30)]
        [InlineData(CharacterId.c22_Tsukushi, true, true, 0, 40)]
        [InlineData(CharacterId.c31_Masaru, true, false, 0, 999999)]
        [InlineData(CharacterId.c33_Fujitsubo, false, true, 0, 50)]
        [InlineData(CharacterId.c45_Futsuu, false, false, 0, 999999)]
        [InlineData(CharacterId.c21_Himawari, false, false, 3, 425)]
        [InlineData(CharacterId.c21_Himawari, false, false, 20, 250)]
        public void OrbsToEvolveFollowDemoModesAndClears(CharacterId id, bool exhibition, bool debug, int clears, int orbs)
        {
            PlayerPrefs.SetInt("ClearCount", clears);
            // Both demo flags are set through Host.SetField, and ClearCount is seeded before the
            // scene starts.
            Start(new[] { "Common" }, "IsDemoModeForExhibition=" + exhibition, "IsDemoModeForDebug=" + debug);

            Assert.Equal(orbs, CharacterUtil.GetOrbNumberForEvolution(id));
        }

        [Fact]
        public void ChangeParameterKeepsTheCurrentStageRange()
        {
            PlayerPrefs.SetString("CharacterId", "c21_Himawari");
            Start();

            // Starting from the initial 2s, Vigor 2+9 is capped at 6 and Sociability 2-9 is raised
            // to 1. Positivity 2+1 gives 3. The cap of 6 is the Younen maximum.
            Game.CharacterManager.ChangeParameter(Status(9, -9, 1));

            Assert.Equal("Vigor+6　Sociability+1　Positivity+3　Obedience+2　Individuality+2", Game.SaveData.CharacterStatus().GetParamText());
            // The clamped value is written back to PlayerPrefs as text under a key named after the
            // status type.
            Assert.Equal("6", PlayerPrefs.GetString("CharacterStatus.Kappatsu"));
        }

        [Fact]
        public void SaveDataReadsMissingAndUnknownKeysAsDefaults()
        {
            PlayerPrefs.SetString("CharacterId", "c99_Nobody");
            PlayerPrefs.SetString("LastSelectedField", "7");

            // Runs without Start, with each SaveData reading PlayerPrefs. An unknown id falls back
            // to Tamago and field number 7 falls back to Home. The missing status gives
            // InitialStatus, and a missing event gives CompleteValue 0.
            Assert.Equal(CharacterId.c11_Tamago, new SaveData().CharacterId());
            Assert.Equal(Fields.Home, new SaveData().LastSelectedField());
            Assert.Equal(CharacterStatus.InitialStatus.GetParamText(), new SaveData().CharacterStatus().GetParamText());
            Assert.Equal(0, new SaveData().DoneEvent(1).CompleteValue);
        }

        [Fact]
        public void FlavourLineMatchesPlaceAndCharacter()
        {
            Start();
            var dictionary = Part<SerihuDictionary>("GameManager");

            // Convert maps Fields and CharacterId to the dictionary's own flag enums. The chosen
            // line must carry both flags and one of the two icon triggers.
            var line = dictionary.Get(dictionary.Convert(Fields.Shrine), dictionary.Convert(CharacterId.c32_Jimmy));

            Assert.True(line.Fields.HasFlag(SerihuDictionary.F.Shri));
            Assert.True(line.Characters.HasFlag(SerihuDictionary.C.Jim));
            Assert.Contains(dictionary.GetTriggerName(line.Icon), new[] { "Question", "Exclamation" });
        }

        [Fact]
        public void FlavourLineFallsBackAndLogsUnknownValues()
        {
            Start();
            var dictionary = Part<SerihuDictionary>("GameManager");
            SerihuDictionary.Serihu line = null;

            // Home with Taiyo has no line, so Get logs "Serihu Not found." and returns a fallback
            // with Id -1 and fixed text.
            var log = Log(() => line = dictionary.Get(SerihuDictionary.F.Home, dictionary.Convert(CharacterId.c41_Taiyo)));
            Assert.Equal(-1, line.Id);
            Assert.Equal("Looks like he wants to be pet more. ", line.Text);
            Assert.Contains("Warning: Serihu Not found.", log);
            // Unknown character 99 logs an error and maps to Tam, and unknown field 99 maps to
            // Home. The None icon's trigger is "Dot". Endi with Tai must give an Id in 1000..1004.
            Assert.Contains("Error: Unknown character type. 99", Log(() => Assert.Equal(SerihuDictionary.C.Tam, dictionary.Convert((CharacterId)99))));
            Assert.Equal(SerihuDictionary.F.Home, dictionary.Convert((Fields)99));
            Assert.Equal("Dot", dictionary.GetTriggerName(SerihuDictionary.I.None));
            Assert.InRange(dictionary.Get(SerihuDictionary.F.Endi, SerihuDictionary.C.Tai).Id, 1000, 1004);
        }
    }
}

/*
 * Runs the debug scenes through the scene host and checks what each one sets up. Each test seeds
 * PlayerPrefs or inspector settings before SceneTest.Start, because both must be in place when the
 * scenes load. It then moves game time with Host.Wait or clicks with Host.Click. It asserts on
 * found objects, on-screen text, loaded scene names, save data or captured log lines.
 */
using System.Linq;
using naichilab.Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace naichilab.Tests
{
    public class DebugSceneTests : SceneTest
    {
        /// <summary>
        /// Gives the loaded scene names in the order SceneManager indexes them, so that a whole
        /// list can be compared at once.
        /// </summary>
        private static string[] SceneNames()
        {
            return Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name).ToArray();
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DebugObjectShowsOnlyInDebugMode(bool debugMode)
        {
            // bool.ToString gives "True" or "False", so the setting reads "IsDebugMode=True" or
            // "IsDebugMode=False". Start splits it on '=' and asserts that Host.SetField returns
            // nonzero.
            Start(new[] { "Common" }, "IsDebugMode=" + debugMode);

            Assert.Equal(debugMode, Host.Find("DebugObject") != null);
        }

        [Fact]
        public void MessageWindowTurnsFivePagesAndCompletes()
        {
            Start("DebugMessageWindowScene");
            Assert.StartsWith("テキスト1つめ", Text("DebugMessageWindow", "Text"));

            // Four clicks turn page one into page five. Count matches whole trimmed lines, so each
            // turn must log exactly one "page changed" line and no "comp" line.
            var log = Log(() => Enumerable.Range(0, 4).ToList().ForEach(i => Host.Click("DebugMessageWindow")));
            Assert.StartsWith("テキスト5つめ", Text("DebugMessageWindow", "Text"));
            Assert.Equal(4, Count(log, "page changed"));
            Assert.Equal(0, Count(log, "comp"));
            // Only the fifth click, made on the last page, logs completion.
            Assert.Equal(1, Count(Log(() => Host.Click("DebugMessageWindow")), "comp"));
        }

        [Fact]
        public void AnySceneUnloadsTheOthersAndOpensTheField()
        {
            // Seeded at 5 so the test can see the scene reset it to 0.
            PlayerPrefs.SetInt("WorldSerihuLastNumber", 5);
            Start(new[] { "Zukan", "Debug_AnyScene" }, "DebugWorldSerihu=true");
            Host.Wait(0.2f);

            // After 0.2 seconds, Zukan must be gone and Field loaded, while Common and the debug
            // scene itself stay.
            Assert.Equal(new[] { "Common", "Debug_AnyScene", "Field" }, SceneNames());
            Assert.Null(Host.Find("Panel"));
            Assert.Equal(0, Game.SaveData.WorldSerihuLastNumber);
            Assert.Equal(70, Game.SaveData.EventPlayCount);
        }

        [Fact]
        public void EventBalloonSceneShowsOneBalloonAfterASecond()
        {
            Start("Debug_EventBalloonScene");
            Assert.NotNull(Host.Find("Character"));
            // At 0.9 seconds the message is still empty, and by 1.1 seconds it is written, which
            // brackets the one-second delay.
            Host.Wait(0.9f);
            Assert.Equal(string.Empty, Text("MessageWindow", "Text"));

            Host.Wait(0.2f);
            Assert.Equal("イベントバルーンのデバッグシーンです。", Text("MessageWindow", "Text"));
            // Assert.Single requires exactly one of the three balloon objects to exist.
            Assert.Single(new[] { "Balloon1", "Balloon2", "Balloon3" }, b => Host.Find(b) != null);
        }

        [Fact]
        public void EvolutionSceneRandomizesInRangeAndOpensTheWindowAfter2Seconds()
        {
            PlayerPrefs.SetString("CharacterId", "c31_Masaru");
            // The seeded c31_Masaru is expected to be replaced by the BeforeEvolution setting,
            // c11_Tamago.
            Start(new[] { "Debug_EvolutionScene" }, "BeforeEvolution=c11_Tamago");

            var status = Game.SaveData.CharacterStatus();
            // Every status value must lie in 1..4, both ends included.
            Assert.True(status.AllGraterEqualsTo(1) && status.AllLowerEqualsTo(4));
            Assert.Equal(CharacterId.c11_Tamago, Game.SaveData.CharacterId());
            // Evolution must be absent at 1.9 seconds and loaded at 2.1 seconds, which brackets
            // the two-second delay.
            Host.Wait(1.9f);
            Assert.DoesNotContain("Evolution", SceneNames());
            Host.Wait(0.2f);
            Assert.Contains("Evolution", SceneNames());
        }

        [Fact]
        public void OrbsAppearEveryTenthOfASecondUpTo20OfEachKind()
        {
            Start("Debug_OrbGenerate");
            var generator = Host.Find("GameManager").transform;

            Host.Wait(1f);
            // At one orb per tenth of a second, 1 second gives about ten orbs. The range 9..11
            // allows for where frame boundaries fall.
            Assert.InRange(generator.childCount, 9, 11);
            Host.Wait(9f);
            var orbs = Enumerable.Range(0, generator.childCount).Select(i => generator.GetChild(i).name).ToList();
            // By 10 seconds about a hundred orbs would have spawned, yet each of the four kinds
            // must number exactly 20, so generation stops at that cap.
            Assert.Equal(new[] { 20, 20, 20, 20 }, new[] { "Orb1", "Orb2", "Orb3", "Orb4" }.Select(kind => orbs.Count(o => o == kind)));
        }
    }
}

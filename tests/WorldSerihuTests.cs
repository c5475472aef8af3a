/*
 * Checks the world-line button and the dictionary that feeds it. PlayerPrefs are seeded before
 * Start. The button is driven by WorldSerihuButtonManager calls and Host.Click, while Host.Wait
 * moves game time. The animator's recorded triggers show when the button slides in and out. The
 * dictionary tests change save data between calls to show which conditions gate the next line.
 */
using System.Linq;
using naichilab.Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace naichilab.Tests
{
    public class WorldSerihuTests : SceneTest
    {
        private static WorldSerihuButtonManager Manager
        {
            get { return Game.WorldSerihuButtonManager; }
        }

        /// <summary>
        /// The field chooses the button variant: hane at Home, karasu in the Park, and the other
        /// one is absent.
        /// </summary>
        [Theory]
        [InlineData("Home", "hane", "karasu")]
        [InlineData("Park", "karasu", "hane")]
        public void ButtonShowsAnEarnedLineAndStartsItOnClick(string field, string shown, string hidden)
        {
            PlayerPrefs.SetString("LastSelectedField", field);
            Start("Debug_WorldSerihuScene");
            Assert.Null(Host.Find(hidden));
            var animator = Part<Animator>(shown);

            // The button must be made controllable before EventCountDown can fire "In", as the
            // timeout test shows with a countdown made while it is off.
            Manager.SetWorldSerihuButtonControllable(true);
            Manager.EventCountDown();
            Assert.Contains("In", animator.triggers);
            Manager.ImageVisible(false);
            Assert.False(Part<Image>(shown, "Image").enabled);

            // The click shows the next line and moves WorldSerihuLastNumber from 0 to 1.
            Assert.True(Host.Click("WorldSerihuButton"));
            Assert.Equal("When a god grows up they become \nthe creator of a planet.", Text("MessageWindow", "Text"));
            Assert.Equal(1, Game.SaveData.WorldSerihuLastNumber);
            // "Out" comes between 6.9 and 7.1 seconds after the click, and by then "In" is gone
            // from the triggers.
            Host.Wait(6.9f);
            Assert.DoesNotContain("Out", animator.triggers);
            Host.Wait(0.2f);
            Assert.Contains("Out", animator.triggers);
            Assert.DoesNotContain("In", animator.triggers);
        }

        [Fact]
        public void ButtonTimesOutAfter20SecondsAndIgnoresClicksFor10()
        {
            Start("Debug_WorldSerihuScene");
            var animator = Part<Animator>("hane");
            // A countdown before the button is controllable fires no "In". A click then plays no
            // line, so the count stays 0.
            Manager.EventCountDown();
            Assert.True(Host.Click("WorldSerihuButton"));
            Assert.DoesNotContain("In", animator.triggers);
            Assert.Equal(0, Game.SaveData.WorldSerihuLastNumber);

            Manager.SetWorldSerihuButtonControllable(true);
            Manager.EventCountDown();
            // Left unclicked, the button has "In" at 19.9 seconds and "Out" by 27.1 seconds.
            Host.Wait(19.9f);
            Assert.Contains("In", animator.triggers);
            Host.Wait(7.2f);
            Assert.Contains("Out", animator.triggers);

            // Right after the timeout, a click and a countdown do nothing. Three seconds later, at
            // 30.1 seconds in all, a countdown shows the button again, which fits a 10-second
            // lockout after the 20-second timeout.
            Host.Click("WorldSerihuButton");
            Manager.EventCountDown();
            Assert.Equal(0, Game.SaveData.WorldSerihuLastNumber);
            Assert.DoesNotContain("In", animator.triggers);
            Host.Wait(3f);
            Manager.EventCountDown();
            Assert.Contains("In", animator.triggers);
        }

        [Fact]
        public void DictionaryGivesTheNextEarnedLine()
        {
            PlayerPrefs.SetInt("WorldSerihuLastNumber", 3);
            PlayerPrefs.SetInt("EventPlayCount", 24);
            Start();

            // With the last number at 3, the next line needs EventPlayCount 25: 24 gives null and
            // 25 gives one line.
            Assert.Null(Game.WorldSerihuDictionaty.GetNextWorldSerihu());
            Game.SaveData.EventPlayCount = 25;
            Assert.Equal("And as a result all the planets\nend up the same.", Game.WorldSerihuDictionaty.GetNextWorldSerihu().Single());
        }

        [Fact]
        public void LastLineNeedsBothPictureBooksComplete()
        {
            PlayerPrefs.SetInt("WorldSerihuLastNumber", 16);
            PlayerPrefs.SetInt("EventPlayCount", 200);
            // Number 16 is followed only when every CharacterId is found and events 1 and 2 are
            // done in all three sets. DoneSelectionB.2 starts at 0 so that exactly one condition
            // is missing.
            foreach (var id in System.Enum.GetNames(typeof(CharacterId)))
            {
                PlayerPrefs.SetInt("CharacterFound." + id, 1);
            }
            foreach (var key in new[] { "DoneEvent.", "DoneSelectionA.", "DoneSelectionB." })
            {
                PlayerPrefs.SetInt(key + 1, 1);
                PlayerPrefs.SetInt(key + 2, key == "DoneSelectionB." ? 0 : 1);
            }
            Start();

            Assert.Null(Game.WorldSerihuDictionaty.GetNextWorldSerihu());
            // PlayerPrefs changes after Start take effect on the next call. Completing the last
            // selection yields the final line, and unfinding c45_Futsuu removes it again.
            PlayerPrefs.SetInt("DoneSelectionB.2", 1);
            Assert.StartsWith("You've completely completed", Game.WorldSerihuDictionaty.GetNextWorldSerihu().Single());
            PlayerPrefs.SetInt("CharacterFound.c45_Futsuu", 0);
            Assert.Null(Game.WorldSerihuDictionaty.GetNextWorldSerihu());
        }

        [Fact]
        public void DebugSceneResetsTheCounters()
        {
            PlayerPrefs.SetInt("WorldSerihuLastNumber", 5);
            PlayerPrefs.SetInt("EventPlayCount", 3);
            Start("Debug_WorldSerihuScene");

            // The debug scene overwrites the seeded counters, setting the last number back to 0
            // and the play count to 70.
            Assert.Equal(0, Game.SaveData.WorldSerihuLastNumber);
            Assert.Equal(70, Game.SaveData.EventPlayCount);
        }
    }
}

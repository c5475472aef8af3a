/*
 * Tests for the Zukan scene, which lists found characters, finished events and seen story lines,
 * each with a completion ratio. Each test sets PlayerPrefs keys or launch arguments before Start
 * loads the scene, because the asserted text and sprites depend on that saved progress. Helpers
 * from SceneTest then look up objects by name and check their text, sprites, colors and layout.
 */
using naichilab.Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace naichilab.Tests
{
    public class ZukanTests : SceneTest
    {
        [Fact]
        public void CharacterListOpensFoundCharactersOnly()
        {
            // Three characters are marked found. That gives 3 of 11 in the ratio checks at the end
            // of this test.
            PlayerPrefs.SetInt("CharacterFound.c11_Tamago", 1);
            PlayerPrefs.SetInt("CharacterFound.c21_Himawari", 1);
            PlayerPrefs.SetInt("CharacterFound.c22_Tsukushi", 1);
            Start("Zukan");

            // The expected count of 13 is 2 plus 11 character rows.
            Assert.Equal(2 + 11, Host.Find("CharacterList").transform.childCount);
            Assert.Equal("Tamago", Text("c11_Tamago", "CharacterNameText"));
            Assert.Equal("Tamago is a stage 1 form.", Text("c11_Tamago", "CharacterDescriptionText"));
            Assert.Equal("c11_TamagoController", Part<Animator>("c11_Tamago", "CharacterAnimatorControllerManager").runtimeAnimatorController.name);
            Assert.Equal("LampFullSprite", Part<Image>("c11_Tamago", "Lamp").sprite.name);
            // Masaru has no found key, so its row shows placeholders, an empty lamp and its unlock
            // condition instead of its details.
            Assert.Equal("???", Text("c31_Masaru", "CharacterNameText"));
            Assert.Equal("?????", Text("c31_Masaru", "CharacterDescriptionText"));
            Assert.False(Part<Image>("c31_Masaru", "CharacterAnimatorControllerManager").enabled);
            Assert.Equal("LampEmptySprite", Part<Image>("c31_Masaru", "Lamp").sprite.name);
            Assert.Equal("Raise the boy into Masaru.", Text("c31_Masaru", "ConditionText"));
            // 3 / 11 is about 0.2727, which appears as 27% and is compared to the slider value to
            // four decimal places.
            Assert.Equal("27%", Text("CharacterList", "CompleteRatioText"));
            Assert.Equal(3f / 11f, Part<Slider>("CharacterList", "CompleteRatioSlider").value, 4);
        }

        [Fact]
        public void EventListShowsDoneEventsAndTheChoicesTaken()
        {
            // Event 1 is marked done with choice B taken, so only B's stat changes are shown and
            // only B's panel is colored cyan.
            PlayerPrefs.SetInt("DoneEvent.1", 1);
            PlayerPrefs.SetInt("DoneSelectionB.1", 1);
            Start("Zukan");

            Assert.Null(Host.Find("Event3"));
            Assert.Equal("Home", Text("Event1", "FieldNameText"));
            Assert.Equal("Home Alone", Text("Event1", "TitleText"));
            Assert.Equal("He stayed home alone.", Text("Event1", "DescriptionText"));
            Assert.Equal("Event1Thumbnail", Part<Image>("Event1", "Thumbnail").sprite.name);
            Assert.Equal("Praise him", Text("Event1", "SelectionAText"));
            Assert.Equal("???", Text("Event1", "SelectionAParamText"));
            Assert.Equal(Constants.ButtonDisabledColor, Part<Image>("Event1", "SelectionAPanel").color);
            // The gap between the two stat changes is a full-width space character, so the
            // expected string must keep it exactly.
            Assert.Equal("Obedience-1　Individuality+2", Text("Event1", "SelectionBParamText"));
            Assert.Equal(Constants.ColorPanelCyan, Part<Image>("Event1", "SelectionBPanel").color);
            Assert.Equal("LampRightSprite", Part<Image>("Event1", "Lamp").sprite.name);

            // Event 2 has no done key, so its title button is disabled and its title is masked.
            Assert.False(Part<Button>("Event2", "EventTitleButton").interactable);
            Assert.Equal("????????", Text("Event2", "TitleText"));
            Assert.Equal(string.Empty, Text("Event2", "DescriptionText"));
            Assert.Equal("LampEmptySprite", Part<Image>("Event2", "Lamp").sprite.name);
            Assert.Equal("33%", Text("EventList", "CompleteRatioText"));
        }

        [Fact]
        public void StoryListShowsTheLinesSeenWithTheirHeight()
        {
            PlayerPrefs.SetInt("WorldSerihuLastNumber", 3);
            Start("Zukan");

            Assert.Equal("No. 3", Text("3", "title"));
            Assert.Equal(85 + 35 * 3, Part<LayoutElement>("3", "LayoutElement").preferredHeight);
            Assert.Equal(85 + 35 * 2, Part<LayoutElement>("1", "LayoutElement").preferredHeight);
            Assert.Null(Host.Find("4"));
            Assert.Equal("17%", Text("SerihuList", "CompleteRatioText"));
        }

        [Theory]
        [InlineData(true, "100%")]
        [InlineData(false, "0%")]
        public void AllOpenNeedsDebugMode(bool debugMode, string ratio)
        {
            // The launch arguments include both flags. The expected ratios show that Debug_AllOpen
            // opens everything only when IsDebugMode is true.
            Start(new[] { "Zukan" }, "IsDebugMode=" + debugMode, "Debug_AllOpen=true");

            Assert.Equal(ratio, Text("CharacterList", "CompleteRatioText"));
            Assert.Equal(ratio, Text("EventList", "CompleteRatioText"));
            Assert.Equal(ratio, Text("SerihuList", "CompleteRatioText"));
        }

        [Fact]
        public void PanelIsLaidOutAndTheTriggerStartsTheAnimation()
        {
            Start("Zukan");
            var rect = Part<RectTransform>("Panel");

            Assert.Equal(new Vector2(1, 1), rect.anchorMax);
            Assert.Equal(new Vector2(0, 128), rect.anchoredPosition);
            Assert.Equal(new Vector2(0, -200), rect.sizeDelta);
            Assert.Equal(new Vector2(0.5f, 0), rect.pivot);
            // The Start trigger must be absent before the click, so the later Contains check
            // proves that the click set it.
            Assert.DoesNotContain("Start", Part<Animator>("Preview").triggers);
            Assert.True(Host.Click("AnimationTrigger"));
            Assert.Contains("Start", Part<Animator>("Preview").triggers);
        }
    }
}

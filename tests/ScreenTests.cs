/*
 * Checks the menu scenes, namely title, character select, game over and talk, by loading each with
 * host.Load and driving it with tap, flick and key commands. Results come from sprite names,
 * colours, positions, UI text and the static status fields. Scene changes are read from the
 * "scene:" lines the host writes to the output. Several tests check one step too early and then
 * the exact step, pinning each load's delay to a single frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : Play
{
    [Fact]
    public void TitleMenuCardLightsAndOkLoadsTheCharacterSelect()
    {
        host.Load("scene/title/Title");
        // Tapping ok before any menu card is chosen leaves ok fully transparent 130 steps later;
        // ok only reaches alpha 1 once story has been tapped.
        Run("wait 1", "tap ok", "wait 130");
        Assert.Equal(0f, Get<SpriteRenderer>("ok").color.a);
        Run("tap challenge", "wait 1", "tap story", "wait 30");
        Assert.Equal("story_on", Sprite("story"));
        Assert.Equal("challenge_off", Sprite("challenge"));
        Assert.Equal("story", Sprite("menu_image"));
        Assert.Equal(1f, Get<SpriteRenderer>("ok").color.a);
        // After ok the character select must not have loaded within 120 steps, but must load on
        // the 121st.
        Run("tap ok", "wait 120");
        Assert.False(Loaded("scene/choose/Choose_your_character"));
        Run("wait 1");
        Assert.True(Loaded("scene/choose/Choose_your_character"));
    }

    [Fact]
    public void FlickOnStatusChangesTheCharacterBetweenTheEnds()
    {
        host.Load("scene/choose/Choose_your_character");
        // A left flick on the first character keeps character_num at 1, and three right flicks
        // stop at 3, so the choice is clamped at both ends.
        Run("wait 1", "flick status -5 0", "wait 1");
        Assert.Equal(1, status.character_num);
        Run("flick status 5 0", "flick status 5 0", "flick status 5 0", "wait 40");
        Assert.Equal(3, status.character_num);
        Assert.Equal("muscle", Sprite("status"));
        Assert.Equal("muscle", Get<Image>("char_display").sprite.name);
        // Forty steps after the last flick the muscle figure is expected near x -4 and the bunny
        // figure faded to almost no alpha.
        Assert.Equal(-4f, GameObject.Find("muscle_pos").transform.position.x, 0);
        Assert.True(Get<SpriteRenderer>("bunny_pos").material.color.a < 0.01f);
        Run("flick status -5 0", "wait 1");
        Assert.Equal(2, status.character_num);
    }

    [Fact]
    public void StageAndCharButtonsSlideTheCamera()
    {
        host.Load("scene/choose/Choose_your_character");
        Run("wait 1", "tap stage", "wait 20");
        Assert.Equal(-17.8f, GameObject.Find("Main Camera").transform.position.x);
        Run("tap char", "wait 20");
        Assert.Equal(0f, GameObject.Find("Main Camera").transform.position.x);
    }

    [Fact]
    public void StageSelectLightsOneStageAndNextLoadsItForTheJet()
    {
        // With jet chosen and no stage tapped yet, next is expected to stay on its off sprite.
        // Tapping stage_02 then unlights stage_01 and sets the stage text to 2.
        status.stage_num = 2;   // as the last stage played leaves it
        host.Load("scene/choose/Choose_your_character");
        Run("wait 1", "flick status 5 0", "tap next", "wait 100");
        Assert.Equal("next_off", Get<Image>("next").sprite.name);
        Run("tap stage_01", "wait 1", "tap stage_02", "wait 1");
        Assert.Equal("stage_01_off", Sprite("stage_01"));
        Assert.Equal("stage_02_on", Sprite("stage_02"));
        Assert.Equal("2", Get<Text>("stage_text").text);
        // After next the stage1_2 scene must not load within 80 steps, but must load on the 81st.
        Run("tap next", "wait 80");
        Assert.False(Loaded("scene/main/stage1_2"));
        Run("wait 1");
        Assert.True(Loaded("scene/main/stage1_2"));
    }

    [Fact]
    public void TapOnTitleDarkensTheGameOverScreenThenLoadsTheTitle()
    {
        host.Load("scene/game_over/Game_over");
        // The fade is still clear 40 steps after a tap at step 50. After a second tap at step 100
        // it is past half dark 70 steps later, and the title loads on the 71st step.
        Run("wait 50", "tap title", "wait 40");
        Assert.Equal(0f, Get<Image>("fade").color.a);
        Run("wait 10", "tap title", "wait 70");
        Assert.True(Get<Image>("fade").color.a > 0.5f);
        Assert.False(Loaded("scene/title/Title"));
        Run("wait 1");
        Assert.True(Loaded("scene/title/Title"));
    }

    [Fact]
    public void TalkPortraitsReachTheirPlacesAndBrightness()
    {
        host.Load("scene/talk/Talk");
        Run("wait 1", "key q", "wait 30");
        Assert.Equal(-224f, GameObject.Find("bunny_talk").transform.localPosition.x);
        Assert.Equal(-224f, GameObject.Find("jet_talk").transform.localPosition.x);
        bunny_talk bunny = Get<bunny_talk>("bunny_talk");
        jet_talk jet = Get<jet_talk>("jet_talk");
        // Each portrait method is called until it returns true, so each works as a step-wise move
        // that reports arrival. The order bunny out, jet right, jet dark is what the later
        // positions and the 0.3 red value rely on.
        while (!bunny.Bunny_Logout()) { }
        while (!jet.Jet_Right()) { }
        while (!jet.Jet_Dark()) { }
        Assert.Equal(-560f, bunny.transform.localPosition.x);
        Assert.Equal(224f, jet.transform.localPosition.x);
        Assert.Equal(0.3f, Get<Image>("jet_talk").color.r, 3);
        while (!jet.Jet_Bright()) { }
        while (!jet.Jet_Logout()) { }
        Assert.Equal(1f, Get<Image>("jet_talk").color.r);
        Assert.Equal(560f, jet.transform.localPosition.x);
    }
}

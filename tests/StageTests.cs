/*
 * Plays stage1_1 and stage1_2 as bunny, jet or muscle and checks the run: the countdown, speed and
 * HUD, slopes, clock, skills, needles, coins, dash board, pit, lives and goal. Char_move exposes
 * player_speed, life, coin, ready and invincible_count as statics, which tests read and also set
 * between steps. Every test but the first starts through Go, which waits out the 141-step
 * countdown. A held touch drives the player forward, an up flick jumps and a down flick triggers
 * bunny's slowdown.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : Play
{
    [Fact]
    public void ReadySignLetsThePlayerRunAndTheHudFollows()
    {
        Choose("scene/main/stage1_1", 1, 2);
        // Even with touch held from the first step, speed stays 0 and the music is silent through
        // step 140. The sign turns to go at step 141, and speed reads 0.4 one step later.
        Run("wait 1", "hold touch", "wait 139");
        Assert.False(Char_move.ready);
        Assert.Equal(0f, Char_move.player_speed);
        Assert.False(Get<AudioSource>("bgm").isPlaying);
        Run("wait 1");
        Assert.Equal("go", Get<Image>("ready").sprite.name);
        Assert.True(Get<AudioSource>("bgm").isPlaying);
        Assert.Equal(0f, Get<SpriteRenderer>("smoke_0").color.a);
        Run("wait 1");
        Assert.Equal(0.4f, Char_move.player_speed, 3);
        Run("wait 119");
        // One hundred twenty steps after go, speed has reached 30, the speed text reads 60 and the
        // clock reads 00:02.000.
        Assert.Equal(30f, Char_move.player_speed);
        Assert.Equal("60", Get<Text>("speed_display").text);
        Assert.Equal("00:02.000", Get<Text>("time").text);
        Until(() => Get<SpriteRenderer>("smoke_0").color.a > 0.5f);
        Assert.True(GameObject.Find("mountain1").transform.position.x < -100);
        // Ten steps without touch take speed from 30 to 28, on average 0.2 per step.
        Run("release touch", "wait 10");
        Assert.Equal(28f, Char_move.player_speed, 3);
        Run("flick touch 0 5", "wait 30");
        Assert.True(Player.transform.position.y > 3);
    }

    [Fact]
    public void DownhillRunsFasterAndUphillSlower()
    {
        Go("scene/main/stage1_1", 1, 2);
        Run("hold touch");
        // uphill starts at 30 and downhill at 0, so Min and Max can only pull them toward the
        // slowest uphill and fastest downhill speeds. Get_Ground values 2 and 3 are the ones
        // treated as uphill and downhill.
        float uphill = 30, downhill = 0;
        while (Player.transform.position.x < 200)
        {
            Run("wait 1");
            int ground = Get<Char_move>("Char").Get_Ground();
            if (ground == 2) uphill = System.Math.Min(uphill, Char_move.player_speed);
            if (ground == 3) downhill = System.Math.Max(downhill, Char_move.player_speed);
        }
        Assert.True(uphill < 20);
        Assert.Equal(50f, downhill);
    }

    [Fact]
    public void ClockRollsOverEachMinuteWithoutLosingAFrame()
    {
        Go("scene/main/stage1_1", 1, 2);
        // After 7200 steps the clock, read as minutes times 60 plus seconds, must come to 120
        // within two decimals. That shows the minute rollovers lose no time.
        Run("wait 7200");
        time_display clock = Get<time_display>("time");
        Assert.Equal(120f, clock.Minite_Re() * 60 + clock.Second_Re(), 2);
    }

    [Fact]
    public void BunnySkillSlowsTimeAndTheMusicForAWhile()
    {
        Go("scene/main/stage1_1", 1, 1);
        // One down flick halves both timeScale and the bgm pitch and leaves the sp bar at 40.
        // After 200 more steps the scale is partway back toward 1.
        Run("flick touch 0 -5", "wait 1");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(0.5f, Get<AudioSource>("bgm").pitch);
        Assert.Equal(40f, Get<Slider>("sp_bar").value);
        Run("wait 200");
        Assert.True(Time.timeScale > 0.5f && Time.timeScale < 1);
        // A second down flick 300 steps after the first finds timeScale and pitch at 1, and sp
        // stays at 40.
        Run("wait 100", "flick touch 0 -5", "wait 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, Get<AudioSource>("bgm").pitch);
        Assert.Equal(40, Get<Char_move>("Char").Sp_amount());
    }

    [Fact]
    public void JetJumpsASecondTimeInTheAirOnce()
    {
        Go("scene/main/stage1_1", 1, 2);
        // A first jump is followed by 30 steps in the air. A second up flick then drops sp to 80
        // and lifts with vertical velocity above 13. A third flick 10 steps later leaves sp at 80,
        // so the air jump works only once.
        Run("flick touch 0 5", "wait 30");
        float y = Player.transform.position.y;
        Run("flick touch 0 5", "wait 1");
        Assert.Equal(80, Get<Char_move>("Char").Sp_amount());
        Assert.True(Player.GetComponent<Rigidbody2D>().velocity.y > 13);
        Run("wait 10", "flick touch 0 5");
        Assert.Equal(80, Get<Char_move>("Char").Sp_amount());
        Assert.True(Player.transform.position.y > y);
    }

    [Fact]
    public void NeedleTakesALifeUnlessTheMuscleHasSp()
    {
        Go("scene/main/stage1_1", 1, 3);
        Run("hold touch");
        // Running the muscle into the needle with its starting sp keeps all 3 lives and leaves sp
        // at 70. On a fresh load with sp set to 20, the same needle takes a life.
        Until(() => Player.transform.position.x > 310);
        Assert.Equal(3, Char_move.life);
        Assert.Equal(70, Get<Char_move>("Char").Sp_amount());
        Go("scene/main/stage1_1", 1, 3);
        Get<Char_move>("Char").sp = 20;
        Run("hold touch");
        Until(() => Player.transform.position.x > 310);
        Assert.Equal(2, Char_move.life);
    }

    [Fact]
    public void CoinsAndDashBoardWorkOnce()
    {
        Go("scene/main/stage1_1", 1, 2);
        Run("hold touch");
        // The coin passed by x 70 gives 100 coins and turns transparent, and the dash board by x
        // 231 pushes speed past 59. After moving back to x 30 and passing both again, neither has
        // any effect.
        Until(() => Player.transform.position.x > 70);
        Assert.Equal(100, Char_move.coin);
        Assert.Equal(0f, Get<SpriteRenderer>("silver_coin").color.a);
        Until(() => Player.transform.position.x > 231);
        Assert.True(Char_move.player_speed > 59);
        Player.transform.position = new Vector3(30, 0, 0);
        Until(() => Player.transform.position.x > 231);
        Assert.Equal(100, Char_move.coin);
        Assert.True(Char_move.player_speed < 50);
    }

    [Fact]
    public void NeedleHitKnocksBackThenThePlayerFlashesUnhurt()
    {
        Go("scene/main/stage1_1", 1, 2);
        // A needle copy at x 304 gives a known hit point. One step after the lost life, speed is
        // -5 and train_3 is black. The player then flashes while invincible and passes x 306 with
        // life still 2.
        Object.Instantiate(GameObject.Find("needle"), new Vector3(304, 0, 0), Quaternion.identity);
        Run("hold touch");
        Until(() => Char_move.life == 2);
        Run("wait 1");
        Assert.Equal(-5f, Char_move.player_speed);
        Assert.Equal(new Color(0, 0, 0, 1), Get<Image>("train_3").color);
        Until(() => Char_move.invincible_count > 0 && Player.GetComponent<SpriteRenderer>().color.a < 1);
        Until(() => Player.transform.position.x > 306);
        Assert.Equal(2, Char_move.life);
    }

    [Fact]
    public void FallingIntoThePitReloadsTheStage()
    {
        Go("scene/main/stage1_1", 1, 2);
        Run("hold touch");
        // Splitting on stage1_1 yields three parts once the name has appeared twice in the output,
        // which is when the pit has reloaded the stage; the coin count is then 0.
        Until(() => output.ToString().Split("stage1_1").Length == 3);
        Run("wait 1");
        Assert.Equal(0, Char_move.coin);
    }

    [Fact]
    public void LosingTheLastLifeReloadsTheStage()
    {
        Go("scene/main/stage1_2", 2, 2);
        // With one life left, a single hit reloads stage1_2, and the player starts again below x
        // 1.
        Char_move.life = 1;
        Run("hold touch");
        Until(() => output.ToString().Split("stage1_2").Length == 3);
        Assert.True(Player.transform.position.x < 1);
    }

    [Fact]
    public void GoalShowsTheResultThenTheCharacterSelect()
    {
        Go("scene/main/stage1_1", 1, 2);
        Run("hold touch");
        Until(() => Player.transform.position.x > 395);
        // The jump just past x 395 leads to Finish() returning 1. From then on the clock text must
        // stay frozen and the ready image shows goal.
        Run("flick touch 0 5");
        Until(() => Get<Char_move>("Char").Finish() == 1);
        string time = Get<Text>("time").text;
        Run("wait 5");
        Assert.Equal("goal", Get<Image>("ready").sprite.name);
        Assert.Equal(time, Get<Text>("time").text);
        // The result coin text must show 0, then 10 one step later, and a tap jumps it to 100. The
        // character select loads on the following step.
        Until(() => Get<Text>("result_coin").text == "0");
        Assert.Equal(time, Get<Text>("result_time").text);
        // The frozen time must have the form of two digits, colon, two digits, a dot and three
        // digits.
        Assert.Matches(new Regex(@"^\d\d:\d\d\.\d{3}$"), time);
        Run("wait 1");
        Assert.Equal("10", Get<Text>("result_coin").text);
        Run("tap result");
        Assert.Equal("100", Get<Text>("result_coin").text);
        Run("wait 1");
        Assert.True(Loaded("scene/choose/Choose_your_character"));
    }
}

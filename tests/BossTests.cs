/*
 * Exercises the stage-one boss scene. Each test loads the scene through Play's Choose or Go and
 * drives the host with wait, hold and flick commands. It then checks the boss's style number, its
 * sprite, the player's state and the next scene load. Char_move keeps life and ready as static
 * fields, which the tests read and set directly. Until steps the host one wait at a time and fails
 * after 5000 steps, so the awaited styles must come in the order written.
 */
using UnityEngine;
using Xunit;

public class BossTests : Play
{
    [Fact]
    public void BossFightRunsToItsFallAndTheCharacterSelect()
    {
        Choose("scene/main/stage1_boss", 3, 3);
        boss_1_move boss = Get<boss_1_move>("boss");
        Run("wait 1");
        Assert.True(Get<AudioSource>("bgm").isPlaying);
        Until(() => boss.Style_Get() == 1);
        Assert.Equal(2.4f, boss.transform.position.y, 1);
        Run("wait 140");
        // The player is expected to stay not ready until a touch is held; the next step with hold
        // touch makes it ready.
        Assert.False(Char_move.ready);
        Run("wait 1", "hold touch");
        Assert.True(Char_move.ready);
        Until(() => boss.Style_Get() == 3);
        Until(() => boss.Style_Get() == 6);
        Until(() => boss.Style_Get() == 7);
        Assert.Equal("boss_red", Sprite("boss"));
        // The sp read here is the baseline: passing from style 7 to style 11 is expected to cost
        // exactly 30 of it.
        int sp = Get<Char_move>("Char").sp;
        Until(() => boss.Style_Get() == 11);
        Assert.Equal(sp - 30, Get<Char_move>("Char").sp);
        Assert.Equal("boss", Sprite("boss"));
        Until(() => boss.Style_Get() == 13);
        Until(() => Loaded("scene/choose/Choose_your_character"));
        Assert.Equal(3, Char_move.life);
    }

    [Fact]
    public void RedChargeSparesThePlayerWhileFlashing()
    {
        Choose("scene/main/stage1_boss", 3, 3);
        boss_1_move boss = Get<boss_1_move>("boss");
        Run("wait 1", "hold touch");
        Until(() => boss.Style_Get() == 7);
        // Zeroing sp while setting a long invincible count shows that life stays at 3 through the
        // red charge because of the flashing, not because of sp.
        Get<Char_move>("Char").sp = 0;
        Char_move.invincible_count = 600;
        Until(() => boss.Style_Get() == 11);
        Assert.Equal(3, Char_move.life);
    }

    [Fact]
    public void RespawnMovesThePlayerTheBossAndTheNeedleBack()
    {
        Go("scene/main/stage1_boss", 3, 2);
        // After Go has finished the countdown, the player is moved to x 190; one step later the
        // player, boss and needle are all expected back at fixed positions.
        Player.transform.position = new Vector3(190, 0, 0);
        Run("wait 1");
        Assert.Equal(30f, Player.transform.position.x, 3);
        Assert.Equal(-150f, GameObject.Find("boss").transform.position.x);
        Assert.Equal(140f, GameObject.Find("needle").transform.position.x);
    }

    [Fact]
    public void BossNeedleTakesALifeAndGoesOnceSeenAndOutOfView()
    {
        Go("scene/main/stage1_boss", 3, 2);
        GameObject prefab = Get<boss_1_move>("boss").needle;
        Assert.Null(GameObject.Find(prefab.name));
        // Three needles are placed: one at the origin, where it costs a life within two steps, one
        // at x 8 and one at x 60. After 200 steps only the one at x 60 is still in
        // GameObject.loaded.
        Object.Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity);
        GameObject seen = Object.Instantiate(prefab, new Vector3(8, 5, 0), Quaternion.identity);
        GameObject unseen = Object.Instantiate(prefab, new Vector3(60, 5, 0), Quaternion.identity);
        Run("wait 2");
        Assert.Equal(2, Char_move.life);
        Run("wait 200");
        Assert.DoesNotContain(seen, GameObject.loaded);
        Assert.Contains(unseen, GameObject.loaded);
    }
}

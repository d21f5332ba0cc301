using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CharMoveTests
{
    [Fact]
    public void RunRaisesTheSpeedToThirtyAndBrakeLowersIt()
    {
        GameObject.loaded.Clear();
        GameObject ground = new GameObject("ground") { layer = 8 };
        ground.AddComponent<BoxCollider2D>().size = new Vector2(1000, 2);
        GameObject player = new GameObject("Char") { tag = "Player" };
        player.transform.position = new Vector3(0, 2, 0);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        for (int i = 0; i < 4; i++) player.AddComponent<AudioSource>();
        Char_move move = player.AddComponent<Char_move>();
        move.groundLayer = 1 << 8;
        player.SendMessage("Start");
        Char_move.ready = true;
        float before = 0;
        for (int i = 0; i < 400; i++)
        {
            Physics2D.Simulate(1 / 60f);
            move.Run();
            player.SendMessage("Update");
            if (i == 0) before = Char_move.player_speed;
        }
        Assert.Equal(0.3f, before, 3);
        Assert.Equal(1, move.Get_Ground());
        Assert.Equal(29.9f, Char_move.player_speed, 3);
        move.Brake();
        Assert.True(Char_move.player_speed < 29.9f);
    }
}

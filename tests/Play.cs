using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays through the host as a user at `dotnet run --project example` does.
public abstract class Play
{
    protected readonly StringWriter output = new StringWriter();
    protected readonly Host host;

    /// <summary>
    /// xUnit makes a new instance for each test, so each gets its own host and output. Statics such
    /// as Char_move.life are shared, which is why the assembly turns off parallel runs.
    /// </summary>
    protected Play()
    {
        host = new Host(output);
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines) host.Command(line);
    }

    // Loads a stage as go_next does, with that character chosen.
    protected void Choose(string scene, int stage, int character)
    {
        // Set before Load so the loaded scene starts with them.
        status.stage_num = stage;
        status.character_num = character;
        host.Load(scene);
    }

    // The same, then waits for the go.
    protected void Go(string scene, int stage, int character)
    {
        Choose(scene, stage, character);
        // The go shows on the 141st frame after the load, as
        // ReadySignLetsThePlayerRunAndTheHudFollows checks.
        Run("wait 141");
    }

    protected void Until(Func<bool> done)
    {
        // Capped at 5000 frames, so a condition never met fails the assertion instead of hanging.
        for (int i = 0; i < 5000 && !done(); i++) Run("wait 1");
        Assert.True(done());
    }

    protected static GameObject Player => GameObject.Find("Char");

    /// <summary>
    /// List.Find gives null for an unknown name, so this throws NullReferenceException.
    /// </summary>
    protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    protected static string Sprite(string name) => Get<SpriteRenderer>(name).sprite.name;

    /// <summary>
    /// output only grows, so once a scene has loaded this stays true for the rest of the test.
    /// </summary>
    protected bool Loaded(string scene) => output.ToString().Contains("scene: " + scene);
}

// The jobs of JOBS.md, each run through the start's scenes and input on the stand-in's frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Object.Instantiate names each copy after the original with (Clone) appended, so the planted
    /// copies go by this name.
    /// </summary>
    const string Plant = "Plant(Clone)";

    static int Plants => Engine.objects.Count(o => o.name == Plant);

    static string Show(string name) => Program.Show(Program.Find(name));

    /// <summary>
    /// This shows the first and second plant copies in list order, and Find throws if there are
    /// fewer than two.
    /// </summary>
    static string Both => Show(Plant) + " | " + Show(Plant + "#2");

    static void Run(params string[] lines) => Array.ForEach(lines, Program.Run);

    /// <summary>
    /// Every test starts from scene 0 through Program.Start, which clears Engine.objects. Play then
    /// presses the menu's StartGame before running its own lines.
    /// </summary>
    static void Play(params string[] lines)
    {
        Program.Start();
        Run(new[] { "button Menu StartGame" }.Concat(lines).ToArray());
    }

    [Fact]
    public void MenuMusic()
    {
        Program.Start();
        Assert.Contains("clip MenuMusic playing loop", Show("Menu"));
    }

    [Fact]
    public void MovingBetweenScenes()
    {
        Program.Start();
        Run("button Menu Credits");
        Assert.Equal("Credits", Engine.objects.Single().name);
        Run("button Credits BackToMenu", "button Menu StartGame");
        Assert.NotNull(GameObject.Find("Sun"));
        Run("button GameManager MainMenu");
        Assert.Equal("Menu", Engine.objects.Single().name);
    }

    [Fact]
    public void Quit()
    {
        // Main reads from this reader. Once Quit sets isPlaying to false the loop stops, so the
        // StartGame line never runs and no Sun exists.
        Console.SetIn(new StringReader("button Menu Quit\nbutton Menu StartGame"));
        Program.Main();
        Assert.False(Application.isPlaying || GameObject.Find("Sun") != null);
    }

    [Fact]
    public void Background()
    {
        Play();
        Assert.Contains("sprite Garden", Show("GameManager"));
        Run("button GameManager backGroundSelect 2");
        Assert.Contains("sprite Night", Show("GameManager"));
    }

    [Fact]
    public void ChoosingAPlant()
    {
        Play("button GameManager PlantSelect 2", "click Pot1");
        Assert.Contains("sprite Fern", Show(Plant));
    }

    [Fact]
    public void PlantingOnePlantAPotWhilePaused()
    {
        Play("click Pot1", "click Pot1", "key Space", "click Pot2");
        Assert.Equal(1, Plants);
        // Build puts Pot1 at (-4, -3), so the plant is expected at its pot's position.
        Assert.Matches(@"at \(-4, -3\) .*sprite Daisy .*trigger DaisyDance", Show(Plant));
        Assert.Matches("sprite (Clay|Blue|Stone)Pot", Show("Pot1"));
    }

    [Fact]
    public void RemovingOnlyWhilePaused()
    {
        Play("click Pot0", "key Space", "rightclick " + Plant);
        Assert.Equal(1, Plants);
        Run("key Space", "rightclick " + Plant);
        Assert.Equal(0, Plants);
        Run("click Pot0");
        Assert.Equal(1, Plants);
    }

    [Fact]
    public void PlayAndPause()
    {
        Play("key Space");
        Assert.Contains("PauseTrack", Show("PlayButton"));
        Run("click Pot0", "button GameManager PlantSelect 1", "click Pot2", "button GameManager Play", "wait 3");
        Assert.Contains("PlayTrack", Show("PlayButton"));
        // Daisy has volume 1, and Tulip, chosen with PlantSelect 1, has 0.75. The comma after 1
        // comes from the ", " that Show puts between components.
        Assert.Matches("playing volume 1,.*playing volume 0.75", Both);
        Run("key Space");
        Assert.Contains("PauseTrack", Show("PlayButton"));
        Assert.DoesNotContain("playing", Both);
    }

    [Fact]
    public void TheSunDecidesTheSound()
    {
        // The stub camera maps screen point (240, 540) to world (-12, 0), the x of Pot0, while
        // Pot2 is at x = 4.
        Play("click Pot0", "click Pot2", "key Space", "drag Sun 240 540");
        Assert.Matches("DaisyFar.*DaisyNear", Both);
        Run("wait 1.5");
        Assert.Matches("DaisyNear.*DaisyFar", Both);
    }

    [Fact]
    public void Muting()
    {
        Play("click Pot0", "click Pot1", "click " + Plant, "key Space");
        Assert.Matches("alpha 1, .* playing volume 1, .* speed 1", Show(Plant));
        Run("click " + Plant);
        Assert.Matches("alpha 0.5, .* muted .* speed 0", Show(Plant));
        Run("click " + Plant);
        Assert.Matches("alpha 1, .* playing volume 1, .* speed 1", Show(Plant));
        Run("click " + Plant, "click " + Plant + "#2", "key Space");
        Assert.DoesNotContain("alpha 0.5", Both);
    }

    [Fact]
    public void TheSun()
    {
        // (1200, 840) maps to (4, 5). (1920, 0) would map to (16, -9), so the test expects the Sun
        // to be held at (15, -4).
        Play("drag Sun 1200 840");
        Assert.Contains("at (4, 5)", Show("Sun"));
        Run("drag Sun 1920 0");
        Assert.Contains("at (15, -4)", Show("Sun"));
        // wait 1 runs 50 frames.
        Run("key R", "wait 1");
        Assert.Contains("at (0, 5) turn 27,", Show("Sun"));
    }

    [Fact]
    public void TimedRemoval()
    {
        // 2.98 seconds rounds to 149 frames and 0.02 to exactly one, so the removal is pinned to a
        // single frame.
        Play("wait 2.98");
        Assert.NotNull(GameObject.Find("Hint"));
        Run("wait 0.02");
        Assert.Null(GameObject.Find("Hint"));
    }
}

/*
 * Drives menu and panel scripts with simulated key presses and direct button calls. It checks time
 * scale, panel visibility, the arrow marker and which scene gets loaded. Cena builds a
 * GerenciaCena and keeps its click sound in a field, so a test can see whether it played. An empty
 * active-scene name means that no load has happened.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PanelTests : SceneTest
{
    /// <summary>
    /// Replaced on each Cena call. Tests check that it is playing after a scene change.
    /// </summary>
    AudioSource click;

    GerenciaCena Cena(int level = 1)
    {
        click = Sound("Click");
        return Add<GerenciaCena>(Obj("GerenciaCena"), "click_button", click, "faseAtualPlayerPrefs", level);
    }

    static GameObject[] Arrows() => new[] { Obj("Arrow0"), Obj("Arrow1"), Obj("Arrow2") };

    static string Scene() => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Press, one frame, release: the key is down for exactly one step.
    /// </summary>
    static void Tap(KeyCode key)
    {
        EngineHost.Press(key);
        Frames(1);
        EngineHost.Release(key);
    }

    [Fact]
    public void EscapePausesAndThePausePanelResumesOrRestartsInfinityMode()
    {
        Cena();
        GameObject panel = Obj("PausePanel");
        panel.SetActive(false);
        Add<EnterControll>(panel, "isInfintyMode", true, "isPausePanel", true, "textArrows", Arrows());
        Add<PauseMenu>(Obj("PauseMenu"), "pausePanel", panel);
        GameObject planet = Obj("Planet");
        planet.AddComponent<Rigidbody2D>();
        Add<Planetas>(planet, "lifeTime", 0.1f, "speedLifeTime", 1f);
        Frames(1);
        Tap(KeyCode.Escape);
        // Fifty 0.02 s frames make 1 s, ten times the planet's lifetime. Its survival shows that
        // scaled time is stopped while paused.
        Frames(50);
        Assert.Equal((0f, true), (Time.timeScale, panel.activeSelf));
        Assert.True(planet != null); // its 0.1 s lifetime stands still
        Tap(KeyCode.Escape);
        Assert.Equal((1f, false), (Time.timeScale, panel.activeSelf));

        Tap(KeyCode.Escape);
        Tap(KeyCode.Return); // option 0: resume
        // Five 0.02 s frames reach the planet's 0.1 s lifetime now that timeScale is back to 1.
        Frames(5);
        Assert.Equal((1f, false), (Time.timeScale, panel.activeSelf));
        Assert.True(planet == null);

        Tap(KeyCode.Escape);
        Tap(KeyCode.DownArrow);
        Tap(KeyCode.Return); // option 1: restart
        // Restart reloads InfinityMode and puts timeScale back to 1.
        Assert.Equal(("InfinityMode", 1f), (Scene(), Time.timeScale));
    }

    [Theory]
    [InlineData(KeyCode.UpArrow, 1, 2)] // -1 wraps to the last on the next frame
    [InlineData(KeyCode.W, 2, 1)]
    [InlineData(KeyCode.DownArrow, 1, 1)]
    [InlineData(KeyCode.S, 3, 0)] // 3 wraps to 0
    public void KeysMoveTheArrowAndWrap(KeyCode key, int presses, int shown)
    {
        GameObject[] arrows = Arrows();
        Add<EnterControll>(Obj("Panel"), "textArrows", arrows);
        for (int i = 0; i < presses; i++)
        {
            // The extra frame after each tap gives the wrap, which happens on the following frame,
            // time to settle. For example, W twice goes 0 to 2, then 2 to 1.
            Tap(key);
            Frames(1);
        }
        // Exactly one arrow, the one at index shown, must be active.
        Assert.Equal(arrows.Select((a, i) => i == shown), arrows.Select(a => a.activeSelf));
    }

    [Theory]
    [InlineData(true, "isGameOverPanel", 0, 7, "InfinityMode")]
    [InlineData(true, "isGameOverPanel", 1, 7, "TelaInicial")]
    [InlineData(true, "isPausePanel", 2, 7, "TelaInicial")]
    [InlineData(false, "isGameOverPanel", 0, 7, "Fase7")]
    [InlineData(false, "isGameOverPanel", 1, 7, "AdventureMode")]
    [InlineData(false, "isPausePanel", 1, 7, "Fase7")]
    [InlineData(false, "isPausePanel", 2, 7, "AdventureMode")]
    [InlineData(false, "isWinnerPanel", 0, 7, "Fase8")]
    [InlineData(false, "isWinnerPanel", 1, 7, "Fase7")]
    [InlineData(false, "isWinnerPanel", 2, 7, "AdventureMode")]
    [InlineData(false, "isWinnerPanel", 0, 25, "Fase25")] // the next level is capped at 25
    public void SpaceDoesTheChosenOptionOfItsModeAndPanel(bool infinity, string panel, int option, int level, string scene)
    {
        // level sets faseAtualPlayerPrefs, which names the Fase scene. The winner's next level is
        // level + 1, so 7 gives Fase8.
        Cena(level);
        Add<PauseMenu>(Obj("PauseMenu"), "pausePanel", Obj("PausePanel"));
        Add<EnterControll>(Obj("Panel"), infinity ? "isInfintyMode" : "isAdventureMode", true, panel, true,
            "valorButton", option, "textArrows", Arrows());
        // Space is held, not released, and one frame is enough for the chosen option to load its
        // scene.
        EngineHost.Press(KeyCode.Space);
        Frames(1);
        Assert.Equal(scene, Scene());
    }

    [Theory]
    [InlineData(false, "fase4")]
    [InlineData(true, "fase5")] // lowercase "fase", unlike EnterControll's "Fase"
    public void MudaCeneLevelLoadsThisOrTheNextLevel(bool next, string scene)
    {
        GerenciaCena cena = Cena(4);
        Frames(1);
        // false reloads level 4 and true loads level 5. The click sound is expected to play in
        // both cases.
        cena.MudaCeneLevel(next);
        Frames(1);
        Assert.Equal((scene, true), (Scene(), click.isPlaying));
    }

    [Fact]
    public void TimeToLoadSceneLoadsItsSceneWithTheClickWhenTheTimeIsUp()
    {
        Cena();
        Add<TimeToLoadScene>(Obj("Loader"), "timeToLoadScene", 1f, "nameProxScene", "TelaInicial");
        // Three 0.25 s frames reach 0.75 s, short of the 1 s delay, so nothing loads yet. The
        // fourth frame reaches 1 s.
        Frames(3, 0.25f);
        Assert.Equal(("", false), (Scene(), click.isPlaying));
        Frames(1, 0.25f);
        Assert.Equal(("TelaInicial", true), (Scene(), click.isPlaying));
    }

    [Fact]
    public void EscapeGoesBackToTheMenu()
    {
        Add<VoltarAoMenu>(Obj("VoltarAoMenu"));
        Frames(1);
        // An empty name shows that no scene has loaded before Escape is pressed.
        Assert.Equal("", Scene());
        EngineHost.Press(KeyCode.Escape);
        Frames(1);
        Assert.Equal("TelaInicial", Scene());
    }

    [Fact]
    public void SairEndsTheRunAndUrlOpenOpensTheAddress()
    {
        GerenciaCena cena = Cena();
        // UrlOpen is checked through what it writes to the console. Standard output is captured
        // around just that call and then restored.
        TextWriter stdout = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        cena.UrlOpen("https://store.example");
        Console.SetOut(stdout);
        Assert.Contains("OpenURL https://store.example", log.ToString());
        Frames(1);
        cena.Sair();
        // Run asks for ten more frames. Time.time staying at the single 0.02 s frame stepped
        // earlier shows that none of them ran.
        EngineHost.Run(10);
        Assert.Equal(0.02f, Time.time); // no frame after the click
    }
}

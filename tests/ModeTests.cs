/*
 * Plays game-mode scenarios and checks what the scene scripts produce after a few engine frames.
 * Each test seeds PlayerPrefs, builds a scene with BuildPlay or with hand-added components, and
 * sets serialized fields by name through Set. It then steps frames and compares spawned clone
 * names, UI texts, saved prefs and Steam stats. Timing matters: several tests step 0.25 s frames
 * so that timers cross their thresholds on known frames.
 */
using System.Linq;
using System.Reflection;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ModeTests : SceneTest
{
    /// <summary>
    /// Strips the "(Clone)" suffix and joins the names with spaces. The assertions compare this
    /// string directly, so they rely on the order in which FindGameObjectsWithTag returns the
    /// clones.
    /// </summary>
    static string Clones() => string.Join(" ", GameObject.FindGameObjectsWithTag("Untagged")
        .Select(go => go.name).Where(n => n.EndsWith("(Clone)")).Select(n => n.Replace("(Clone)", "")));

    [Theory]
    [InlineData(1, "Ship1")]
    [InlineData(101, "Special1")] // from 100 on: specialPlayers[n - 100]
    public void InfinityModeSpawnsTheSavedShipAndDronesAndKeepsScoreAndCrystals(int selected, string ship)
    {
        PlayerPrefs.SetInt("playerSelected", selected);
        // aju02Selected is never set, so it reads as 0. The expected drones are therefore DroneA1
        // and DroneB0.
        PlayerPrefs.SetInt("aju01Selected", 1);
        PlayerPrefs.SetInt("MAXSCORE", 20);
        PlayerPrefs.SetInt("MYCRISTALS", 5);
        Play play = BuildPlay(infinityMode: true);
        Transform pivot = Obj("pivotDrones").transform;
        // Each kind gets two prefabs, at indexes 0 and 1. The saved selection picks one by index,
        // so a wrong pick shows up in the clone names.
        GameObject[] Prefabs(string name) => new[] { Prefab(name + "0"), Prefab(name + "1") };
        Set(play.Game, "isSpawnPlayer", true, "players", Prefabs("Ship"), "isSpawnSpecialPlayer", true, "specialPlayers", Prefabs("Special"),
            "isSpawnAju01", true, "aju01", Prefabs("DroneA"), "pivotSpawnAju01", pivot,
            "isSpawnAju02", true, "aju02", Prefabs("DroneB"), "pivotSpawnAju02", pivot);
        // One frame is enough for the saved ship and drones to spawn and for the saved max score
        // and crystals to be shown.
        Frames(1);
        Assert.Equal(ship + " DroneA1 DroneB0", Clones());
        Assert.Equal(("20", "5"), (play.Game.maxScoreText.text, play.Game.myCristalsText.text));

        // A score of 30 beats the saved 20, so both the max text and MAXSCORE become 30. The 2 new
        // crystals add to the saved 5, giving 7.
        play.Game.UpdateScoreText(30);
        play.Game.UpdateCristals(2);
        Assert.Equal(("30", "30", "7"), (play.Game.scoreText.text, play.Game.maxScoreText.text, play.Game.myCristalsText.text));
        Assert.Equal((30, 7), (PlayerPrefs.GetInt("MAXSCORE"), PlayerPrefs.GetInt("MYCRISTALS")));
        // In infinity mode the score is also expected to reach the StatScore Steam stat.
        SteamUserStats.GetStat("StatScore", out int stat);
        Assert.Equal(30, stat);
    }

    [Theory]
    [InlineData(false, false, 30)] // adventure: the max score is kept
    [InlineData(true, true, 0)]    // after game over nothing counts
    public void ScoreRaisesTheMaxScoreOnlyInInfinityModeBeforeGameOver(bool infinity, bool gameOver, int score)
    {
        PlayerPrefs.SetInt("MAXSCORE", 20);
        Play play = BuildPlay(infinity);
        Frames(1);
        // Set after the first frame, once the controller has started.
        play.Game.isGameOver = gameOver;
        play.Game.UpdateScoreText(30);
        // MAXSCORE stays 20 in both cases. Adventure counts the 30 in totalScore without saving
        // it, while after game over even totalScore stays 0.
        Assert.Equal((score, 20), (play.Game.totalScore, PlayerPrefs.GetInt("MAXSCORE")));
    }

    [Theory]
    [InlineData(-1f, "")] // before phase 1 only the random timers outside the phases run
    [InlineData(99f, "Meteor1")]
    [InlineData(100f, "Meteor2 Box2")] // inicioFase2
    [InlineData(200f, "Meteor2 Canhao3")] // inicioFase3: phase 2's box gun stops
    [InlineData(40000f, "Meteor2 Canhao3 Final")]
    [InlineData(80000f, "Meteor2 Canhao3 Final Final2")]
    public void Spawn01SpawnsByPhase(float time, string spawned)
    {
        Add<GerenciaCena>(Obj("GerenciaCena"));
        Spawn01 spawn = Obj("Spawn01").AddComponent<Spawn01>();
        Transform blank = Prefab("Blank").transform;
        // Every public Transform field first gets the Blank prefab, so no spawn slot is left null.
        // The six checked slots then get their own named prefabs.
        foreach (FieldInfo f in typeof(Spawn01).GetFields().Where(f => f.FieldType == typeof(Transform))) f.SetValue(spawn, blank);
        string[] names = { "Meteor1", "Meteor2", "Box2", "Canhao3", "Final", "Final2" };
        string[] fields = { "meteor", "_2meteor", "_2boxGun", "_3enemyCanhao", "finalEnemy", "finalEnemy02" };
        for (int i = 0; i < names.Length; i++) EngineHost.Set(spawn, fields[i], Prefab(names[i]).transform);
        // speedGeneralTime 0: curGeneralTime stays put and every timer, at 0, fires in the first frame.
        Set(spawn, "curGeneralTime", time, "inicioFase2", 100f, "inicioFase3", 200f);
        Frames(1);
        // Names are listed in the order of the names array and only when at least one clone
        // exists. For example, a time of 200 gives "Meteor2 Canhao3" however many of each spawned.
        Assert.Equal(spawned, string.Join(" ", names.Where(n => Count("Untagged", n + "(Clone)") > 0)));
    }

    [Fact]
    public void SpecialShipsUnlockByMaxScoreAndLevel()
    {
        PlayerPrefs.SetInt("MAXSCORE", 25);
        PlayerPrefs.SetInt("faseAtual", 5);
        PlayerPrefs.SetInt("102", 1); // locked again below its score
        BuildPlay(infinityMode: true);
        // MAXSCORE 25 meets the first two thresholds, 25 included, but not 30 or 40. Keys 100 and
        // 101 become 1 and keys 102 and 103 become 0. faseAtual 5 meets the level-5 requirement
        // for key 104.
        Add<UnlockeSpecialPlayer>(Obj("Unlock"), "scoreNecessario01", 10, "scoreNecessario02", 25,
            "scoreNecessario03", 30, "scoreNecessario04", 40, "levelNecessario01", 5);
        Frames(1);
        Assert.Equal(new[] { 1, 1, 0, 0, 1 }, new[] { "100", "101", "102", "103", "104" }.Select(k => PlayerPrefs.GetInt(k)));
    }

    /// <summary>
    /// Builds SpawnFases with one enemy timer at speed 1, which the tests expect to fire at 0.5 s
    /// and 1 s, with every pivot on one object. The caller's field pairs are applied afterwards, so
    /// they override these defaults.
    /// </summary>
    static void Fases(params object[] fields)
    {
        Transform pivot = Obj("pivot").transform;
        SpawnFases fases = Add<SpawnFases>(Obj("SpawnFases"), "speedGeneralTime", 1f, "isSpawn01", true, "timeSpawn01", 0.5f,
            "curTimeSpawn01", 0.5f, "speedSpawn01", 1f, "_01", Prefab("Enemy").transform, "pivot01", pivot,
            "pivotWinner", pivot, "pivotGameOver", pivot);
        Set(fases, fields);
    }

    [Fact]
    public void AdventureLevelSpawnsUntilTheWinnerObjectRewardsAndSavesTheLevel()
    {
        PlayerPrefs.SetInt("MYCRISTALS", 5);
        Play play = BuildPlay();
        // A win is expected to add cristalsWinner 10 to the saved 5 and to save level 3.
        Set(play.Cena, "cristalsWinner", 10, "faseAtualPlayerPrefs", 3);
        Text finalScore = Text("FinalScoreWinner");
        Add<WinnerController>(play.WinnerPanel, "finalScoreWinner", finalScore);
        GameObject winner = Prefab("Winner");
        Add<ShowWinnerPanel>(winner);
        Fases("timeWinner", 10f, "isSpawnWinner", true, "showWinner", winner, "timeShowWinner", 1f);
        // The first 0.25 s frame starts every script before the score is set.
        Frames(1, 0.25f);
        // The score is set before the win so that the winner panel's final score shows 40.
        play.Game.UpdateScoreText(40);
        // Eight more 0.25 s frames bring the clock to 2.25 s, well past the winner object's
        // arrival.
        Frames(8, 0.25f);
        // Enemies at 0.5 s and 1 s; the winner object comes at 1 s, its Start wins and stops the spawns.
        Assert.Equal(2, Count("Untagged", "Enemy(Clone)"));
        Assert.True(play.WinnerPanel.activeSelf);
        Assert.Equal(("40", "15"), (finalScore.text, play.Game.myCristalsText.text));
        Assert.Equal((3, 15), (PlayerPrefs.GetInt("faseAtual"), PlayerPrefs.GetInt("MYCRISTALS")));
    }

    [Fact]
    public void SpawnsStopAfterTimeWinnerAndTheGameOverObjectEndsTheLevel()
    {
        Play play = BuildPlay();
        GameObject gameOver = Prefab("GameOver");
        Add<ShowGameOverPanel>(gameOver);
        Fases("timeWinner", 0.5f, "isSpawnGameOver", true, "showGameOver", gameOver, "timeShowGameOver", 1.5f);
        // Seven 0.25 s frames bring the clock to 1.75 s.
        Frames(7, 0.25f);
        // One enemy at 0.5 s, none after timeWinner; the game-over object comes at 1.5 s and starts a frame later.
        Assert.Equal(1, Count("Untagged", "Enemy(Clone)"));
        Assert.True(play.GameOverPanel.activeSelf);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AWinBlocksALaterGameOver(bool won)
    {
        Play play = BuildPlay();
        Frames(1);
        if (won) play.Cena.ShowWinnerPanel();
        play.Cena.ShowGameOver();
        // Without a win, ShowGameOver sets isGameOver and opens the panel. After ShowWinnerPanel,
        // both stay false.
        Assert.Equal((!won, !won), (play.Cena.isGameOver, play.GameOverPanel.activeSelf));
    }

    [Theory]
    [InlineData(10, 7, 10, false)] // a lower level won keeps the saved one
    [InlineData(5, 7, 7, false)]
    [InlineData(24, 25, 25, true)] // AchiLevel25 once the saved level is 25
    public void TheSavedLevelOnlyRises(int saved, int won, int expected, bool achieved)
    {
        PlayerPrefs.SetInt("faseAtual", saved);
        Play play = BuildPlay();
        // faseAtualPlayerPrefs is the level just won. The saved faseAtual becomes the larger of
        // the two: 10 against 7 keeps 10, and 5 against 7 gives 7.
        Set(play.Cena, "faseAtualPlayerPrefs", won);
        Frames(1);
        play.Cena.ShowWinnerPanel();
        SteamUserStats.GetAchievement("AchiLevel25", out bool got);
        Assert.Equal((expected, achieved), (PlayerPrefs.GetInt("faseAtual"), got));
    }

    [Fact]
    public void LevelButtonsUnlockUpToTheSavedLevel()
    {
        // A saved level of 1 opens buttons 0 and 1 only, showing their texts and hiding their
        // locks.
        PlayerPrefs.SetInt("faseAtual", 1);
        var buttons = new Button[3];
        var texts = new Text[3];
        var locks = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            buttons[i] = Obj("Button").AddComponent<Button>();
            texts[i] = Text("Text");
            locks[i] = Add<Image>(Obj("Lock"));
        }
        Add<FasesController>(Obj("Fases"), "faseButton", buttons, "textButton", texts, "imageButton", locks);
        Frames(1);
        // Button i opens when faseAtual >= i.
        Assert.Equal(new[] { true, true, false }, buttons.Select(b => b.interactable));
        Assert.Equal(new[] { true, true, false }, texts.Select(t => t.gameObject.activeSelf));
        Assert.Equal(new[] { false, false, true }, locks.Select(l => l.gameObject.activeSelf));
    }
}

/*
 * Checks settings, achievements, developer keys and camera scripts using the SceneTest helpers.
 * Language tests build a title text whose two entries are English and Portuguese. Sound, music,
 * tutorial and reset tests call the public button methods directly and read mutes, volumes, panels
 * and PlayerPrefs. Achievement tests destroy Boss-built enemies and read Steam achievements and
 * stats, which SceneTest's constructor resets before each test. Developer-key tests hold several
 * keys at once and read the timer, spawns, wallet and ship state afterwards.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : SceneTest
{
    /// <summary>
    /// Distinct colors for the chosen and unchosen language buttons, so the assertion can tell
    /// which one was marked.
    /// </summary>
    static readonly Color On = new Color(1, 1, 0), Off = new Color(0, 0, 1);

    /// <summary>
    /// Returns false when the achievement cannot be read as well as when it is not set.
    /// </summary>
    static bool Achieved(string name) => SteamUserStats.GetAchievement(name, out bool achieved) && achieved;

    static Text MenuText()
    {
        Text text = Text("Title");
        // Index 0 is English and index 1 is Portuguese, each with its own font size. One assertion
        // therefore sees both the text and the size change.
        Add<SelectTxtLanguage>(text.gameObject, "textLanguages", new[] { "Play", "Jogar" }, "sizeTextLanguages", new[] { 40, 36 });
        return text;
    }

    /// <summary>An Enemy01 or EnemyPat boss with one health and an achievement.</summary>
    static T Boss<T>(int bossAtual) where T : Component, new()
    {
        GameObject go = Obj("Boss", "Enemy");
        go.AddComponent<Rigidbody2D>();
        // With health 1, a single TakeDamage(1) is expected to kill the boss. isSpawnCristal false
        // keeps crystals out of the kill.
        return Add<T>(go, "health", 1, "explosion", Prefab("Explosion").transform, "pivotExplosion", go.transform, "lifeTime", 100f,
            "speedLifeTime", 1f, "isSpawnCristal", false, "isAchievement", true, "bossAtual", bossAtual);
    }

    [Fact]
    public void ChoosingALanguageRewritesTheTextsAndMarksItsButton()
    {
        // Marks the first run as already done, so this test does not go through the
        // system-language pick checked in the next test.
        PlayerPrefs.SetInt("FirstLanguage", 1);
        Text title = MenuText();
        Button[] buttons = { Add<Button>(Add<Image>(Obj("English")).gameObject), Add<Button>(Add<Image>(Obj("Portugues")).gameObject) };
        SelectLanguage languages = Add<SelectLanguage>(Obj("Languages"), "color", new[] { On, Off }, "buttonLanguage", buttons);
        Frames(1);

        languages.SelectLanguages(1);
        Frames(1);

        // Language 1 gives "Jogar" at size 36 and is saved as LanguageAtual.
        Assert.Equal(("Jogar", 36, 1), (title.text, title.fontSize, PlayerPrefs.GetInt("LanguageAtual")));
        Assert.Equal(new[] { Off, On }, buttons.Select(b => b.image.color));
    }

    [Theory]
    [InlineData("pt-BR", 1, "Jogar")]
    [InlineData("fr-FR", 0, "Play")]
    public void FirstRunTakesTheSystemLanguageAndLaterRunsKeepTheSavedOne(string culture, int language, string text)
    {
        // The UI culture is process-wide, so it is restored in finally even when an assertion
        // fails.
        CultureInfo before = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        try
        {
            Text title = MenuText();
            Frames(1);
            // pt-BR maps to language 1, while fr-FR falls back to 0, English.
            Assert.Equal((language, text), (PlayerPrefs.GetInt("LanguageAtual"), title.text));

            PlayerPrefs.SetInt("LanguageAtual", 1 - language); // the player picks the other one
            // Starts a new scene while PlayerPrefs keep the player's pick. That saved choice must
            // win over the system culture.
            EngineHost.Reset();
            MenuText();
            Frames(1);
            Assert.Equal(1 - language, PlayerPrefs.GetInt("LanguageAtual"));
        }
        finally { CultureInfo.CurrentUICulture = before; }
    }

    [Fact]
    public void SoundEffectsStartOnAndTheToggleMutesEverySourceUntilTurnedBackOn()
    {
        Text mark = Text("Mark");
        SoundEffectsController settings = Add<SoundEffectsController>(Obj("Settings"), "txt", mark, "clickButton", Sound("Click"));
        AudioSource shot = Sound("Shot"), extra = Sound("Extra");
        Add<SoundEffectsOnOff>(shot.gameObject, "isSoundEffect2", true, "soundEffect2", extra);
        Frames(1);
        // Sound starts on by default: the mark shows X and neither source is muted.
        Assert.Equal(("X", false, false), (mark.text, shot.mute, extra.mute));

        settings.SoundEffectsOnOff();
        Frames(1);
        // Toggling off mutes both the source and its soundEffect2 extra, and blanks the mark.
        Assert.Equal((" ", true, true), (mark.text, shot.mute, extra.mute));

        EngineHost.Reset(); // a later run starts from the saved "off"
        settings = Add<SoundEffectsController>(Obj("Settings"), "txt", mark = Text("Mark"), "clickButton", Sound("Click"));
        Frames(1);
        // From the saved off state, one toggle turns sound back on, shown by the X.
        settings.SoundEffectsOnOff();
        Frames(1);
        Assert.Equal("X", mark.text);
    }

    [Fact]
    public void MusicPlaysAtTheSavedVolumeShownOnTheSliderAndFollowsTheGame()
    {
        // A saved volume of 0.5 with isMusicVolume 1 is expected to set both the slider and the
        // music source at start.
        PlayerPrefs.SetFloat("musicVolume", 0.5f);
        PlayerPrefs.SetInt("isMusicVolume", 1);
        Play play = BuildPlay();
        AudioSource music = Sound("Music");
        music.gameObject.AddComponent<MusicController>();
        Slider slider = Add<Slider>(Obj("Slider"));
        Add<SliderMusic>(slider.gameObject, "sliderMusic", slider);
        Frames(1);
        Assert.Equal((0.5f, 0.5f, true), (slider.value, music.volume, music.isPlaying));

        play.Game.UpdateVolumeMusic(0.2f);
        Frames(1);
        // The new volume reaches the playing source and is saved to musicVolume.
        Assert.Equal((0.2f, 0.2f), (music.volume, PlayerPrefs.GetFloat("musicVolume")));
    }

    [Fact]
    public void ResetProgressAsksFirstThenClearsAchievementsAndPrefs()
    {
        BuildPlay();
        GameObject panel = Obj("PanelDelete");
        ResetProgress reset = Add<ResetProgress>(Obj("Reset"), "panelDelete", panel);
        PlayerPrefs.SetInt("MYCRISTALS", 9);
        SteamUserStats.SetAchievement("FirstKill");
        Frames(1);

        reset.ShowResetPanel();
        Assert.True(panel.activeSelf);
        reset.NoResetButton();
        // Answering no only closes the panel: crystals and achievements are untouched.
        Assert.Equal((false, 9, true), (panel.activeSelf, PlayerPrefs.GetInt("MYCRISTALS"), Achieved("FirstKill")));
        reset.ShowResetPanel();
        reset.YesResetButton();
        // Answering yes closes the panel, clears PlayerPrefs (MYCRISTALS reads 0) and clears the
        // FirstKill achievement.
        Assert.Equal((false, 0, false), (panel.activeSelf, PlayerPrefs.GetInt("MYCRISTALS"), Achieved("FirstKill")));
    }

    [Fact]
    public void TutorialButtonsFollowTheSavedTutorialAndIgnoreUnknownNames()
    {
        GameObject[] okay = { Obj("OkInfinity"), Obj("OkFase1") }, infinity = { Obj("NotShown"), Obj("Shown") };
        TutorialControl tutorial = Add<TutorialControl>(Obj("Tutorial"), "isButtonsOkay", true, "buttonsOkay", okay,
            "isInfinityMode", true, "buttonsInfinityMode", infinity);
        (bool, bool, bool, bool) Active() => (okay[0].activeSelf, okay[1].activeSelf, infinity[0].activeSelf, infinity[1].activeSelf);

        tutorial.UpdateTutorialAtual("Fase1");
        Frames(1);
        // Fase1 shows only its own okay button, the second one. The infinity buttons are still as
        // created.
        Assert.Equal((false, true, true, false), Active());
        tutorial.UpdateTutorialAtual("Other");
        tutorial.UpdateIsShowTutorialIM();
        Frames(1);
        // The unknown name leaves the okay buttons as they were, while UpdateIsShowTutorialIM
        // swaps NotShown for Shown.
        Assert.Equal((false, true, false, true), Active());
        tutorial.UpdateTutorialAtual("InfinityMode");
        Frames(1);
        // InfinityMode switches the visible okay button to the first.
        Assert.Equal((true, false, false, true), Active());
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void KillsScoreAndLevel25UnlockAchievementsAndStatsOnlyOffMobile(int isMobile, bool unlocked)
    {
        PlayerPrefs.SetInt("IsMobile", isMobile);
        Play play = BuildPlay(infinityMode: true);
        // Level 25 lets ShowWinnerPanel unlock AchiLevel25, and bossAtual 2 maps to KillBoss02.
        EngineHost.Set(play.Cena, "faseAtualPlayerPrefs", 25);
        Enemy01 boss = Boss<Enemy01>(2);
        Frames(1);

        boss.TakeDamage(1);
        play.Game.UpdateScoreText(30);
        play.Cena.ShowWinnerPanel();

        Assert.Equal(new[] { unlocked, unlocked, unlocked }, new[] { "FirstKill", "KillBoss02", "AchiLevel25" }.Select(Achieved));
        // Only a successful GetStat that returns exactly one boss counts as unlocked.
        Assert.Equal(unlocked, SteamUserStats.GetStat("StatBosses", out int bosses) && bosses == 1);
        Assert.Equal(unlocked, SteamUserStats.GetStat("StatScore", out int score) && score == 30);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    public void EachPatrollingBossUnlocksItsOwnAchievement(int bossAtual)
    {
        BuildPlay();
        EnemyPat boss = Boss<EnemyPat>(bossAtual);
        boss.timeIntro = 100;
        Frames(1);

        boss.TakeDamage(1);

        // Only the KillBoss0 achievement for this boss's number is set. Boss 2 is covered by the
        // Enemy01 test above.
        Assert.Equal(new[] { 1, 3, 4, 5 }.Select(b => b == bossAtual), new[] { 1, 3, 4, 5 }.Select(b => Achieved("KillBoss0" + b)));
        Assert.False(SteamUserStats.GetStat("StatBosses", out _)); // counted in infinity mode only
    }

    [Fact]
    public void AchievementAndMusicOutliveASceneLoadAndLaterCopiesAreDestroyed()
    {
        Play play = BuildPlay();
        AudioSource music = Sound("Music");
        music.gameObject.AddComponent<MusicController>();
        Frames(1);
        // Loading another scene destroys GameController, but the first Achievement and the music
        // are expected to survive.
        SceneManager.LoadScene("Menu");
        Frames(1);
        Assert.True(play.Game == null && play.Achievement != null && music != null);

        Play level25 = BuildPlay(); // the next level, with its own Achievement and SteamManager
        Set(level25.Cena, "faseAtualPlayerPrefs", 25);
        MusicController secondMusic = Sound("Music").gameObject.AddComponent<MusicController>();
        Frames(1);
        // The new scene's copies are destroyed, leaving the first Achievement as
        // Achievement.instance.
        Assert.True(level25.Achievement == null && secondMusic == null);
        Assert.Same(play.Achievement, Achievement.instance);
        level25.Cena.ShowWinnerPanel(); // Steam stays on after the copy's SteamManager leaves
        Assert.True(Achieved("AchiLevel25"));
    }

    [Fact]
    public void SteamScriptLogsThePersonaName()
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        GameObject steam = Obj("Steam");
        steam.AddComponent<SteamManager>();
        steam.AddComponent<SteamScript>();
        // The console is captured only around the frame in which SteamScript starts, and restored
        // in finally.
        Console.SetOut(log);
        try { Frames(1); }
        finally { Console.SetOut(console); }
        Assert.Contains(SteamFriends.GetPersonaName(), log.ToString());
    }

    [Fact]
    public void DeveloperKeysSetTimerSpawnBossAndGiveCrystalsScoreAmmoShieldAttack()
    {
        Play play = BuildPlay(ship: ShipPrefab());
        Spawn01 spawn = Add<Spawn01>(Obj("Spawn01"));
        spawn.enabled = false; // only its timer is read here
        Obj("pivotSpawn01", x: 2, y: 5);
        Add<DevPower>(Obj("Dev"), "boss01", Prefab("Boss01", "Enemy").transform);
        GameObject drone = Obj("Drone", "Aju");

        foreach (KeyCode key in new[] { KeyCode.Alpha2, KeyCode.P, KeyCode.Q, KeyCode.T, KeyCode.W, KeyCode.E, KeyCode.R, KeyCode.Alpha6 })
            EngineHost.Press(key);
        // All eight keys stay held for both frames, so keys that act each frame act twice.
        Frames(2);

        Assert.Equal(12000f, spawn.curGeneralTime);
        // The boss clone appears at pivotSpawn01's position, (2, 5).
        Assert.Equal(new Vector3(2, 5, 0), GameObject.Find("Boss01(Clone)").transform.position);
        Assert.Equal((12, 4), (play.Game.myCristals, play.Game.totalScore)); // Q and T count every frame held
        Assert.Equal(1, play.Ship.GetComponent<Player>().ammo);
        Assert.True(GameObject.Find("Shild") != null); // the shield, found only when active
        // The object tagged Aju is destroyed and attack is switched on.
        Assert.True(drone == null && play.Controller.controllerIsAttack);
    }

    [Theory]
    [InlineData(KeyCode.Alpha7, 2, 29)]
    [InlineData(KeyCode.Alpha8, 101, 117)]
    [InlineData(KeyCode.Alpha9, 201, 213)]
    public void WeaponKeysPickAShotOfTheirTier(KeyCode key, int low, int high)
    {
        Play play = BuildPlay(ship: ShipPrefab());
        Add<DevPower>(Obj("Dev"));
        EngineHost.Press(key);
        Frames(1);

        // Only the tier range is checked because the pick varies. The fixed seed from SceneTest's
        // constructor keeps each run the same.
        Assert.InRange(play.Ship.GetComponent<AttackPlayer>().tiroAtual, low, high);
    }

    [Fact]
    public void TimerKeysResetOrStopTheSpawnTimerAndPauseAndAttackKeysToggle()
    {
        ControllerPlayer controller = Obj("ControllerPlayer").AddComponent<ControllerPlayer>();
        Spawn01 spawn = Add<Spawn01>(Obj("Spawn01"), "curGeneralTime", 500f, "isStopCurGeneral", true);
        spawn.enabled = false;
        Add<DevPower>(Obj("Dev"));
        (float, bool, float, bool) Tap(KeyCode timerKey)
        {
            // Each tap holds the timer key together with Alpha5 and Alpha6 for one frame, then
            // releases all three.
            KeyCode[] keys = { timerKey, KeyCode.Alpha5, KeyCode.Alpha6 };
            foreach (KeyCode key in keys) EngineHost.Press(key);
            Frames(1);
            foreach (KeyCode key in keys) EngineHost.Release(key);
            return (spawn.curGeneralTime, spawn.isStopCurGeneral, Time.timeScale, controller.controllerIsAttack);
        }

        // Alpha1 zeroes the timer and clears the stop flag, while the other two keys pause and
        // turn attack on. On the next tap, Alpha4 sets -10 and stops the timer, and the same two
        // keys undo the pause and the attack.
        Assert.Equal((0f, false, 0f, true), Tap(KeyCode.Alpha1));
        Assert.Equal((-10f, true, 1f, false), Tap(KeyCode.Alpha4));
        controller.SetIsAttack(1); // the touch attack held while the toggle is off
        Frames(1);
        Assert.True(controller.controllerIsAttack);
    }

    [Theory]
    [InlineData(1920, 1200, 0f, 0.05f, 1f, 0.9f)] // taller than 16:9: letterbox
    [InlineData(2560, 1080, 0.125f, 0f, 0.75f, 1f)] // wider: pillarbox
    public void CameraKeepsSixteenByNineWhenTheScreenChanges(int width, int height, float x, float y, float w, float h)
    {
        Camera camera = Obj("Main Camera", "MainCamera").AddComponent<Camera>();
        camera.gameObject.AddComponent<CameraResolution>();
        // The resolution is global, so finally puts it back to 1920x1080 even when an assertion
        // fails.
        try
        {
            Frames(1);
            Screen.SetResolution(width, height, true);
            Frames(1);
            // 1920x1200 is 1.6 against 16/9 ≈ 1.778, so the height is 1.6 / 1.778 = 0.9 and y =
            // 0.05. 2560x1080 is ≈ 2.370, so the width is 1.778 / 2.370 = 0.75 and x = 0.125.
            Rect rect = camera.rect;
            // Rounding to four places absorbs floating-point error.
            Assert.Equal(new[] { x, y, w, h }, new[] { rect.x, rect.y, rect.width, rect.height }.Select(v => MathF.Round(v, 4)));
        }
        finally { Screen.SetResolution(1920, 1080, true); }
    }
}

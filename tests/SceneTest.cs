using System;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds scenes from the real scripts on the engine stand-in, as a Unity scene file would: objects,
/// components, serialized fields set through EngineHost.Set, prefabs marked with EngineHost.Prefab.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest()
    {
        EngineHost.Reset();
        PlayerPrefs.DeleteAll();
        SteamUserStats.ResetAllStats(true);
        UnityEngine.Random.InitState(1);
    }

    public void Dispose() => EngineHost.Reset();

    protected static GameObject Obj(string name, string tag = "Untagged", Transform parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>Sets serialized fields: ("name", value) pairs.</summary>
    protected static void Set(object target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2) EngineHost.Set(target, (string)fields[i], fields[i + 1]);
    }

    /// <summary>Adds a component and sets its serialized fields: ("name", value) pairs.</summary>
    protected static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
    {
        T component = go.AddComponent<T>();
        Set(component, fields);
        return component;
    }

    protected static AudioSource Sound(string name) => Obj(name).AddComponent<AudioSource>();

    /// <summary>An object with a body and a collider.</summary>
    protected static GameObject Body(string name, string tag = "Untagged", float x = 0, float y = 0)
    {
        GameObject go = Obj(name, tag, x: x, y: y);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>();
        return go;
    }

    /// <summary>An asset with a pivot child, a body and a collider, marked as a prefab.</summary>
    protected static GameObject Prefab(string name, string tag, out Transform pivot)
    {
        GameObject go = Body(name, tag);
        pivot = Obj("pivot", parent: go.transform).transform;
        return EngineHost.Prefab(go);
    }

    protected static GameObject Prefab(string name, string tag = "Untagged") => Prefab(name, tag, out _);

    /// <summary>Active scene objects with this tag and name (copies are named name + "(Clone)").</summary>
    protected static int Count(string tag, string name) => GameObject.FindGameObjectsWithTag(tag).Count(go => go.name == name);

    protected static void Frames(int count, float dt = 0.02f)
    {
        for (int i = 0; i < count; i++) EngineHost.Step(dt);
    }

    protected static Text Text(string name) => Add<Text>(Obj(name));

    /// <summary>
    /// The objects every play scene holds: the camera with ScreenShake2D, GerenciaCena with its
    /// panels, GameController with its texts, Achievement with SteamManager, ControllerPlayer, the
    /// life bar, the damage feedback and the drones' pivot.
    /// </summary>
    protected static Play BuildPlay(bool infinityMode = false, GameObject ship = null)
    {
        var play = new Play();
        play.Camera = Obj("Main Camera", "MainCamera", y: 1);
        play.Camera.AddComponent<Camera>();
        play.Shake = Add<ScreenShake2D>(play.Camera);
        play.GameOverPanel = Obj("GameOverPanel");
        play.GameOverPanel.SetActive(false);
        play.WinnerPanel = Obj("WinnerPanel");
        play.WinnerPanel.SetActive(false);
        play.Cena = Add<GerenciaCena>(Obj("GerenciaCena"), "click_button", Sound("Click"),
            "gameOverPanel", play.GameOverPanel, "winnerPanel", play.WinnerPanel, "faseAtualPlayerPrefs", 1);
        GameObject achievement = Obj("Achievement");
        achievement.AddComponent<SteamManager>();
        play.Achievement = achievement.AddComponent<Achievement>();
        play.Controller = Obj("ControllerPlayer").AddComponent<ControllerPlayer>();
        Add<Image>(Obj("LifeBar"));
        Text("TextLife");
        GameObject feedbackDamage = Obj("FeedbackDamage");
        GameObject feedbackD = Obj("FeedbackD", parent: feedbackDamage.transform);
        feedbackD.SetActive(false);
        Add<FeedbackDamage>(feedbackDamage, "isObjFather", true, "feedBackDamage", feedbackD);
        Obj("pivotAju", y: -3);
        GameObject pivotSpawnPlayer = Obj("pivotSpawnPlayer", y: -4);
        play.Game = Add<GameController>(Obj("GameController"), "isInfintyMode", infinityMode,
            "scoreText", Text("Score"), "maxScoreText", Text("MaxScore"), "finalScoreText", Text("FinalScore"),
            "myCristalsText", Text("MyCristals"), "pivotSpawnPlayer", pivotSpawnPlayer.transform);
        if (ship != null)
        {
            EngineHost.Set(play.Game, "isSpawnPlayer", true);
            EngineHost.Set(play.Game, "players", new[] { ship });
        }
        return play;
    }

    /// <summary>
    /// A ship prefab: Player, AttackPlayer (tiroAtual 1 fires the given shot), AjuPlayer,
    /// ShildPlayer with its Shild child, body, collider, hurt sound, tag Player.
    /// </summary>
    protected static GameObject ShipPrefab(Transform shot = null, float health = 5)
    {
        GameObject ship = Prefab("Ship", "Player", out Transform pivot);
        pivot.localPosition = new Vector3(0, 0.5f, 0);
        ship.AddComponent<AudioSource>();
        Add<Player>(ship, "rig", ship.GetComponent<Rigidbody2D>(), "speed", 5f, "speedY", 5f,
            "feedback", Prefab("ShipExplosion").transform, "pivotFeedback", pivot,
            "distanciaParaColetarCristal", 3f, "forcaAtracaoCristals", 10f,
            "maxHealth", health, "health", health, "maxAmmo", 5);
        Add<AttackPlayer>(ship, "shoots", new[] { shot ?? Prefab("Shot").transform }, "pivotShoot", pivot, "timeShoot", 0.25f);
        Add<AjuPlayer>(ship);
        GameObject shild = Obj("Shild", parent: ship.transform);
        shild.SetActive(false);
        Add<ShildPlayer>(ship, "shild", shild);
        return ship;
    }

    protected class Play
    {
        public GameObject Camera, GameOverPanel, WinnerPanel;
        public ScreenShake2D Shake;
        public GerenciaCena Cena;
        public GameController Game;
        public Achievement Achievement;
        public ControllerPlayer Controller;

        public GameObject Ship => GameObject.FindGameObjectWithTag("Player");
    }
}

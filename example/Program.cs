// The start: one adventure level built as a Unity scene would hold it, from the real scripts on the
// engine stand-in (fields set through EngineHost.Set, prefabs marked with EngineHost.Prefab, no art),
// then played for 40 seconds with Space held and the ship moving left and right.
using System;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;

PlayerPrefs.DeleteAll(); // no save: every run prints the same numbers
UnityEngine.Random.InitState(1);

// Main Camera
GameObject camera = Obj("Main Camera", "MainCamera", y: 1);
camera.AddComponent<Camera>();
camera.AddComponent<ScreenShake2D>();
camera.AddComponent<CameraResolution>();

// GerenciaCena with its panels (inactive), and the pause panel
GameObject gameOverPanel = Panel("GameOverPanel", "isGameOverPanel", 2);
GameObject winnerPanel = Panel("WinnerPanel", "isWinnerPanel", 3);
Add<WinnerController>(winnerPanel, "finalScoreWinner", Text("FinalScoreWinner", winnerPanel));
Add<GerenciaCena>(Obj("GerenciaCena"), "click_button", Obj("Click").AddComponent<AudioSource>(),
    "gameOverPanel", gameOverPanel, "winnerPanel", winnerPanel, "faseAtualPlayerPrefs", 1, "cristalsWinner", 50);
Add<PauseMenu>(Obj("PauseMenu"), "pausePanel", Obj("PausePanel", active: false));

// Prefabs: feedbacks, shots, crystal, enemies, pickups, drone, winner object
Transform explosion = Prefab("Explosion", out _, body: false).AddComponent<Explosion>().transform;
Transform feedback = Add<FeedBackShoot>(Prefab("FeedbackShoot", out _, body: false), "lifeTime", 0.2f).transform;

Transform Shot(string name, int damage, int speed)
{
    GameObject shot = Prefab(name, out Transform pivot, "Shoot");
    Add<Shoot01>(shot, "shootDamage", damage, "tempoDeVida", 1.5f, "curTempoDeVida", 1f, "speed", speed,
        "feedbackShoot", feedback, "pivotFeedbackShoot", pivot);
    return shot.transform;
}
// tiroAtual 1 fires Shoot01; the guns of BoxGun (2 to 29) a stronger, faster shot
Transform[] shoots = new[] { Shot("Shoot01", 1, 600) }.Concat(Enumerable.Repeat(Shot("Shoot02", 2, 800), 28)).ToArray();

GameObject enemyShot = Prefab("ShootEnemy", out Transform enemyShotPivot, "EnemyShoot");
Add<Shoot01Enemy>(enemyShot, "shootDamage", 1, "speed", 200, "tempoDeVida", 3f, "curTempoDeVida", 1f,
    "feedbackShoot", feedback, "pivotFeedbackShoot", enemyShotPivot);

GameObject cristal = Prefab("Cristal", out _, "Cristal", body: false).AddComponent<CircleCollider2D>().gameObject;

GameObject meteor = Prefab("Meteoro", out Transform meteorPivot, "Enemy");
Add<Meteoro>(meteor, "explosion", explosion, "pivotExplosion", meteorPivot, "damage", 1, "health", 2, "speed", 100f,
    "score", 10, "rotationMeteor", Obj("Sprite", parent: meteor).transform, "speedRotationMeteoro", 90f,
    "lifeTime", 10f, "speedLifeTime", 1f, "cristal", cristal.transform);

GameObject enemy = Prefab("Enemy01", out Transform enemyPivot, "Enemy01");
Add<Enemy01>(enemy, "enemyDamage", 1, "explosion", explosion, "pivotExplosion", enemyPivot, "health", 3, "speed", 75f,
    "score", 25, "lifeTime", 12f, "speedLifeTime", 1f, "isShooter", true, "shoot", enemyShot.transform,
    "pivotShoot", enemyPivot, "timeShoot", 2f, "curTimeShoot", 1f, "cristal", cristal.transform);

GameObject boxGun = Prefab("BoxGun", out Transform boxPivot, "BoxGun");
Add<BoxGun>(boxGun, "explosion", explosion, "pivotExplosion", boxPivot, "colected", feedback, "health", 1,
    "speed", 75f, "lifeTime", 10f, "speedLifeTime", 1f);

GameObject drone = Prefab("Aju01", out _, "Aju");
Add<Aju01>(drone, "rigAju", drone.GetComponent<Rigidbody2D>(), "speedRig", 2f, "timeIntro", 1f, "speedIntro", 50f);

GameObject showWinner = Prefab("ShowWinner", out _, body: false).AddComponent<ShowWinnerPanel>().gameObject;

// The ship
GameObject ship = Prefab("Ship", out Transform shipPivot, "Player");
shipPivot.localPosition = new Vector3(0, 0.5f, 0);
ship.AddComponent<AudioSource>();
Add<Player>(ship, "rig", ship.GetComponent<Rigidbody2D>(), "speed", 4f, "speedY", 4f, "feedback", explosion,
    "pivotFeedback", shipPivot, "distanciaParaColetarCristal", 15f, "forcaAtracaoCristals", 8f,
    "maxHealth", 10f, "health", 10f, "maxAmmo", 5, "ammo", 3);
Add<AttackPlayer>(ship, "shoots", shoots, "pivotShoot", shipPivot, "timeShoot", 0.2f);
AjuPlayer ajuPlayer = ship.AddComponent<AjuPlayer>();
for (int i = 1; i <= 5; i++) EngineHost.Set(ajuPlayer, "aju0" + i, drone.transform);
Add<ShildPlayer>(ship, "shild", Obj("Shild", parent: ship, active: false));

// GameController and the objects the ship finds
GameController game = Add<GameController>(Obj("GameController"), "isSpawnPlayer", true, "players", new[] { ship },
    "pivotSpawnPlayer", Obj("pivotSpawnPlayer", y: -4).transform, "scoreText", Text("Score"),
    "maxScoreText", Text("MaxScore"), "finalScoreText", Text("FinalScore", gameOverPanel), "myCristalsText", Text("MyCristals"));
Text("TextLife");
Obj("Achievement").AddComponent<SteamManager>().gameObject.AddComponent<Achievement>();
Obj("ControllerPlayer").AddComponent<ControllerPlayer>();
Obj("LifeBar").AddComponent<Image>();
GameObject feedbackDamage = Obj("FeedbackDamage");
Add<FeedbackDamage>(feedbackDamage, "isObjFather", true, "feedBackDamage", Obj("FeedbackD", parent: feedbackDamage, active: false));
Obj("pivotAju", y: -3);

// SpawnFases: meteors, shooting enemies and gun boxes until 28 s, the winner object at 30 s
Add<SpawnFases>(Obj("SpawnFases"), "speedGeneralTime", 1f, "timeWinner", 28f,
    "isSpawnWinner", true, "showWinner", showWinner, "timeShowWinner", 30f, "pivotWinner", Obj("pivotWinner").transform,
    "isSpawn01", true, "timeSpawn01", 1.5f, "curTimeSpawn01", 1f, "speedSpawn01", 1f, "_01", meteor.transform, "pivot01", Obj("pivot01").transform,
    "isSpawn02", true, "timeSpawn02", 3f, "curTimeSpawn02", 3f, "speedSpawn02", 1f, "_02", enemy.transform, "pivot02", Obj("pivot02").transform,
    "isSpawn03", true, "timeSpawn03", 8f, "curTimeSpawn03", 6f, "speedSpawn03", 1f, "_03", boxGun.transform, "pivot03", Obj("pivot03").transform);

// Play: Space held, the ship steered right and left in turns of 3 seconds
string[] tags = { "Player", "Enemy", "Enemy01", "Shoot", "EnemyShoot", "Cristal", "BoxGun", "Aju" };
EngineHost.Press(KeyCode.Space);
for (int frame = 1; frame <= 2000; frame++)
{
    bool right = (frame + 75) / 150 % 2 == 0;
    EngineHost.Release(right ? KeyCode.LeftArrow : KeyCode.RightArrow);
    EngineHost.Press(right ? KeyCode.RightArrow : KeyCode.LeftArrow);
    EngineHost.Step(0.02f);
    if (frame % 250 != 0) continue;
    AttackPlayer attack = GameObject.FindGameObjectWithTag("Player")?.GetComponent<AttackPlayer>();
    Console.WriteLine($"{frame / 50,2} s  score {game.totalScore}  crystals {game.myCristals}  life {game.life}  " +
        $"ammo {game.ammoAtual}/{game.maxAmmoAtual}  tiroAtual {(attack != null ? attack.tiroAtual : 0)}  " +
        $"objects {tags.Sum(t => GameObject.FindGameObjectsWithTag(t).Length)}");
}

var achievements = Enumerable.Range(1, 5).Select(i => "KillBoss0" + i).Prepend("FirstKill").Append("AchiLevel25");
Console.WriteLine($"winner panel shown: {winnerPanel.activeSelf}");
Console.WriteLine($"saved faseAtual {PlayerPrefs.GetInt("faseAtual")}, MYCRISTALS {PlayerPrefs.GetInt("MYCRISTALS")}");
Console.WriteLine("achievements: " + string.Join(", ", achievements.Where(a => SteamUserStats.GetAchievement(a, out bool got) && got)));

static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null, float y = 0, bool active = true)
{
    var go = new GameObject(name) { tag = tag };
    go.transform.SetParent(parent?.transform);
    go.transform.position = new Vector3(0, y, 0);
    go.SetActive(active);
    return go;
}

// Adds a component and sets its serialized fields: ("name", value) pairs.
static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
{
    T component = go.AddComponent<T>();
    for (int i = 0; i < fields.Length; i += 2) EngineHost.Set(component, (string)fields[i], fields[i + 1]);
    return component;
}

static Text Text(string name, GameObject parent = null) => Obj(name, parent: parent).AddComponent<Text>();

// An asset with a pivot child and, if it moves, a body and a collider.
static GameObject Prefab(string name, out Transform pivot, string tag = "Untagged", bool body = true)
{
    GameObject go = Obj(name, tag);
    pivot = Obj("pivot", parent: go).transform;
    if (body)
    {
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>();
    }
    return EngineHost.Prefab(go);
}

// An inactive panel with an EnterControll in adventure mode and its arrows.
static GameObject Panel(string name, string kind, int options)
{
    GameObject panel = Obj(name, active: false);
    GameObject[] arrows = Enumerable.Range(0, options).Select(i => Obj("Arrow" + i, parent: panel)).ToArray();
    Add<EnterControll>(panel, "isAdventureMode", true, kind, true, "textArrows", arrows);
    return panel;
}

/*
 * Runs a game scene as a static singleton that other objects reach through instance. In Awake it
 * spawns the selected player and both helper objects, with PlayerPrefs indices choosing the
 * prefabs. In Start it loads the saved best score, crystals and music volume into fields and UI
 * texts. The public Update methods are then called during play to add score and crystals,
 * persisting each change at once while the game is not over. MusicController reads musicVolume
 * from here every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public bool isInfintyMode;//True = Infinty Mode / False = History Mode
    public bool isGameOver;

    [SerializeField]
    [Header("Spawn Player")]
    private bool isSpawnPlayer;
    [SerializeField]
    private GameObject[] players;
    [SerializeField]
    private Transform pivotSpawnPlayer;

    [Header("Spawn Special Player")]
    [SerializeField]
    private bool isSpawnSpecialPlayer;
    [SerializeField]
    private GameObject[] specialPlayers;

    [Header("Spawn Aju01")]
    [SerializeField]
    private bool isSpawnAju01;
    [SerializeField]
    private GameObject[] aju01;
    [SerializeField]
    private Transform pivotSpawnAju01;

    [Header("Spawn Aju02")]
    [SerializeField]
    private bool isSpawnAju02;
    [SerializeField]
    private GameObject[] aju02;
    [SerializeField]
    private Transform pivotSpawnAju02;

    public int totalScore;
    public Text scoreText;
    public int maxScore;
    public Text maxScoreText;

    public Text finalScoreText;

    /// <summary>
    /// Set in Start, so it is not yet assigned while any object's Awake runs.
    /// </summary>
    public static GameController instance;

    public float life;
    public Text lifeText;

    public int maxAmmoAtual;
    public int ammoAtual;

    public int myCristals;
    public Text myCristalsText;

    public float musicVolume;

    private void Start()
    {
        instance = this;

        // Achievement is only touched when "IsMobile" is 0. The same check guards the score stat
        // below.
        if (PlayerPrefs.GetInt("IsMobile") == 0) { Achievement.instance.statBosses = 0; }

        maxScore = PlayerPrefs.GetInt("MAXSCORE");
        maxScoreText.text = maxScore.ToString();
        Debug.Log(PlayerPrefs.GetInt("MAXSCORE"));

        myCristals = PlayerPrefs.GetInt("MYCRISTALS");
        myCristalsText.text = myCristals.ToString();

        lifeText = GameObject.Find("TextLife").GetComponent<Text>();

        // Awake runs before Start, so on first launch this reads the inspector value that Awake
        // just stored.
        musicVolume = PlayerPrefs.GetFloat("musicVolume");

        // The first time through, this turns "SoundEffectsOnOff" on and sets a flag so it is not
        // forced again.
        if (PlayerPrefs.GetInt("isSoundEffects") == 0) { PlayerPrefs.SetInt("SoundEffectsOnOff", 1); PlayerPrefs.SetInt("isSoundEffects", 1); }

        PlayerPrefs.Save();
    }

    private void Awake()
    {
        SpawnPlayer();
        SpawnAju01();
        SpawnAju02();

        // On first launch, this seeds the saved music volume with the inspector value of
        // musicVolume and marks it as written.
        if (PlayerPrefs.GetInt("isMusicVolume") == 0)
        {
            PlayerPrefs.SetFloat("musicVolume", musicVolume);
            PlayerPrefs.SetInt("isMusicVolume", 1);
            PlayerPrefs.Save();
        }

    }

    private void Update()
    {
        // This caps ammo once per frame, so a value raised above the maximum elsewhere is clamped
        // by the next frame.
        if (ammoAtual > maxAmmoAtual)
        {
            ammoAtual = maxAmmoAtual;
        }
    }

    /// <summary>
    /// Adds proxScore to the running total and refreshes the score texts. The best score rises only
    /// in infinite mode. With maxScore 50, a total of 40 plus 20 gives 60, which becomes the new
    /// best. In history mode the total can pass the best without changing it. MAXSCORE is saved on
    /// every call. Calls made after game over are ignored.
    /// </summary>
    public void UpdateScoreText(int proxScore)
    {
        if (!isGameOver)
        {
            totalScore += proxScore;

            if (totalScore >= maxScore)
            {
                if (isInfintyMode)
                {
                    maxScore = totalScore;

                    if (PlayerPrefs.GetInt("IsMobile") == 0) { Achievement.instance.SetStat("StatScore", maxScore); }
                }
                
                       
            }

            scoreText.text = totalScore.ToString();
            finalScoreText.text = totalScore.ToString();
            maxScoreText.text = maxScore.ToString();
            PlayerPrefs.SetInt("MAXSCORE", maxScore);
            PlayerPrefs.Save();
        }
 
    }

    /// <summary>
    /// Crystals are saved to PlayerPrefs after every pickup, so they carry over between runs.
    /// Pickups made after game over are ignored.
    /// </summary>
    public void UpdateCristals(int proxCristal)
    {       
        if (!isGameOver)
        {
            myCristals += proxCristal;
            myCristalsText.text = myCristals.ToString();
            PlayerPrefs.SetInt("MYCRISTALS", myCristals);
            PlayerPrefs.Save();
        }
    }

    public void UpdateLifeText()
    {
        // Negative life is clamped to 0 here, so the displayed value never goes below zero.
        if (life <0)
        {
            life = 0;
        }
        lifeText.text = life.ToString();
    }

    private void SpawnPlayer()
    {
        // Values below 100 index players directly, and values from 100 upward index specialPlayers
        // with 100 subtracted. For example, 102 spawns specialPlayers[2].
        if (PlayerPrefs.GetInt("playerSelected") < 100)
        {
            if (isSpawnPlayer)
            {
                Instantiate(players[PlayerPrefs.GetInt("playerSelected")], pivotSpawnPlayer.position, pivotSpawnPlayer.rotation);
            }

        }else if (PlayerPrefs.GetInt("playerSelected") >= 100)
        {
            if (isSpawnSpecialPlayer)
            {
                Instantiate(specialPlayers[PlayerPrefs.GetInt("playerSelected") - 100], pivotSpawnPlayer.position, pivotSpawnPlayer.rotation);
            }
        }

    }

    private void SpawnAju01()
    {
        // The saved index "aju01Selected" must be within the aju01 array. The same holds for aju02
        // below.
        if (isSpawnAju01) { Instantiate(aju01[PlayerPrefs.GetInt("aju01Selected")], pivotSpawnAju01.position, pivotSpawnAju01.rotation); }

    }

    private void SpawnAju02()
    {
        if (isSpawnAju02) { Instantiate(aju02[PlayerPrefs.GetInt("aju02Selected")], pivotSpawnAju02.position, pivotSpawnAju02.rotation); }

    }

    /// <summary>
    /// Sets the value that MusicController applies every frame and writes it to PlayerPrefs without
    /// calling Save.
    /// </summary>
    public void UpdateVolumeMusic(float volume)
    {
        musicVolume = volume;
        PlayerPrefs.SetFloat("musicVolume", musicVolume);
    }
    
}

/*
 * Scene-flow singleton that loads scenes with a click sound and shows the game-over and winner
 * panels. On a win it stores the highest level reached. Once isWinner is set, ShowGameOver does
 * nothing, so a win blocks a later game over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GerenciaCena : MonoBehaviour
{
    public static GerenciaCena instance;
    [SerializeField]
    private AudioSource click_button;

    [Header("GameOverPanel")]
    public GameObject gameOverPanel;
    public bool isGameOver;
    [Header("WinnerPanel")]
    public GameObject winnerPanel;
    public bool isWinner;
    public int cristalsWinner;
    public int faseAtualPlayerPrefs;
    private int proxFase;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // Computed once from the Inspector level number. Later changes to faseAtualPlayerPrefs do
        // not update it.
        proxFase = 1 + faseAtualPlayerPrefs;
    }

    public void ShowGameOver()
    {
        if (!isWinner)
        {
            isGameOver = true;
            gameOverPanel.SetActive(true);
        }
    }

    public void ShowWinnerPanel()
    {
        isWinner = true;
        GameController.instance.UpdateCristals(cristalsWinner);

        // The saved level is only ever raised. For example, with 10 saved and level 7 won, 10 is
        // kept.
        if (faseAtualPlayerPrefs > PlayerPrefs.GetInt("faseAtual"))
        {
            PlayerPrefs.SetInt("faseAtual", faseAtualPlayerPrefs);
            PlayerPrefs.Save();
        }
        // The achievement unlocks only when IsMobile is 0 and the saved level is exactly 25.
        if(PlayerPrefs.GetInt("IsMobile") == 0)
        {
            if (PlayerPrefs.GetInt("faseAtual") == 25)
            {
                Achievement.instance.UnlockAchivement("AchiLevel25");
            }
        }
        
        winnerPanel.SetActive(true);
    }

    public void MudaCena(string nomeCena)
    {
        click_button.Play();
        SceneManager.LoadScene(nomeCena);
    }

    public void MudaCeneLevel(bool isProxLevel)
    {
        click_button.Play();
        if (!isProxLevel)
        {
            SceneManager.LoadScene("fase" + faseAtualPlayerPrefs);
        }
        else
        {
            SceneManager.LoadScene("fase" + proxFase);
        }
    }

    public void Sair()
    {
        Application.Quit();
    }

    public void UrlOpen(string urlTxt)
    {
        Application.OpenURL(urlTxt);
    }

   
}

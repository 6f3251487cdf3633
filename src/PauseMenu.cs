/*
 * Pauses the game on Escape through Time.timeScale and shows the pause panel; Escape again or
 * ResumeGame resumes. RestartGame sets the time scale back to 1 and loads a scene through the scene
 * manager singleton.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    public static PauseMenu instance;
    [SerializeField]
    private GameObject pausePanel;
    private bool isPause;

    void Start()
    {
        instance = this;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!isPause)
            {
                isPause = true;
                Time.timeScale = 0;
                pausePanel.SetActive(true);
            }
            else
            {
                ResumeGame();
            }
        }
    }

    public void ResumeGame()
    {
        isPause = false;
        Time.timeScale = 1;
        pausePanel.SetActive(false);
    }

    public void RestartGame(string nomeCena)
    {
        Time.timeScale = 1;
        GerenciaCena.instance.MudaCena(nomeCena);
    }
}

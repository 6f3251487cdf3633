/*
 * Drives keyboard navigation of the pause, game-over and winner panels. When the component is
 * flagged as the touch-control holder, it instead toggles a GameObject according to the stored
 * platform setting. Each frame SelectButton wraps and moves the selected index. AplyButton then
 * shows the matching arrow, turns the index into one action flag for the configured mode and
 * panel, and on Enter or Space performs that action through the scene manager or the pause menu
 * singleton. Adventure mode reads the current level from the scene manager at start and builds
 * level scene names from it.
 */
using UnityEngine;

public class EnterControll : MonoBehaviour
{
    [Header("ControllerISMobile")]
    [SerializeField]
    private bool isControllerMobile;
    [SerializeField]
    private GameObject objectOnOff;

    [Header("InfinityMode")]
    [SerializeField]
    private bool isInfintyMode;

    [Header("AdventureMode")]
    [SerializeField]
    private bool isAdventureMode;
    /// <summary>
    /// These level numbers are used to build scene names. In adventure mode, Start overwrites them
    /// with values from the scene manager.
    /// </summary>
    [SerializeField]
    private int faseAtual;
    [SerializeField]
    private int proxFase;

    [Header("Others")]
    [SerializeField]
    private bool isGameOverPanel;
    [SerializeField]
    private bool isPausePanel;
    [SerializeField]
    private bool isWinnerPanel;
    /// <summary>
    /// AplyButton chooses these action flags from the selected index. Which flags are used depends
    /// on the mode and the panel.
    /// </summary>
    [SerializeField]
    private bool isResume;
    [SerializeField]
    private bool isRestart;
    [SerializeField]
    private bool isNextLevel;
    [SerializeField]
    private bool isMenu;
    [SerializeField]
    private bool isAdventure;
    /// <summary>
    /// Index of the selected option, matching positions in textArrows. SelectButton wraps it back
    /// into range.
    /// </summary>
    [SerializeField]
    private int valorButton;
    [SerializeField]
    private GameObject[] textArrows;

    // Start is called before the first frame update
    void Start()
    {
        if (isAdventureMode)
        {
            // Relies on the scene manager singleton's instance being assigned before this Start
            // runs. The next level is capped so that level 25 points to itself: faseAtual 25 gives
            // proxFase 25 rather than 26.
            faseAtual = GerenciaCena.instance.faseAtualPlayerPrefs;
            proxFase = GerenciaCena.instance.faseAtualPlayerPrefs + 1;
            if (proxFase > 25)
            {
                proxFase = faseAtual;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isControllerMobile)
        {
            // A stored value of 1 hides the object. Anything else shows it, including the default
            // 0 when the key is absent.
            if(PlayerPrefs.GetInt("IsMobile") == 1)
            {
                objectOnOff.SetActive(false);
            }
            else
            {
                objectOnOff.SetActive(true);
            }
        }
        else if(!isControllerMobile)
        {
            SelectButton();
            AplyButton();
        }
    }

    private void AplyButton()
    {
        // Only the arrow at the selected index is shown, so the order of the arrow array decides
        // which option each index means.
        for (int i = 0; i < textArrows.Length; i++)
        {
            if (i == valorButton)
            {
                textArrows[i].SetActive(true);
            }
            else
            {
                textArrows[i].SetActive(false);
            }
        }
        if (isInfintyMode)
        {
            // Game-over offers two options: 0 restarts and 1 returns to the main menu. The flags
            // persist between frames, so Enter acts on the last chosen option.
            if (isGameOverPanel)
            {
                if(valorButton == 0)
                {
                    isRestart = true;
                    isMenu = false;
                }
                else if (valorButton == 1)
                {
                    isRestart = false;
                    isMenu = true;
                }
            }
            else if (isPausePanel)
            {
                // Pause offers three options: 0 resumes, 1 restarts and 2 goes to the menu.
                // Exactly one flag is set, so only one action runs on confirm.
                if (valorButton == 0)
                {
                    isResume = true;
                    isRestart = false;
                    isMenu = false;
                }
                else if (valorButton == 1)
                {
                    isResume = false;
                    isRestart = true;
                    isMenu = false;
                }
                else if (valorButton == 2)
                {
                    isResume = false;
                    isRestart = false;
                    isMenu = true;
                }
            }
        }
        else if (isAdventureMode)
        {
            if (isGameOverPanel)
            {
                if (valorButton == 0)
                {
                    isRestart = true;
                    isAdventure = false;
                }
                else if (valorButton == 1)
                {
                    isRestart = false;
                    isAdventure = true;
                }
            }
            else if (isPausePanel)
            {
                if (valorButton == 0)
                {
                    isResume = true;
                    isRestart = false;
                    isAdventure = false;
                }
                else if (valorButton == 1)
                {
                    isResume = false;
                    isRestart = true;
                    isAdventure = false;
                }
                else if (valorButton == 2)
                {
                    isResume = false;
                    isRestart = false;
                    isAdventure = true;
                }
            }
            else if (isWinnerPanel)
            {
                // Winner offers three options: 0 loads the next level, 1 replays the current level
                // and 2 returns to the adventure screen.
                if (valorButton == 0)
                {
                    isNextLevel = true;
                    isRestart = false;
                    isAdventure = false;
                }
                else if (valorButton == 1)
                {
                    isNextLevel = false;
                    isRestart = true;
                    isAdventure = false;
                }
                else if (valorButton == 2)
                {
                    isNextLevel = false;
                    isRestart = false;
                    isAdventure = true;
                }
            }
        }

        // Enter or Space confirms. This check runs on every frame the component is active, so the
        // panel's active state decides when a confirmation can happen.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space))
        {
            if (isInfintyMode)
            {
                if (isGameOverPanel)
                {
                    if (isRestart)
                    {
                        GerenciaCena.instance.MudaCena("InfinityMode");
                    }
                    else if (isMenu)
                    {
                        GerenciaCena.instance.MudaCena("TelaInicial");
                    }
                }
                else if (isPausePanel)
                {
                    if (isResume)
                    {
                        PauseMenu.instance.ResumeGame();
                    }
                    else if (isRestart)
                    {
                        PauseMenu.instance.RestartGame("InfinityMode");
                    }
                    else if (isMenu)
                    {
                        PauseMenu.instance.RestartGame("TelaInicial");
                    }
                }
            }
            else if (isAdventureMode)
            {
                if (isGameOverPanel)
                {
                    if (isRestart)
                    {
                        // Scene names are built by concatenation; for example, faseAtual 7 loads
                        // "Fase7".
                        GerenciaCena.instance.MudaCena("Fase" + faseAtual);
                    }
                    else if (isAdventure)
                    {
                        GerenciaCena.instance.MudaCena("AdventureMode");
                    }
                }
                else if (isPausePanel)
                {
                    if (isResume)
                    {
                        PauseMenu.instance.ResumeGame();
                    }
                    else if (isRestart)
                    {
                        PauseMenu.instance.RestartGame("Fase" + faseAtual);
                    }
                    else if (isAdventure)
                    {
                        PauseMenu.instance.RestartGame("AdventureMode");
                    }
                }
                else if (isWinnerPanel)
                {
                    if (isNextLevel)
                    {
                        // Because proxFase is capped in Start, the next-level option on the last
                        // level reloads that same level.
                        PauseMenu.instance.RestartGame("Fase" + proxFase);
                    }
                    else if (isRestart)
                    {
                        PauseMenu.instance.RestartGame("Fase" + faseAtual);
                    }
                    else if (isAdventure)
                    {
                        PauseMenu.instance.RestartGame("AdventureMode");
                    }
                }
            }
        }
    }

    private void SelectButton()
    {
        // Wrapping runs before the key checks, so an index pushed past either end is brought back
        // on the next call. For example, with three arrows, going up from 0 gives -1, which
        // becomes 2 on the next frame.
        if(valorButton < 0)
        {
            valorButton = textArrows.Length - 1;
        }

        if(valorButton > (textArrows.Length - 1))
        {
            valorButton = 0;
        }

        if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
        {
            valorButton++;
        }

        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
        {
            valorButton--;
        }

    }

}

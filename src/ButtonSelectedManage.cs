/*
 * Runs a shop screen with five tab panels. Start loads the saved crystal count from PlayerPrefs
 * and publishes a static instance. Each frame, Update reads arrow and A/D keys, redraws the
 * crystal label, and shows the one panel whose index matches valorAba while hiding the rest. UI
 * buttons can also set the tab through SelectAbaShop, which plays a click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSelectedManage : MonoBehaviour
{
    /// <summary>
    /// Read from the MYCRISTALS key in Start (0 if the key is missing) and written to the label
    /// every frame, so changes made from outside appear on the next frame.
    /// </summary>
    public int valorCristalsOriginal;
    [SerializeField] private Text myCristalsTxt;
    /// <summary>
    /// Assigned only in Start, so it stays null for other scripts until this component has started.
    /// </summary>
    public static ButtonSelectedManage instance;
    [SerializeField] private int valorAba;
    /// <summary>
    /// Value the tab index wraps to when going left from 0; the panel switch only handles 0–4, so
    /// any wrapped index above 4 leaves the panels unchanged.
    /// </summary>
    [SerializeField] private int maxValorAba;
    [SerializeField] private GameObject aba00;
    [SerializeField] private GameObject aba01;
    [SerializeField] private GameObject aba02;
    [SerializeField] private GameObject aba03;
    [SerializeField] private GameObject aba04;
    [SerializeField] private AudioSource click_button;

    void Start()
    {
        instance = this;

        valorCristalsOriginal = PlayerPrefs.GetInt("MYCRISTALS");
    }

    void Update()
    {
        // Wrapping runs before the key increment. With maxValorAba 4, pressing right at 4 gives 5
        // for one frame, which matches no panel, and the value wraps to 0 on the next frame.
        ButtonSelectAba();

        myCristalsTxt.text = valorCristalsOriginal.ToString();

        // Each branch shows one panel and hides the other four; an index outside 0–4 matches no
        // branch and leaves the previous panels as they were.
        if (valorAba == 0)
        {
            aba00.SetActive(true);
            aba01.SetActive(false);
            aba02.SetActive(false);
            aba03.SetActive(false);
            aba04.SetActive(false);
        }

        else if (valorAba == 1)
        {
            aba00.SetActive(false);
            aba01.SetActive(true);
            aba02.SetActive(false);
            aba03.SetActive(false);
            aba04.SetActive(false);
        }

        else if (valorAba == 2)
        {
            aba00.SetActive(false);
            aba01.SetActive(false);
            aba02.SetActive(true);
            aba03.SetActive(false);
            aba04.SetActive(false);
        }

        else if (valorAba == 3)
        {
            aba00.SetActive(false);
            aba01.SetActive(false);
            aba02.SetActive(false);
            aba03.SetActive(true);
            aba04.SetActive(false);
        }

        else if (valorAba == 4)
        {
            aba00.SetActive(false);
            aba01.SetActive(false);
            aba02.SetActive(false);
            aba03.SetActive(false);
            aba04.SetActive(true);
        }
    }

    /// <summary>
    /// Takes a tab index, for example from a UI button event; indices outside 0–4 are ignored and
    /// play no sound.
    /// </summary>
    public void SelectAbaShop(int abaSelected)
    {
        if(abaSelected == 0)
        {
            valorAba = 0;
            click_button.Play();
        }

        else if(abaSelected == 1)
        {
            valorAba = 1;
            click_button.Play();
        }

        else if (abaSelected == 2)
        {
            valorAba = 2;
            click_button.Play();
        }

        else if (abaSelected == 3)
        {
            valorAba = 3;
            click_button.Play();
        }

        else if (abaSelected == 4)
        {
            valorAba = 4;
            click_button.Play();
        }
    }

    private void ButtonSelectAba()
    {
        // Going left from 0 gives -1, which becomes maxValorAba here on the following frame.
        if (valorAba < 0)
        {
            valorAba = maxValorAba;
        }

        if (valorAba > maxValorAba)
        {
            valorAba = 0;
        }

        //Teclas para direita
        if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D))
        {
            valorAba += 1;
        }

        //Teclas para esquerda
        if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A))
        {
            valorAba -= 1;
        }
    }
}

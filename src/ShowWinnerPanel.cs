/*
 * Shows the winner panel at start, or after a countdown when isBoss is set. In both cases it does
 * so only if the game is not already over.
 */
using UnityEngine;

public class ShowWinnerPanel : MonoBehaviour
{
    [SerializeField]
    private bool isBoss;
    [SerializeField]
    private float timeShowWinnerPanel;
    // Start is called before the first frame update
    void Start()
    {
        if (!isBoss && !GerenciaCena.instance.isGameOver)
        {
            GerenciaCena.instance.ShowWinnerPanel();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isBoss && !GerenciaCena.instance.isGameOver)
        {
            timeShowWinnerPanel -= 1 * Time.deltaTime;
            if(timeShowWinnerPanel <= 0)
            {
                GerenciaCena.instance.ShowWinnerPanel();
                // Clearing the flag stops the countdown, so the panel is shown only once.
                isBoss = false;
            }
        }
    }
}

/*
 * Copies the game controller's total score into a text element every frame, so the winner panel
 * always shows the current value.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinnerController : MonoBehaviour
{
    [SerializeField]
    public Text finalScoreWinner;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        finalScoreWinner.text = GameController.instance.totalScore.ToString();
    }
}

/*
 * Shows the game-over panel through the scene manager singleton as soon as this object starts.
 */
using UnityEngine;

public class ShowGameOverPanel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GerenciaCena.instance.ShowGameOver();
    }

    // Update is called once per frame
    void Update()
    {

    }
}

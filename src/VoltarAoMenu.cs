/*
 * Loads the main menu scene while Escape is held. GetKey is true on every frame the key is down,
 * not only the first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VoltarAoMenu : MonoBehaviour
{
    public static VoltarAoMenu instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("TelaInicial");
        }
    }
}

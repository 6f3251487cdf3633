using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicController : MonoBehaviour
{
    private static MusicController instance;
    private AudioSource music;

    private void Awake()
    {
        // Keeps one music player alive across scene loads. The first instance is kept and marked
        // DontDestroyOnLoad, and any later copy destroys itself.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(instance);
        }
        else
        {   
            Destroy(gameObject);
        }
       
    }

    void Start()
    {
        music = GetComponent<AudioSource>();
        music.Play();
    }

    void Update()
    {
        // This needs GameController.instance to be set in the current scene. The volume follows
        // GameController's musicVolume every frame.
        music.volume = GameController.instance.musicVolume;
    }
}

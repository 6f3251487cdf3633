/*
 * The instance flagged as parent turns the damage feedback object on whenever
 * isSpawnFeedbackDamage is raised. Other instances find the object named FeedbackD by name and can
 * turn it off.
 */
using UnityEngine;

public class FeedbackDamage : MonoBehaviour
{
    [SerializeField]
    private bool isObjFather;
    public bool isSpawnFeedbackDamage;
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private GameObject feedBackDamage;
    // Start is called before the first frame update
    void Start()
    {
        if (!isObjFather)
        {
            feedBackDamage = GameObject.Find("FeedbackD");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isObjFather)
        {
            if (isSpawnFeedbackDamage)
            {
                feedBackDamage.SetActive(true);
                // The flag is reset at once, so each request shows the feedback one time.
                isSpawnFeedbackDamage = false;
            }
        }
    }

    public void FeedbackDamageOnOff()
    {
        feedBackDamage.SetActive(false);
    }
}

/*
 * Spawns one randomly chosen object at a scene anchor whenever one of three boolean flags is
 * raised. Each flag draws from a different pool of the assigned Transforms. Start looks up the
 * anchor by name once. Update polls the flags every frame and clears each one after its spawn. The
 * three Spawn methods pick an index with Random.Range and instantiate the matching Transform at
 * the anchor's position and rotation. The pools overlap: the second mixes aju02 with the _2 set,
 * and the third mixes the first set, the _2 set and the _3 set.
 */
using UnityEngine;

public class AjuPlayer : MonoBehaviour
{
    //Ajus
    [Header("Ajus")]
    public Transform aju01;
    public Transform aju02;
    public Transform aju03;
    public Transform aju04;
    public Transform aju05;

    //2Ajus
    [Header("2Ajus")]
    public Transform aju01_2;
    public Transform aju02_2;
    public Transform aju03_2;
    public Transform aju04_2;
    public Transform aju05_2;
    public Transform aju06_2;

    //3Ajus
    [Header("3Ajus")]
    public Transform aju01_3;
    public Transform aju02_3;
    public Transform aju03_3;

    /// <summary>
    /// Anchor looked up once in Start; every spawn copies its position and rotation, so an object
    /// named "pivotAju" must exist in the scene when Start runs.
    /// </summary>
    private Transform pivotAju;
    /// <summary>
    /// One-shot requests, set from outside or in the Inspector; Update consumes each one in the
    /// frame it sees it.
    /// </summary>
    public bool spawnAju;
    public bool spawnAju02;
    public bool spawnAju03;

    void Start()
    {
        pivotAju = GameObject.Find("pivotAju").GetComponent<Transform>();
    }

    void Update()
    {
        // The flags are checked independently, so if all three are set in the same frame, three
        // objects spawn in that frame, in this order.
        if (spawnAju)
        {
            SpawnAju();
            // Cleared after spawning so one request yields exactly one object instead of one per
            // frame.
            spawnAju = false;
        }
        if (spawnAju02)
        {
            SpawnAju02();
            spawnAju02 = false;
        }
        if (spawnAju03)
        {
            SpawnAju03();
            spawnAju03 = false;
        }
    }

    void SpawnAju()
    {
        // Integer Random.Range excludes its upper bound, so this yields 1 to 5, one per branch
        // below, each with odds of 1 in 5.
        int proxAju = Random.Range(1, 6);

        if (proxAju == 1)
        {
            Instantiate(aju01, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 2)
        {
            Instantiate(aju02, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 3)
        {
            Instantiate(aju03, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 4)
        {
            Instantiate(aju04, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 5)
        {
            Instantiate(aju05, pivotAju.position, pivotAju.rotation);
            return;
        }
    }
    void SpawnAju02()
    {
        // Yields 1 to 7: value 1 spawns aju02 from the first set, and 2 to 7 spawn aju01_2 through
        // aju06_2, each at 1 in 7.
        int proxAju = Random.Range(1, 8);

        if (proxAju == 1)
        {
            Instantiate(aju02, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 2)
        {
            Instantiate(aju01_2, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 3)
        {
            Instantiate(aju02_2, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 4)
        {
            Instantiate(aju03_2, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 5)
        {
            Instantiate(aju04_2, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 6)
        {
            Instantiate(aju05_2, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 7)
        {
            Instantiate(aju06_2, pivotAju.position, pivotAju.rotation);
            return;
        }
    }
    void SpawnAju03()
    {
        // Yields 1 to 14: 1 to 5 pick the first set, 6 to 10 pick aju01_2 to aju05_2, 11 to 13
        // pick the _3 set and 14 picks aju06_2, so each has a 1 in 14 chance.
        int proxAju = Random.Range(1, 15);

        if (proxAju == 1)
        {
            Instantiate(aju01, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 2)
        {
            Instantiate(aju02, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 3)
        {
            Instantiate(aju03, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 4)
        {
            Instantiate(aju04, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 5)
        {
            Instantiate(aju05, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 6)
        {
            Instantiate(aju01_2, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 7)
        {
            Instantiate(aju02_2, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 8)
        {
            Instantiate(aju03_2, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 9)
        {
            Instantiate(aju04_2, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 10)
        {
            Instantiate(aju05_2, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 11)
        {
            Instantiate(aju01_3, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 12)
        {
            Instantiate(aju02_3, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 13)
        {
            Instantiate(aju03_3, pivotAju.position, pivotAju.rotation);
            return;
        }
        if (proxAju == 14)
        {
            Instantiate(aju06_2, pivotAju.position, pivotAju.rotation);
            return;
        }
    }
}

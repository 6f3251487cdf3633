/*
 * Fires two copies of shoot every timeSpawn seconds, one from each pivot. It uses either the
 * pivots' current rotations or, when isRandom is set, a fresh random whole-degree angle per pivot.
 */
using UnityEngine;

public class Spawner12 : MonoBehaviour
{
    [SerializeField] private Transform shoot;
    [SerializeField] private Transform pivotSpawn01;
    [SerializeField] private Transform pivotSpawn02;

    //Criar aleatoriamentes
    [SerializeField] private bool isRandom;

    [SerializeField] private float timeSpawn;
    /// <summary>
    /// Starts at 0, so the first pair spawns on the first Update.
    /// </summary>
    private float curTimeSpawn;

    private void Start()
    {

    }

    private void Update()
    {
        if (!isRandom)
        {
            // A countdown independent of frame rate; with timeSpawn at 0 or less, a pair spawns
            // every frame.
            curTimeSpawn -= 1f * Time.deltaTime;

            if (curTimeSpawn <= 0f)
            {
                curTimeSpawn = timeSpawn;

                Instantiate(shoot, pivotSpawn01.position, pivotSpawn01.rotation);
                Instantiate(shoot, pivotSpawn02.position, pivotSpawn02.rotation);
            }
        }

        if (isRandom)
        {
            curTimeSpawn -= 1f * Time.deltaTime;

            if (curTimeSpawn <= 0f)
            {
                curTimeSpawn = timeSpawn;

                // The int Random.Range(0, 361) gives 0–360. The pivots keep these angles, so
                // turning isRandom off later fires along the last random headings.
                pivotSpawn01.eulerAngles = new Vector3(0f, 0f, Random.Range(0, 361));
                Instantiate(shoot, pivotSpawn01.position, pivotSpawn01.rotation);

                pivotSpawn02.eulerAngles = new Vector3(0f, 0f, Random.Range(0, 361));
                Instantiate(shoot, pivotSpawn02.position, pivotSpawn02.rotation);
            }
        }
    }
}

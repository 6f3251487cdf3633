/*
 * Turns on particlePoucaVida once the health of the EnemyPat or Enemy01 on the same object falls
 * to poucaVidaBoss or below.
 */
using UnityEngine;

public class BossPoucaVida : MonoBehaviour
{

    [SerializeField] GameObject particlePoucaVida;
    [SerializeField] int poucaVidaBoss;
    [SerializeField] bool isEnemyPat, isEnemy01;
    int lifeBoss;

    void Start()
    {
        if (isEnemyPat) { lifeBoss = GetComponent<EnemyPat>().health;}
        if (isEnemy01) { lifeBoss = GetComponent<Enemy01>().health;}
    }


    void Update()
    {
        // Health is read again every frame. If both flags are set, Enemy01 wins. If neither is
        // set, lifeBoss stays 0, so the particle appears at once whenever poucaVidaBoss is 0 or
        // more.
        if (isEnemyPat) { lifeBoss = GetComponent<EnemyPat>().health;}
        if (isEnemy01) { lifeBoss = GetComponent<Enemy01>().health;}

        if (lifeBoss <= poucaVidaBoss) {
            particlePoucaVida.gameObject.SetActive(true);
        }
    }
}

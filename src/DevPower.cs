/*
 * Polls a developer keymap every frame and sets fields on other components directly. Number keys
 * set the Spawn01 timer and the player's current shot. Letters spawn one of five boss prefabs at
 * pivotSpawn01, grant crystals, score, ammo or a shield, and R destroys every object tagged Aju.
 * Targets are looked up by name or tag each time a key fires, so a key throws a null reference if
 * its target is not in the scene.
 */
using UnityEngine;

public class DevPower : MonoBehaviour
{
    [SerializeField] Transform boss01, boss02, boss03, boss04, boss05;

    public bool isInfinityAttack;

    bool isPause;

    void Update()
    {
        //DEV POWERS
        if (Input.GetKeyDown(KeyCode.Alpha1)){
            // Alpha1 sets the Spawn01 general timer to zero and clears isStopCurGeneral; Alpha4
            // does the reverse, setting the timer to -10 and setting the stop flag.
            GameObject.Find("Spawn01").GetComponent<Spawn01>().curGeneralTime = 0;
            GameObject.Find("Spawn01").GetComponent<Spawn01>().isStopCurGeneral = false;
        }

        if (Input.GetKeyDown(KeyCode.Alpha2)){
            // Alpha2 and Alpha3 set the same timer to fixed values and leave the stop flag as it
            // is.
            GameObject.Find("Spawn01").GetComponent<Spawn01>().curGeneralTime = 12000;
        }
        

        if (Input.GetKeyDown(KeyCode.Alpha3)){
            GameObject.Find("Spawn01").GetComponent<Spawn01>().curGeneralTime = 24000;
        }

        if (Input.GetKeyDown(KeyCode.Alpha4)){
            GameObject.Find("Spawn01").GetComponent<Spawn01>().curGeneralTime = -10;
            GameObject.Find("Spawn01").GetComponent<Spawn01>().isStopCurGeneral = true;
        }

        if (Input.GetKeyDown(KeyCode.Alpha0)){
            GameObject.FindGameObjectWithTag("Player").GetComponent<AjuPlayer>().spawnAju03 = true;
        }

        if (Input.GetKeyDown(KeyCode.Alpha7)){
            // The integer form of Random.Range excludes the upper bound, so Alpha7 picks 2 to 29,
            // Alpha8 picks 101 to 117 and Alpha9 picks 201 to 213.
            GameObject.FindGameObjectWithTag("Player").GetComponent<AttackPlayer>().tiroAtual = Random.Range(2,30);
        }

        if (Input.GetKeyDown(KeyCode.Alpha8)){
            GameObject.FindGameObjectWithTag("Player").GetComponent<AttackPlayer>().tiroAtual = Random.Range(101,118);
        }

        if (Input.GetKeyDown(KeyCode.Alpha9)){
            GameObject.FindGameObjectWithTag("Player").GetComponent<AttackPlayer>().tiroAtual = Random.Range(201,214);
        }

        if (Input.GetKeyDown(KeyCode.Alpha6)){

            // Alpha6 toggles the flag; the else-if branch is simply the false case.
            if (isInfinityAttack) {
                isInfinityAttack = false;
            } else if (!isInfinityAttack ){
                isInfinityAttack = true;
            }
            
        }

        // While isInfinityAttack is on, ControllerPlayer.controllerIsAttack is set every frame, so a
        // ControllerPlayer object must exist in the scene; it is cleared only on the frame Alpha6
        // turns the flag off, so a held touch attack is kept.
        if (isInfinityAttack){
            GameObject.Find("ControllerPlayer").GetComponent<ControllerPlayer>().controllerIsAttack = true;
        } else if (Input.GetKeyDown(KeyCode.Alpha6)) {
            GameObject.Find("ControllerPlayer").GetComponent<ControllerPlayer>().controllerIsAttack = false;
        }
        if (Input.GetKeyDown(KeyCode.P)){
            Instantiate(boss01, GameObject.Find("pivotSpawn01").transform.position, GameObject.Find("pivotSpawn01").transform.rotation);
        }

        if (Input.GetKeyDown(KeyCode.O)){
            Instantiate(boss02, GameObject.Find("pivotSpawn01").transform.position, GameObject.Find("pivotSpawn01").transform.rotation);
        }

        if (Input.GetKeyDown(KeyCode.I)){
            Instantiate(boss03, GameObject.Find("pivotSpawn01").transform.position, GameObject.Find("pivotSpawn01").transform.rotation);
        }

        if (Input.GetKeyDown(KeyCode.U)){
            Instantiate(boss04, GameObject.Find("pivotSpawn01").transform.position, GameObject.Find("pivotSpawn01").transform.rotation);
        }

        if (Input.GetKeyDown(KeyCode.Y)){
            Instantiate(boss05, GameObject.Find("pivotSpawn01").transform.position, GameObject.Find("pivotSpawn01").transform.rotation);
        }

        // Q and T use GetKey rather than GetKeyDown, so they add 6 crystals or 2 score on every
        // frame the key is held.
        if (Input.GetKey(KeyCode.Q)){
            GameController.instance.UpdateCristals(6);
        }

        if (Input.GetKeyDown(KeyCode.W)) {
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().ammo += 1;
        }

        if (Input.GetKeyDown(KeyCode.E)) {
            GameObject.FindGameObjectWithTag("Player").GetComponent<ShildPlayer>().shildOn = true;
        }

        if (Input.GetKey(KeyCode.T)){
            GameController.instance.UpdateScoreText(2);
        }

        if (Input.GetKeyDown(KeyCode.Alpha5)) 
        {
            // The pause works through Time.timeScale; Update still runs at a time scale of 0, so
            // the same key also resumes the game.
            if (!isPause)
            {
                isPause = true;
                Time.timeScale = 0;
            } 
            else {
                isPause = false;
                Time.timeScale = 1;
            }
        }


        if (Input.GetKeyDown(KeyCode.R)) 
        {
            // FindGameObjectsWithTag returns only active objects, so inactive objects tagged Aju
            // survive R.
            GameObject[] allAjuExcluido = GameObject.FindGameObjectsWithTag("Aju");
            foreach (GameObject allAju in allAjuExcluido)
            {
                Destroy(allAju);
            }
        }
    }

}

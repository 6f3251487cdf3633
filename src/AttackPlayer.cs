/*
 * Fires the ship's current shot while Space or the touch attack is held, one each time the
 * countdown runs out, and the special saved in SpecialAtual on LeftShift or the touch special,
 * spending one ammo. tiroAtual 1 to 29 picks from shoots, 101 to 117 from shoots02 and 201 to 213
 * from shoots03.
 */
using UnityEngine;

public class AttackPlayer : MonoBehaviour
{
    public int tiroAtual = 1;

    [Header("Shoots")]
    [SerializeField]
    private Transform[] shoots;
    [SerializeField]
    private Transform[] shoots02;
    [SerializeField]
    private Transform[] shoots03;
    [SerializeField]
    private Transform[] especials;
    [SerializeField]
    private Transform pivotShoot;

    [Header("Timer")]
    [SerializeField]
    private float timeShoot;
    [SerializeField]
    private float curTimeShoot;

    private Player player;

    void Start()
    {
        player = GetComponent<Player>();
    }

    void Update()
    {
        curTimeShoot -= 1 * Time.deltaTime;

        if (Input.GetKey(KeyCode.Space) || ControllerPlayer.instance.controllerIsAttack)
        {
            Shooting();
        }

        if (Input.GetKeyDown(KeyCode.LeftShift) || ControllerPlayer.instance.controllerIsEspecial)
        {
            Especial();
        }
    }

    private void Shooting()
    {
        if (curTimeShoot <= 0)
        {
            curTimeShoot = timeShoot;

            if (tiroAtual >= 201)
            {
                Instantiate(shoots03[tiroAtual - 201], pivotShoot.position, pivotShoot.rotation);
            }
            else if (tiroAtual >= 101)
            {
                Instantiate(shoots02[tiroAtual - 101], pivotShoot.position, pivotShoot.rotation);
            }
            else
            {
                Instantiate(shoots[tiroAtual - 1], pivotShoot.position, pivotShoot.rotation);
            }
        }
    }

    private void Especial()
    {
        if (player.ammo > 0)
        {
            Instantiate(especials[PlayerPrefs.GetInt("SpecialAtual")], pivotShoot.position, pivotShoot.rotation);
            player.ammo -= 1;
            //Um toque gera um especial
            ControllerPlayer.instance.controllerIsEspecial = false;
        }
    }
}

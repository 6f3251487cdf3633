/*
 * Moves a projectile like a boomerang. Start gives it one impulse along its up axis. Each frame it
 * keeps pushing along up until timeIda runs out. From then on it pushes along -up, after receiving
 * a single sideways kick along -right.
 */
using UnityEngine;

public class Bumerangue : MonoBehaviour
{
    [SerializeField] Rigidbody2D rig;

    [SerializeField] private float speedEmbalo;
    [SerializeField] private float timeIda;
    [SerializeField] private int speedIda;
    [SerializeField] private int speedVolta;

    [SerializeField] private bool isVoltando;

    private void Start()
    {
        //Adiciona força em um sentido para em seguida voltar
        GetComponent<Rigidbody2D>().AddForce(transform.up * speedIda);
    }

    private void Update()
    {
        //Movimentos do Bumerangue
        if (!isVoltando)
        {
            rig.AddForce(transform.up * speedEmbalo * Time.deltaTime);
        }

        else if (isVoltando)
        {
            rig.AddForce(-transform.up * speedEmbalo * Time.deltaTime);
        }

        // timeIda is a countdown in seconds; for example, 0.5 reaches zero after half a second of
        // frames.
        timeIda -= 1f * Time.deltaTime;
        
        //Mudanças na direção e velocidade do Bumerangue
        if (!isVoltando && timeIda <= 0f)
        {
            // isVoltando is never reset to false, so the -right kick below is applied only once.
            isVoltando = true;
            rig.AddForce(-transform.right * speedVolta);
        }
    }
}

/*
 * Pulls the object toward boss02 while it is within distanceToAtracao, and at the same time pushes
 * it sideways, reversing direction every timeZigzag seconds.
 */
using UnityEngine;

public class AjuBoss02 : MonoBehaviour
{

    Rigidbody2D rig;
    [SerializeField] GameObject boss02;
    [SerializeField] float forcaAtracao, distanceToAtracao;

    [Header("PraLa e Praca")]
    [SerializeField] bool isRight;
    [SerializeField] float timeZigzag, curTimeZigzag, forcaZigzag;

    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (boss02 != null && Vector2.Distance(transform.position,boss02.transform.position) <= distanceToAtracao) {
            // Lerp by forcaAtracao * deltaTime covers a fixed fraction of the remaining gap each
            // frame, so the approach slows as it closes; for example, a factor of 2 at 60 fps
            // covers about 3% per frame.
            transform.position = Vector2.Lerp(transform.position, boss02.transform.position, forcaAtracao * Time.deltaTime);
        }

        if (isRight) {
            rig.AddForce(transform.right * forcaZigzag * Time.deltaTime);
        } else if (!isRight) {
            rig.AddForce(-transform.right * forcaZigzag * Time.deltaTime);
        }

        curTimeZigzag -= 1 * Time.deltaTime;
        if (curTimeZigzag <= 0) {
            if (isRight) {
                isRight = false;
            } else {
                isRight = true;
            }
            // Horizontal velocity is zeroed at each flip so the new push starts from rest instead
            // of first cancelling the old drift; vertical speed is kept.
            rig.velocity = new Vector2(0, rig.velocity.y);
            curTimeZigzag = timeZigzag;
            
        }

    }
}

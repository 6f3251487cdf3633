using UnityEngine;

public class BarreraShoot : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Shoot") == true && collision.GetComponent<Bumerangue>() == null)
        {
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.CompareTag("Cristal") == true)
        {
            Destroy(collision.gameObject);
        }
    }
}

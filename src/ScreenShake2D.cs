/*
 * Shakes the camera it sits on. UpdateValorShakeCamera2D stores the largest offsets in x and y, the
 * largest turn about z, how fast the intensity grows and decays, the wave speed and the shake time,
 * replacing a shake in progress. While the time runs the intensity grows to 1, then it decays to 0,
 * where the camera is back at its rest position and unturned.
 */
using UnityEngine;

public class ScreenShake2D : MonoBehaviour
{
    public static ScreenShake2D instance;

    [SerializeField]
    private float maxOX;
    [SerializeField]
    private float maxOY;
    [SerializeField]
    private float maxAZ;
    [SerializeField]
    private float growthInt;
    [SerializeField]
    private float decayInt;
    [SerializeField]
    private float uSpeed;
    [SerializeField]
    private float curTimeShake;

    private float intensidade;
    private Vector3 posicaoInicial;

    void Awake()
    {
        instance = this;
        posicaoInicial = transform.position;
    }

    void Update()
    {
        if (curTimeShake > 0)
        {
            curTimeShake -= 1 * Time.deltaTime;
            intensidade = Mathf.Min(intensidade + growthInt * Time.deltaTime, 1);
        }
        else
        {
            intensidade = Mathf.Max(intensidade - decayInt * Time.deltaTime, 0);
        }

        //Ondas diferentes para x, y e rotação
        float onda = Time.time * uSpeed;
        transform.position = posicaoInicial + new Vector3(maxOX * intensidade * Mathf.Sin(onda), maxOY * intensidade * Mathf.Cos(onda * 1.3f), 0);
        transform.eulerAngles = new Vector3(0, 0, maxAZ * intensidade * Mathf.Sin(onda * 0.7f + 1));
    }

    public void UpdateValorShakeCamera2D(float maxOX, float maxOY, float maxAZ, float growthInt, float decayInt, float uSpeed, float uTimeShake)
    {
        this.maxOX = maxOX;
        this.maxOY = maxOY;
        this.maxAZ = maxAZ;
        this.growthInt = growthInt;
        this.decayInt = decayInt;
        this.uSpeed = uSpeed;
        curTimeShake = uTimeShake;
    }
}

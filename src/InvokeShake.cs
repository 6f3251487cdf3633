/*
 * Passes its serialized offsets, intensities, speed and duration to
 * ScreenShake2D.instance.UpdateValorShakeCamera2D on its first Update. The spawnShake flag then
 * keeps the call to that single frame.
 */
using UnityEngine;

public class InvokeShake : MonoBehaviour
{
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
    private float uTimeShake;
    bool spawnShake = true;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (spawnShake == true)
        {
            // ScreenShake2D.instance must be set before this frame, or the call throws a
            // NullReferenceException.
            ScreenShake2D.instance.UpdateValorShakeCamera2D(maxOX, maxOY, maxAZ, growthInt, decayInt, uSpeed, uTimeShake);
            spawnShake = false;
        }
            
    }
}

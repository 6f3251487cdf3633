/*
 * Stores touch-control input in public fields that the float-taking setters update and that other
 * code reads through the static instance.
 */
using UnityEngine;

public class ControllerPlayer : MonoBehaviour
{
    public static ControllerPlayer instance;
    public float controllerInputDirection;
    public float controllerInputDirectionY;
    public bool controllerIsAttack;
    public bool controllerIsEspecial;
    // Start is called before the first frame update
    void Start()
    {
        // The instance is assigned in Start, so code that reads it during another object's Start
        // may still see null or the last assigned object.
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetInputDirection(float valor)
    {
        controllerInputDirection = valor;
    }

    public void SetInputDirectionY(float valor)
    {
        controllerInputDirectionY = valor;
    }

    /// <summary>
    /// Only exactly 1 sets the flag and exactly 0 clears it. Any other value, such as 0.5, leaves
    /// the previous state unchanged.
    /// </summary>
    public void SetIsAttack(float valor)
    {
        if(valor == 1f)
        {
            controllerIsAttack = true;
        }
        else if (valor == 0f)
        {
            controllerIsAttack = false;
        }
    }

    public void SetIsEspecial(float valor)
    {
        if (valor == 1f)
        {
            controllerIsEspecial = true;
        }
        else if (valor == 0f)
        {
            controllerIsEspecial = false;
        }
    }
}

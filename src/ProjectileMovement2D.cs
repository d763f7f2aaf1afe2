using UnityEngine;

/// <summary>
/// Only limits lifetime; movement must come from elsewhere.
/// </summary>
public class ProjectileMovement2D : MonoBehaviour
{
    
    public float tempoDeVida;
    float tempoInicial;
    
    // Start is called before the first frame update
    void Start()
    {
        tempoInicial = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Destroys the object once tempoDeVida has passed since Start.
        if(Time.time - tempoInicial >= tempoDeVida){
            Destroy(gameObject);
        }
    }

   
}

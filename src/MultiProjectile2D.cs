/*
 * Angled shot whose velocity comes from its z rotation; it expires after tempoDeVida seconds.
 */
using UnityEngine;

public class MultiProjectile2D : MonoBehaviour
{
    public float velocidade;
    
    public float tempoDeVida;
    float tempoInicial;

    // Start is called before the first frame update
    void Start()
    {
        tempoInicial = Time.time;

        float anguloRadianos = transform.eulerAngles.z * Mathf.Deg2Rad;
        float velocidadeX, velocidadeY;

        velocidadeX = Mathf.Cos(anguloRadianos) * velocidade;
        velocidadeY = Mathf.Sin(anguloRadianos) * velocidade;
       
        // X is negated so that zero degrees fires left; at 30 degrees and speed 10 this gives
        // (-8.66, 5).
        GetComponent<Rigidbody2D>().velocity = new Vector2(-velocidadeX, velocidadeY);
    }   

    // Update is called once per frame
    void Update()
    {
        if (Time.time - tempoInicial >= tempoDeVida)
        {
            Destroy(gameObject);
        }
    }
}

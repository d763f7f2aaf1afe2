/*
 * Enemy shot that flies left at velocidade from its first frame, whatever its rotation, and
 * destroys itself after tempoDeVida seconds.
 */
using UnityEngine;

public class EnemyProjectile : MonoBehaviour{
    public float velocidade;
    float tempoInicial;
    public float tempoDeVida;

    Rigidbody2D rgd;
    // Start is called before the first frame update

    private void Start() {
        tempoInicial = Time.time;
        rgd = GetComponent<Rigidbody2D>();
        rgd.velocity = new Vector2(-velocidade,0);
    }

    void Update(){
        if (Time.time - tempoInicial >= tempoDeVida)
        {
            Destroy(gameObject);
        }
    }

}

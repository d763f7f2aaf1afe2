/*
 * Player shot that moves right at velocidade when its y rotation is zero and expires after
 * tempoDeVida seconds; hitting an enemy shot removes both.
 */
using UnityEngine;

public class PomboProjectileMovement2D : MonoBehaviour
{
    public float velocidade;
    
    public float tempoDeVida;
    float tempoInicial;
    // Start is called before the first frame update
    void Start()
    {
        if (transform.rotation.eulerAngles.y == 0)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidade, 0);
        }
        tempoInicial = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time - tempoInicial >= tempoDeVida)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // This shot and the enemy shot tagged TiroInimigo are both destroyed on contact.
        if(collision.CompareTag("TiroInimigo")){
            Destroy(gameObject);
            Destroy(collision.gameObject);
        }
    }


}

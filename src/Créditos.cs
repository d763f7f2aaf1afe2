using UnityEngine.SceneManagement;
using UnityEngine;

public class Créditos : MonoBehaviour
{
    Rigidbody2D rgd;
    public float tempoDeVida;
    float tempoInicial;
    // Start is called before the first frame update
    void Start()
    {
        rgd = GetComponent<Rigidbody2D>();
        tempoInicial = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Forces a steady upward scroll while keeping any horizontal velocity.
        rgd.velocity = new Vector2(rgd.velocity.x, 0.7f);
        // Returns to the splash scene after tempoDeVida seconds of scrolling.
        if(Time.time - tempoInicial >= tempoDeVida){
            SceneManager.LoadScene("screnn splash");
        }
    }
}

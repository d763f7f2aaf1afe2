using UnityEngine;
using UnityEngine.SceneManagement;

public class youWin : MonoBehaviour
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
        // After tempoDeVida seconds the victory screen moves on to the credits.
        if(Time.time - tempoInicial >= tempoDeVida){
            SceneManager.LoadScene("créditos");
        }
    }
}

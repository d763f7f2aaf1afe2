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
        float tempoAtual = Time.time;
        // After tempoDeVida seconds the victory screen moves on to the credits.
        if(tempoAtual - tempoInicial >= tempoDeVida){
            SceneManager.LoadScene("créditos");
        }
    }
}

using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public Text placar;
    int pontos;
    // Start is called before the first frame update
    void Start()
    {
        pontos = 0;
        placar.text = "0";
    }

    // Update is called once per frame
    void Update()
    {
        // The text is rewritten every frame instead of only when the score changes.
        placar.text = "" + pontos; 
    }
    public void incrementar(int pontos){
        this.pontos += pontos;
    }

    public int GetPontos(){
        return pontos;
    }

}

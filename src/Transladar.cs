/*
 * Moves the object by velocidade each physics step, left only when direcao is exactly "left" and
 * right for any other value, and destroys it once x is -15 or less.
 */
using UnityEngine;

public class Transladar : MonoBehaviour
{
    public string direcao;
    public float velocidade;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if(direcao == "left"){
            transform.Translate(new Vector2(-velocidade, 0));
        }else{
            transform.Translate(new Vector2(velocidade, 0));
        }
        Destruir(); 
    }

    void Destruir(){
        if(transform.position.x <= -15){
            Destroy(gameObject);
        }
    }
}

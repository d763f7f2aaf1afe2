using UnityEngine;

public class MoveToFoward : MonoBehaviour
{
    Rigidbody2D rgd;
    public float velocidade;
   
    // Start is called before the first frame update
    void Start()
    {
        rgd = GetComponent<Rigidbody2D>();
        
    }

    

    void FixedUpdate()
    {
        // Keeps vertical velocity so another script can control it.
        rgd.velocity = new Vector2(-velocidade,rgd.velocity.y);
    }
}

using UnityEngine;

public class DestruirTirosPombo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

     private void OnTriggerEnter2D(Collider2D collision){
        // Removes player shots that reach this trigger, for example at a boundary.
        if(collision.CompareTag("cocô")){
            Destroy(collision.gameObject);
        }
    }
}

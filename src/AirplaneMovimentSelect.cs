using UnityEngine;

public class AirplaneMovimentSelect : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // Once the plane reaches x 6.65 it stops advancing and starts bobbing; both components
        // must be present.
        if(transform.position.x <= 6.65f){
            GetComponent<MoveToFoward>().enabled = false;
            GetComponent<MoveUpAndDown>().enabled = true;
        }
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Enter returns to the splash screen.
        if(Input.GetKeyDown("return")){
                SceneManager.LoadScene("screnn splash");
            }     
        
    }
}

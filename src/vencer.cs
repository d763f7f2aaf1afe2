using UnityEngine.SceneManagement;
using UnityEngine;

public class vencer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void ChamarYouWin(){
        // The scene name must match an entry in the build settings.
        SceneManager.LoadScene("you win");
    }
}

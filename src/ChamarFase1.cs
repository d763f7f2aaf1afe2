using UnityEngine;
using UnityEngine.SceneManagement;

public class ChamarFase1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The scene name must match an entry in the build settings.
    /// </summary>
    public void ChamarPrimeiraFase(){
        SceneManager.LoadScene("Fase1");
    }
}

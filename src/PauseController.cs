/*
 * Escape toggles pause by setting Time.timeScale to 0 or 1 and showing or hiding the pause canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseController : MonoBehaviour
{

    public Canvas canvas;
    public Button btContinue;
    public Button btQuit;
    

    // Start is called before the first frame update
    void Start()
    {
        canvas.enabled = false;
        btContinue.enabled = false;
        btQuit.enabled = false;   
    }

    // Update is called once per frame
    void Update()
    {
        
        if(Input.GetKeyDown(KeyCode.Escape)){
            // Only a timeScale of exactly 0 counts as paused, so any other value pauses on the
            // next Escape.
            if(Time.timeScale == 0){
                UnpauseGame();
            }else{
                PauseGame();
            }
         }
        
    }

    void PauseGame(){
        Time.timeScale = 0;
        canvas.enabled = true;
        btContinue.enabled = true;
        btQuit.enabled = true;
    }

    public void UnpauseGame(){
        Time.timeScale = 1;
        canvas.enabled = false;
    }

    public void QuitGame(){
        SceneManager.LoadScene("screnn splash");
        // timeScale is global and survives scene loads, so it is set back to 1 to keep the loaded
        // scene from staying frozen.
        Time.timeScale = 1;
    }
}

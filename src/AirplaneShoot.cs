using UnityEngine;

public class AirplaneShoot : MonoBehaviour
{
    public GameObject projetil;
    float ultimoTiro;
    public float recarga;

    public Transform pontoDoTiro;

    private WinController winController;

    // Start is called before the first frame update
    void Start()
    {
        // Starting the timer here delays the first shot by a full recarga.
        ultimoTiro = Time.time;
        // Requires an object named Pigeon with a WinController in its children when this spawns.
        winController = GameObject.Find("Pigeon").GetComponentInChildren<WinController>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.time - ultimoTiro >= recarga){
            Instantiate(projetil, pontoDoTiro.position, pontoDoTiro.rotation);
            ultimoTiro = Time.time;
        }
        // Planes remove themselves once the stage is won.
        if (winController.venceu) {
            Destroy(gameObject);
        }
    }

    
}

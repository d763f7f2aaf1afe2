using UnityEngine;

/// <summary>
/// Fires every tempoDeRecarga seconds with no player check.
/// </summary>
public class CannonShoot : MonoBehaviour
{
    public float tempoDeRecarga;
    float UltimoTiro;
   
    public GameObject projetil;

    // Start is called before the first frame update
    void Start(){}

    // Update is called once per frame
    void Update(){
        // UltimoTiro starts at zero, so the first shot can come on the first frame.
        if(Time.time - UltimoTiro >= tempoDeRecarga){
            Instantiate(projetil, transform.position, transform.rotation);
            UltimoTiro = Time.time;
        }
    }
}

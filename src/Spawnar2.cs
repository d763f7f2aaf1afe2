using UnityEngine;

public class Spawnar2 : MonoBehaviour
{

    public GameObject[] objetos;
    public bool podeSpawnar;
    public Transform[] spawnPoint;


    // Start is called before the first frame update
    void Start()
    {
        podeSpawnar = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(podeSpawnar){
            // Invoke with zero delay runs on the next frame, so two spawns may be queued before
            // podeSpawnar is cleared.
            Invoke("SpawnarObjeto", 0f);
        }
    }


    void SpawnarObjeto()
    {
        int r1 = Random.Range(0, spawnPoint.Length);
        int r2 = Random.Range(0, objetos.Length);
        Instantiate(objetos[r2], spawnPoint[r1].position, spawnPoint[r1].rotation);
        // Stays false until an Enemy dies and sets it true again.
        podeSpawnar = false;
    }
}

using UnityEngine;

public class Spawnar : MonoBehaviour
{
    public GameObject[] objetos;
    public float tempoSpawn;
    public Transform[] spawns;
    
    // Start is called before the first frame update
    void Start()
    {
        // The first spawn comes after tempoSpawn seconds, then one every tempoSpawn seconds.
        InvokeRepeating("SpawnarObjeto", tempoSpawn, tempoSpawn);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void SpawnarObjeto(){
        // The int overload of Random.Range excludes its maximum, so both indices stay in range.
        int r1 = Random.Range(0, spawns.Length);
        int r2 = Random.Range(0, objetos.Length);
        Instantiate(objetos[r2], spawns[r1].position, spawns[r1].rotation);
    }
}

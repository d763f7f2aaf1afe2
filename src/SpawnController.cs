using UnityEngine;

/// <summary>
/// Spawns one enemy every spawn seconds at this object's x and y, keeping the prefab's z.
/// </summary>
public class SpawnController : MonoBehaviour
{
    public GameObject enemy;
    public float spawn;
    public float time;
    // Start is called before the first frame update
    void Start()
    {
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {       
        // Uses deltaTime, so the timer stops while the game is paused.
        time += Time.deltaTime;
        if(time >= spawn){
            time = 0;
            GameObject newEnemy = Instantiate(enemy);
            newEnemy.transform.position = new Vector3(transform.position.x, transform.position.y, newEnemy.transform.position.z);
            
        } 
    }
}

using UnityEngine;

public class DestruidorDeExplosoes : MonoBehaviour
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
    /// Expected to be called by an animation event at the end of the explosion.
    /// </summary>
    public void DestruirExplosao(){
        Destroy(gameObject);
    }
}

/*
 * Runs the same hit and invulnerability cycle as the boss, but finds its spawn manager and score
 * display by object name, and its death lets the next enemy spawn.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public int hp;
    public float tempoInvulneravel;
    float ultimoDano;
    bool podeSerAtingido;

    Spawnar2 manager;
    public GameObject explosao;
    public ScoreManager scoreManager;

    public AudioSource audioManager;
    public AudioClip somExplosao;

    private void Start() {
        // Objects named "EnemySpawnManager" and "Canvas" must exist, because GetComponent is
        // called directly on what Find returns.
        manager = GameObject.Find("EnemySpawnManager").GetComponent<Spawnar2>();
        scoreManager = GameObject.Find("Canvas").GetComponent<ScoreManager>();
    }

    
    void Update()
    {
        if(Time.time - ultimoDano >= tempoInvulneravel && !podeSerAtingido){
            podeSerAtingido = true;
            transform.parent.gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "cocô" && podeSerAtingido){
            hp--;

            Destroy(collision.gameObject);
            transform.parent.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.3f, 0.3f, 1);
        
            if(hp <= 0){
                Destroy(transform.parent.gameObject);
                // Spawnar2 spawns whenever this flag is true, so the next enemy appears only after
                // this one dies.
                manager.podeSpawnar = true;
                audioManager.PlayOneShot(somExplosao);
                scoreManager.incrementar(1);
                Instantiate(explosao, transform.position, transform.rotation);
            }
            // This is set on every accepted hit, including the killing one, so the tint resets
            // after tempoInvulneravel seconds.
            ultimoDano = Time.time;
            podeSerAtingido = false;
        }
    }
}

/*
 * Boss hit points and damage flash. Each "cocô" trigger that arrives while the boss is hittable
 * costs one hp, tints the parent sprite blue and starts an invulnerability window, which Update
 * ends by restoring white.
 */
using UnityEngine;

public class Boss : MonoBehaviour{
    public int hp;
    public float tempoInvulneravel;
    float ultimoDano;
    bool podeSerAtingido;

    public GameObject explosao;
    public ScoreManager scoreManager;

    public AudioSource audioManager;
    public AudioClip somExplosao;

    // Start is called before the first frame update
    void Start(){}


    // Update is called once per frame
    void Update(){
       // ultimoDano starts at 0, so the boss first becomes hittable once game time passes
       // tempoInvulneravel.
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
                // The parent is destroyed because this script sits on a child collider; the kill
                // adds one point to the score.
                Destroy(transform.parent.gameObject);
                audioManager.PlayOneShot(somExplosao);
                scoreManager.incrementar(1);
                Instantiate(explosao, transform.position, transform.rotation);
            }
            ultimoDano = Time.time;
            podeSerAtingido = false;
        }
    }
}

/*
 * Player health. It builds one heart icon per hp at start, removes the highest-numbered heart on
 * each enemy hit and gives a short red-tinted invulnerability; reaching zero hp loads the game
 * over scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PigeonHp : MonoBehaviour
{
    public int hp;
    public float tempoInvuneravel;
    float ultimoDano;
    bool podeSerAtingido;

    public GameObject coracao;
    Vector3 posicao;

    public GameObject explosao;

    public AudioSource audioManager;
    public AudioClip dano;



    // Start is called before the first frame update
    void Start()
    {
        
        // Starting unhittable, with ultimoDano set to now, gives tempoInvuneravel seconds of
        // protection after spawn.
        podeSerAtingido = false;
        ultimoDano = Time.time;

        posicao = GameObject.Find("hpOffset").transform.position;
        GameObject corinha;
        
        for(int i =0; i < hp; i++){
            // Hearts sit 0.5 units apart to the right of hpOffset and are parented to the camera
            // so they move with the view; the names coracao0 to coracao(hp-1) let hits find them.
            corinha = Instantiate(coracao, new Vector3(posicao.x + (i * .5f), posicao.y, posicao.z), transform.rotation);
            corinha.transform.parent = GameObject.Find("Main Camera").transform;
            corinha.name = "coracao" + i;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.time - ultimoDano >= tempoInvuneravel && !podeSerAtingido){
            podeSerAtingido = true;
            transform.parent.GetComponent<SpriteRenderer>().color = new Color(1,1,1);
        }
    }

    private void OnTriggerEnter2D(Collider2D col) {
        if(podeSerAtingido){
            if(col.tag == "TiroInimigo" || col.tag == "Inimigo"){
                hp--;
                audioManager.PlayOneShot(dano);
                // hp is decremented first, so at hp 3 a hit leaves 2 and removes coracao2, the
                // rightmost heart.
                Destroy(GameObject.Find("coracao" + hp));
                if(col.tag == "TiroInimigo"){
                    Destroy(col.gameObject);
                }
                if(hp <= 0){
                    SceneManager.LoadScene("game over");
                    Instantiate(explosao, transform.parent.position, transform.parent.rotation);
                }
                transform.parent.GetComponent<SpriteRenderer>().color = new Color(1,.3f,.3f);
                podeSerAtingido = false;
                ultimoDano = Time.time;
            }
        }
    }

    public void incrementar(){
        posicao = GameObject.Find("hpOffset").transform.position;
        GameObject corinha;
        
        
        // The new heart takes index hp before hp grows, which keeps the names contiguous: at hp 2
        // it becomes coracao2 at offset 1.0.
        corinha = Instantiate(coracao, new Vector3(posicao.x + (hp * .5f), posicao.y, posicao.z), transform.rotation);
        corinha.transform.parent = GameObject.Find("Main Camera").transform;
        corinha.name = "coracao" + hp;
        
        
        hp++;
    }
}

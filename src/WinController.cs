/*
 * Once the score reaches pontosParaPassarFase, sets venceu (AirplaneShoot reads it to remove
 * planes), removes the spawners, shows WinFase and steers the pigeon parent along the ponto
 * waypoints; reaching ponto2 loads nomeDaFase.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WinController : MonoBehaviour
{
    public GameObject WinFase;
    public GameObject EnemySpawn;
    public GameObject MisseisPointSpawn;
    ScoreManager scoreManager;
    public int pontosParaPassarFase;
    bool tocouVitoria;
    int indice;
    public bool venceu;
    public string nomeDaFase;

    public AudioSource audioManager;
    public AudioClip vitoria;

    Vector3 pomboPosition;
    /// <summary>
    /// Needs at least two entries, because indice starts at 0 and becomes 1 at ponto1.
    /// </summary>
    public Transform[] ponto;
    public float velocidade = .3f;


    // Start is called before the first frame update
    void Start(){
        WinFase = GameObject.Find("WinFase");
        scoreManager = GameObject.Find("Canvas").GetComponent<ScoreManager>();
        WinFase.SetActive(false);
        indice = 0;
    }

    void FixedUpdate()
    {
        
        // Runs every physics step once the target is reached; the victory sound plays once.
        if(scoreManager.GetPontos() >= pontosParaPassarFase){
            venceu = true;
            if(!tocouVitoria) audioManager.PlayOneShot(vitoria);
            tocouVitoria = true;
            Destroy(EnemySpawn);
            WinFase.SetActive(true);
            Destroy(MisseisPointSpawn);
            pomboPosition = transform.parent.position;
            transform.parent.gameObject.GetComponent<PigeonController>().enabled = false;
            transform.parent.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            
            // Lerp starts from the current position each step, so it closes a fixed fraction of
            // the remaining gap: at velocidade 0.3 and a 0.02 s step, that is 0.6 percent per
            // step.
            transform.parent.position = Vector2.Lerp(pomboPosition, ponto[indice].position, velocidade * Time.deltaTime);
            
        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
       if(collision.CompareTag("ponto1")){
            // Touching ponto1 switches the target to ponto[1] and raises the fraction to 2 percent
            // per 0.02 s step.
            indice = 1;
            velocidade = 1;
       }

        if (collision.CompareTag("ponto2"))
        {
            SceneManager.LoadScene(nomeDaFase);
        }
    }
}

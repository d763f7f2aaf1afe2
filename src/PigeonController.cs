using UnityEngine;

public class PigeonController : MonoBehaviour
{
    Rigidbody2D rgd;
    public float velocidade;
    public float velocidadePulo;

    public AudioSource audioManager;
    public AudioClip tiro;
    public GameObject projetil;
    public float recarga;
    float ultimoTiro;
    bool apertouTiro;

    Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        rgd = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        ultimoTiro = Time.time;
    }

    // Fire1 is read every frame and kept until the next physics step, so no press is missed.
    void Update()
    {
        if (Input.GetButtonDown("Fire1")) apertouTiro = true;
    }

    void FixedUpdate()
    {
        float movimentoX = Input.GetAxisRaw("Horizontal");
        float movimentoY = Input.GetAxisRaw("Vertical");

        // Diagonal input is not normalized, so diagonal speed is about 1.41 times velocidade.
        rgd.velocity = new Vector2(velocidade * movimentoX, velocidade * movimentoY);
        if (apertouTiro)
        {
            apertouTiro = false;
            if (Time.time - ultimoTiro >= recarga)
            {
                // Only starts the animation; the shot itself comes from Atirar, which an animation
                // event is expected to call.
                anim.SetTrigger("Attack");
            }
        }
    }

    public void Atirar()
    {
        audioManager.PlayOneShot(tiro);
        Instantiate(projetil, transform.position, transform.rotation);
        // Cooldown restarts when the shot actually spawns, not when the button is pressed.
        ultimoTiro = Time.time;
    }
}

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

    Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        rgd = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        ultimoTiro = Time.time;
    }

    /// <summary>
    /// Input is read in FixedUpdate, so a Fire1 press that falls between physics steps can be
    /// missed.
    /// </summary>
    void FixedUpdate()
    {
        float movimentoX = Input.GetAxisRaw("Horizontal");
        float movimentoY = Input.GetAxisRaw("Vertical");

        // Diagonal input is not normalized, so diagonal speed is about 1.41 times velocidade.
        rgd.velocity = new Vector2(velocidade * movimentoX, velocidade * movimentoY);
        if (Input.GetButtonDown("Fire1"))
        {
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

using UnityEngine;

public class MoveUpAndDown : MonoBehaviour
{
    Rigidbody2D rgd;
    public float velocidadeDeDeslocamento;
    public float tempoDeDeslocamento;

    float ultimaTroca;
    // Start is called before the first frame update
    void Start()
    {
        rgd = GetComponent<Rigidbody2D>();
        // Initial direction is upward when velocidadeDeDeslocamento is positive.
        rgd.velocity = new Vector2(0, velocidadeDeDeslocamento);
        ultimaTroca = Time.time;
    }


    // Update is called once per frame
    void Update()
    {
        // Every tempoDeDeslocamento seconds the vertical direction flips, giving a back-and-forth
        // motion.
        if (Time.time - ultimaTroca >= tempoDeDeslocamento)
        {
            rgd.velocity = new Vector2(0f, -rgd.velocity.y);
            ultimaTroca = Time.time;
        }
    }
}

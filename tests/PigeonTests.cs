/*
 * Builds the pigeon's objects in an empty scene, drives input or calls methods, and steps frames
 * to check PigeonController and PigeonHp. The controller turns the axes into velocity and Fire1
 * into an "Attack" trigger gated by recarga, while Atirar plays tiro and spawns a shot. PigeonHp
 * keeps one heart per hit point under the camera and loads "game over" when hp runs out.
 */
using UnityEngine;
using Xunit;

public class PigeonTests : SceneTest
{
    [Fact]
    public void AxesSetTheVelocity()
    {
        GameObject pigeon = Obj("Pigeon");
        var body = pigeon.AddComponent<Rigidbody2D>();
        pigeon.AddComponent<Animator>();
        pigeon.AddComponent<PigeonController>().velocidade = 4;

        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", -0.5f);
        Run(1);
        // Velocity is velocidade times each axis: 4·1 and 4·-0.5 give (4, -2), and Run(1) steps 50
        // frames, so the position ends near (4, -2).
        Assert.Equal(new Vector2(4, -2), body.velocity);
        Assert.Equal(4, pigeon.transform.position.x, 2);
        Assert.Equal(-2, pigeon.transform.position.y, 2);
    }

    [Fact]
    public void Fire1TriggersTheAttackAndAtirarShootsRight()
    {
        GameObject shot = Obj("cocô").AsPrefab();
        shot.tag = "cocô";
        shot.AddComponent<Rigidbody2D>();
        var flight = shot.AddComponent<PomboProjectileMovement2D>();
        flight.velocidade = 10;
        flight.tempoDeVida = 1;
        GameObject pigeon = Obj("Pigeon");
        pigeon.AddComponent<Rigidbody2D>();
        var anim = pigeon.AddComponent<Animator>();
        var controller = pigeon.AddComponent<PigeonController>();
        controller.recarga = 0.5f;
        controller.projetil = shot;
        controller.audioManager = pigeon.AddComponent<AudioSource>();
        controller.tiro = new AudioClip();

        // At time 0 recarga (0.5 s) has not yet passed, so this press sets no trigger; after
        // Run(0.5) the same press sets "Attack" once.
        Press("Fire1");
        Engine.Frame();
        Assert.Empty(anim.triggers);
        Run(0.5f);
        Press("Fire1");
        Engine.Frame();
        Assert.Equal(new[] { "Attack" }, anim.triggers);

        controller.Atirar();
        Assert.Equal(new[] { controller.tiro }, controller.audioManager.played);
        // A press right after the attack adds no trigger, and the single shot found is the one
        // Atirar spawned, moving right at flight.velocidade 10.
        Press("Fire1");
        Engine.Frame();
        Assert.Single(anim.triggers);
        var shots = UnityEngine.Object.FindObjectsOfType<PomboProjectileMovement2D>();
        Assert.Single(shots);
        Assert.Equal(new Vector2(10, 0), shots[0].GetComponent<Rigidbody2D>().velocity);

        pigeon.transform.eulerAngles = new Vector3(0, 180, 0);
        controller.Atirar();
        Run(0.5f);
        Assert.Equal(2, Count<PomboProjectileMovement2D>());
        Assert.True(shots[0].transform.position.x > 4);
        Assert.Equal(Vector2.zero, UnityEngine.Object.FindObjectsOfType<Rigidbody2D>()[2].velocity);
        // With tempoDeVida 1 the first shot is gone 1.1 s after it was spawned.
        Run(0.6f);
        Assert.DoesNotContain(shots[0], UnityEngine.Object.FindObjectsOfType<PomboProjectileMovement2D>());

        // At a high frame rate a press can fall in a frame with no physics step.
        Input.Press("Fire1");
        Engine.Frame(0.01f);
        Engine.Frame(0.01f);
        Assert.Equal(2, anim.triggers.Count);
    }

    [Fact]
    public void HeartsGoWithHitsAndTheLastLoadsGameOver()
    {
        GameObject camera = Obj("Main Camera", 0, 10);
        Obj("hpOffset", -8, 14);
        GameObject heart = Obj("coracao").AsPrefab();
        GameObject pigeon = Obj("Pigeon");
        var sprite = pigeon.AddComponent<SpriteRenderer>();
        GameObject hitbox = Obj("hitbox", 0, 0, pigeon);
        hitbox.AddComponent<Collider2D>();
        var hp = hitbox.AddComponent<PigeonHp>();
        hp.hp = 3;
        hp.tempoInvuneravel = 0.5f;
        hp.coracao = heart;
        hp.explosao = Obj("explosao").AsPrefab();
        hp.audioManager = pigeon.AddComponent<AudioSource>();
        hp.dano = new AudioClip();

        // With hp 3, one frame places coracao0 to coracao2 from hpOffset at x -8, -7.5 and -7, all
        // at y 14.
        Engine.Frame();
        for (int i = 0; i < 3; i++)
        {
            Transform h = GameObject.Find("coracao" + i).transform;
            Assert.Equal(camera.transform, h.parent);
            Assert.Equal(-8 + i * 0.5f, h.position.x);
            Assert.Equal(14, h.position.y);
        }

        // Within the first tempoInvuneravel 0.5 s a hit leaves hp at 3 and the shot in place.
        GameObject early = Tagged("TiroInimigo");
        Engine.Frame();
        Assert.Equal(3, hp.hp);
        Assert.NotNull(GameObject.Find("TiroInimigo"));
        Destroy(early);

        Run(0.5f);
        Assert.Equal(new Color(1, 1, 1), sprite.color);
        // Once the window ends, an enemy shot costs one hp, removes the highest heart, is
        // destroyed, tints the sprite red and plays dano.
        Tagged("TiroInimigo");
        Engine.Frame();
        Assert.Equal(2, hp.hp);
        Assert.Null(GameObject.Find("coracao2"));
        Assert.Null(GameObject.Find("TiroInimigo"));
        Assert.Equal(new Color(1, 0.3f, 0.3f), sprite.color);
        Assert.Equal(new[] { hp.dano }, hp.audioManager.played);

        Run(0.6f);
        // A "cocô" shot does no harm, while an "Inimigo" costs a hit but stays in the scene.
        Tagged("cocô");
        Engine.Frame();
        Assert.Equal(2, hp.hp);
        Tagged("Inimigo");
        Engine.Frame();
        Assert.Equal(1, hp.hp);
        Assert.Null(GameObject.Find("coracao1"));
        Assert.NotNull(GameObject.Find("Inimigo"));

        // incrementar adds a hit point and rebuilds coracao1 at -8 + 1·0.5 = -7.5.
        hp.incrementar();
        Assert.Equal(2, hp.hp);
        Assert.Equal(-7.5f, GameObject.Find("coracao1").transform.position.x);
        // Each hit waits 0.6 s to clear the invulnerable window; hp falls from 2 to 0, and only
        // then does "game over" load.
        for (int i = 0; i < 2; i++)
        {
            Assert.Equal("", ActiveScene);
            Run(0.6f);
            Tagged("Inimigo");
            Engine.Frame();
        }
        Assert.Equal("game over", ActiveScene);
    }

    static void Destroy(GameObject obj) => UnityEngine.Object.Destroy(obj);
}

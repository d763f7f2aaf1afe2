/*
 * Builds small scenes and checks the enemy-side scripts frame by frame: enemy and boss hits with
 * invulnerability, scoring and explosions, pigeon and enemy shots removing each other, plane and
 * missile movement, plane and cannon fire, and an explosion's removal. Each test makes its objects
 * directly, often marks originals as prefabs so that only their Instantiate copies run, then
 * advances game time and asserts on positions, velocities, hp, colours, score text and played
 * clips. Removals are asserted only after time has advanced, because Destroy takes effect at the
 * end of a frame.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    [Fact]
    public void EnemyDiesOnItsLastHitAndTheNextOneSpawns()
    {
        ScoreManager score = Score();
        // AsPrefab can come before AddComponent: it only takes the object out of the scene, and
        // Instantiate copies whatever components the original has when it runs.
        GameObject explosion = Obj("explosao").AsPrefab();
        explosion.AddComponent<DestruidorDeExplosoes>();
        GameObject plane = Obj("aviao");
        var sprite = plane.AddComponent<SpriteRenderer>();
        GameObject hitbox = Tagged("Inimigo", 0, 0, plane);
        var enemy = hitbox.AddComponent<Enemy>();
        enemy.hp = 2;
        enemy.tempoInvulneravel = 0.5f;
        enemy.explosao = explosion;
        enemy.audioManager = plane.AddComponent<AudioSource>();
        enemy.somExplosao = new AudioClip();
        // Taking the plane and its hitbox child out of the scene leaves only spawned copies
        // running, so the enemy and sprite checked below belong to a copy.
        plane.AsPrefab();
        var spawner = Obj("EnemySpawnManager").AddComponent<Spawnar2>();
        spawner.objetos = new[] { plane };
        spawner.spawnPoint = new[] { Obj("ponto", 5, 1).transform };

        Run(0.6f);
        Enemy[] enemies = UnityEngine.Object.FindObjectsOfType<Enemy>();
        Assert.Single(enemies);
        Assert.Equal(5, enemies[0].transform.position.x);
        SpriteRenderer planeSprite = enemies[0].transform.parent.GetComponent<SpriteRenderer>();

        // A pigeon shot at the spawn point hits at once: hp drops from 2 to 1, the shot is gone
        // and the copy's sprite is tinted.
        Tagged("cocô", 5, 1);
        Engine.Frame();
        Assert.Equal(1, enemies[0].hp);
        Assert.Null(GameObject.Find("cocô"));
        Assert.Equal(new Color(0.3f, 0.3f, 1), planeSprite.color);
        // Within tempoInvulneravel, 0.5 s, neither a second pigeon shot nor an enemy shot costs
        // hp, and the pigeon shot is left in place.
        Tagged("cocô", 5, 1);
        Tagged("TiroInimigo", 5, 1);
        Run(0.1f);
        Assert.Equal(1, enemies[0].hp);
        Assert.NotNull(GameObject.Find("cocô"));

        // The 0.1 s and 0.4 s together complete the 0.5 s invulnerable time, and the tint is back
        // to white.
        Run(0.4f);
        Assert.Equal(new Color(1, 1, 1), planeSprite.color);
        Assert.Equal("0", score.placar.text);
        // The last hit scores one point, leaves one explosion, plays somExplosao on the copy's
        // AudioSource and removes the enemy; one frame later a fresh copy with hp 2 has spawned.
        Tagged("cocô", 5, 1);
        Engine.Frame();
        Assert.Equal("1", score.placar.text);
        Assert.Equal(1, Count<DestruidorDeExplosoes>());
        Assert.Equal(new[] { enemy.somExplosao }, enemies[0].audioManager.played);
        Assert.DoesNotContain(enemies[0], UnityEngine.Object.FindObjectsOfType<Enemy>());
        Engine.Frame();
        Assert.Equal(2, Assert.Single(UnityEngine.Object.FindObjectsOfType<Enemy>()).hp);
        // The prefab's own sprite stayed white, so the tint went only to the copy.
        Assert.Equal(new Color(1, 1, 1), sprite.color);
    }

    [Fact]
    public void BossDiesWithTheInspectorsScoreManager()
    {
        ScoreManager score = Score();
        GameObject boss = Obj("boss", 3, 0);
        boss.AddComponent<SpriteRenderer>();
        var hit = Tagged("Inimigo", 3, 0, boss).AddComponent<Boss>();
        hit.hp = 1;
        hit.tempoInvulneravel = 0.5f;
        hit.scoreManager = score;
        hit.explosao = Obj("explosao").AsPrefab();
        hit.explosao.AddComponent<DestruidorDeExplosoes>();
        hit.audioManager = boss.AddComponent<AudioSource>();
        hit.somExplosao = new AudioClip();

        // A hit in the first frame leaves hp at 1 and the shot in place; the test removes that
        // shot itself and waits the 0.5 s before the killing hit.
        GameObject early = Tagged("cocô", 3, 0);
        Engine.Frame();
        Assert.Equal(1, hit.hp);
        Assert.NotNull(GameObject.Find("cocô"));
        // Removing the first shot makes the Find for cocô below speak only for the second one.
        UnityEngine.Object.Destroy(early);
        Run(0.5f);
        Tagged("cocô", 3, 0);
        Engine.Frame();
        Assert.Null(GameObject.Find("boss"));
        Assert.Null(GameObject.Find("cocô"));
        Assert.Equal(1, score.GetPontos());
        Assert.Equal(1, Count<DestruidorDeExplosoes>());
        Assert.Equal(new[] { hit.somExplosao }, hit.audioManager.played);
    }

    [Fact]
    public void PigeonAndEnemyShotsDestroyEachOtherAndBoundariesRemovePigeonShots()
    {
        GameObject shot = Tagged("cocô");
        shot.AddComponent<Rigidbody2D>();
        // A lifetime of 5 s keeps the shot's own timer out of this one-frame test, so only
        // collisions can remove it.
        shot.AddComponent<PomboProjectileMovement2D>().tempoDeVida = 5;
        Tagged("TiroInimigo");
        Tagged("limite", 10, 0).AddComponent<DestruirTirosPombo>();
        GameObject shotAtBorder = Tagged("cocô", 10, 0);
        Tagged("Inimigo", 10, 0);

        Engine.Frame();
        Assert.Null(GameObject.Find("TiroInimigo"));
        // Two colliders left, the boundary and the enemy, means both pigeon shots went in the same
        // frame as the enemy shot.
        Assert.Equal(2, Count<Collider2D>());
        Assert.NotNull(GameObject.Find("limite"));
        Assert.NotNull(GameObject.Find("Inimigo"));
    }

    [Fact]
    public void PlanesFlyLeftThenBobUpAndDown()
    {
        GameObject plane = Obj("aviao", 10, 0);
        var body = plane.AddComponent<Rigidbody2D>();
        plane.AddComponent<MoveToFoward>().velocidade = 5;
        var bob = plane.AddComponent<MoveUpAndDown>();
        bob.enabled = false;
        bob.velocidadeDeDeslocamento = 1;
        bob.tempoDeDeslocamento = 0.3f;
        plane.AddComponent<AirplaneMovimentSelect>();

        Run(0.5f);
        Assert.Equal(new Vector2(-5, 0), body.velocity);
        Run(0.3f);
        float x = plane.transform.position.x;
        // 6.65 is 10 minus 3.35, so at least 0.67 s at speed 5 was flown left before the plane
        // started bobbing up at speed 1.
        Assert.True(x <= 6.65f);
        Assert.Equal(new Vector2(0, 1), body.velocity);
        Run(0.1f);
        // While bobbing, the plane keeps its x.
        Assert.Equal(x, plane.transform.position.x);
        Assert.Equal(new Vector2(0, 1), body.velocity);
        // The bob turns every tempoDeDeslocamento of 0.3 s: down by 1.1 s, up again by 1.4 s.
        Run(0.2f);
        Assert.Equal(new Vector2(0, -1), body.velocity);
        Run(0.3f);
        Assert.Equal(new Vector2(0, 1), body.velocity);

        var missile = Obj("missil", -14.5f, 0).AddComponent<Transladar>();
        missile.direcao = "left";
        missile.velocidade = 0.2f;
        // Transladar's velocidade is a distance per frame: 0.2 moves the missile from -14.5 to
        // -14.7 in one frame, and two more frames remove it.
        Engine.Frame();
        Assert.Equal(-14.7f, missile.transform.position.x, 3);
        Run(0.04f);
        Assert.Null(GameObject.Find("missil"));
    }

    [Fact]
    public void PlanesAndCannonsFire()
    {
        GameObject enemyShot = Obj("TiroInimigo").AsPrefab();
        enemyShot.AddComponent<Rigidbody2D>();
        var flight = enemyShot.AddComponent<EnemyProjectile>();
        flight.velocidade = 4;
        flight.tempoDeVida = 0.5f;
        GameObject pigeon = Obj("Pigeon");
        var win = Obj("hitbox", 0, 0, pigeon).AddComponent<WinController>();
        // A disabled script gets no Update, so only setting its venceu flag below changes
        // anything, and that alone removes the plane.
        win.enabled = false;
        GameObject plane = Obj("aviao");
        var gun = plane.AddComponent<AirplaneShoot>();
        gun.recarga = 1;
        gun.projetil = enemyShot;
        gun.pontoDoTiro = Obj("pontoDoTiro", -1, 0, plane).transform;
        // The copy keeps pontoDoTiro 1 to the left of the plane, so moving the copy to (5, 2) puts
        // the muzzle, and the first shot, at (4, 2).
        UnityEngine.Object.Instantiate(plane.AsPrefab(), new Vector3(5, 2, 0), default);

        // With recarga 1 there is no shot at 0.98 s and exactly one at 1.02 s.
        Run(0.98f);
        Assert.Equal(0, Count<EnemyProjectile>());
        Run(0.04f);
        EnemyProjectile shot = Assert.Single(UnityEngine.Object.FindObjectsOfType<EnemyProjectile>());
        Assert.Equal(new Vector3(4, 2, 0), shot.transform.position);
        Engine.Frame();
        // The shot was made during the previous frame's updates, after that frame had listed the
        // scripts to run, so its own script first acts in this frame.
        Assert.Equal(new Vector2(-4, 0), shot.GetComponent<Rigidbody2D>().velocity);
        Run(0.5f);
        Assert.DoesNotContain(shot, UnityEngine.Object.FindObjectsOfType<EnemyProjectile>());
        win.venceu = true;
        Engine.Frame();
        Assert.Null(GameObject.Find("aviao"));

        GameObject cannonShot = Obj("bala").AsPrefab();
        cannonShot.AddComponent<Rigidbody2D>();
        var multi = cannonShot.AddComponent<MultiProjectile2D>();
        multi.velocidade = 10;
        multi.tempoDeVida = 0.3f;
        GameObject cannon = Obj("canhao", 2, 0);
        cannon.transform.eulerAngles = new Vector3(0, 0, 30);
        var fire = cannon.AddComponent<CannonShoot>();
        fire.tempoDeRecarga = 1;
        fire.projetil = cannonShot;
        Run(0.04f);
        Rigidbody2D bullet = Assert.Single(UnityEngine.Object.FindObjectsOfType<MultiProjectile2D>()).GetComponent<Rigidbody2D>();
        // Rotated 30°, the bullet's speed of 10 splits into 10 × cos 30° = 8.66 along x and 10 ×
        // sin 30° = 5 along y.
        Assert.Equal(-8.66f, bullet.velocity.x, 2);
        Assert.Equal(5, bullet.velocity.y, 2);
        Run(0.32f);
        Assert.Equal(0, Count<MultiProjectile2D>());

        // Still present at 0.3 s and gone two frames later, after its tempoDeVida of 0.3 s.
        Obj("tiro").AddComponent<ProjectileMovement2D>().tempoDeVida = 0.3f;
        Run(0.3f);
        Assert.NotNull(GameObject.Find("tiro"));
        Run(0.04f);
        Assert.Null(GameObject.Find("tiro"));
    }

    [Fact]
    public void TheExplosionsLastEventRemovesIt()
    {
        var explosion = Obj("explosao").AddComponent<DestruidorDeExplosoes>();
        // Destroy takes effect only at the end of a frame, so the second Frame is what makes Find
        // return null.
        Engine.Frame();
        explosion.DestruirExplosao();
        Engine.Frame();
        Assert.Null(GameObject.Find("explosao"));
    }
}

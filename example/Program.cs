// Plays the engine's part for stage 1 ("Fase1"): builds the objects the scene holds, with their fields set as the
// scene sets them, then runs frames, presses Fire1 and plays the clips' animation events. Every rule is the scripts'.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Builds a scene object at world position (x, y), optionally parented and tagged; a Collider2D
    /// is added only for a positive radius, so objects built without one never overlap anything.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, string tag = null, float radius = 0)
    {
        var obj = new GameObject(name);
        // The parent is set before the position so x and y stay world coordinates: pontoDoTiro at
        // 9.2 under the plane at 10 ends up 0.8 to its left and moves with it.
        obj.transform.parent = parent?.transform;
        obj.transform.position = new Vector3(x, y, 0);
        if (tag != null) obj.tag = tag;
        if (radius > 0) obj.AddComponent<Collider2D>().radius = radius;
        return obj;
    }

    static void Main()
    {
        // The load happens at the end of the Frame right after, which clears the scene and makes
        // Fase1 active; objects built after that frame survive the clear, and the loop below needs
        // Fase1 active to run.
        SceneManager.LoadScene("Fase1");
        Engine.Frame();

        Obj("Main Camera");
        Obj("hpOffset", -8, 4);
        Obj("WinFase");
        GameObject canvas = Obj("Canvas");
        Text placar = canvas.AddComponent<Text>();
        canvas.AddComponent<ScoreManager>().placar = placar;
        AudioSource audioManager = Obj("AudioManager").AddComponent<AudioSource>();

        GameObject explosion = Obj("explosao");
        explosion.AddComponent<DestruidorDeExplosoes>();
        GameObject heart = Obj("coracao");
        heart.AddComponent<SpriteRenderer>();

        GameObject shot = Obj("cocô", tag: "cocô", radius: 0.2f);
        shot.AddComponent<Rigidbody2D>();
        var shotFlight = shot.AddComponent<PomboProjectileMovement2D>();
        shotFlight.velocidade = 10;
        shotFlight.tempoDeVida = 2;

        GameObject enemyShot = Obj("tiro", tag: "TiroInimigo", radius: 0.2f);
        enemyShot.AddComponent<Rigidbody2D>();
        var enemyShotFlight = enemyShot.AddComponent<EnemyProjectile>();
        enemyShotFlight.velocidade = 6;
        enemyShotFlight.tempoDeVida = 4;

        GameObject plane = Obj("aviao", 10, 0);
        plane.AddComponent<Rigidbody2D>();
        plane.AddComponent<SpriteRenderer>();
        plane.AddComponent<MoveToFoward>().velocidade = 3;
        var bob = plane.AddComponent<MoveUpAndDown>();
        bob.enabled = false;
        bob.velocidadeDeDeslocamento = 1;
        bob.tempoDeDeslocamento = 1;
        plane.AddComponent<AirplaneMovimentSelect>();
        var gun = plane.AddComponent<AirplaneShoot>();
        gun.recarga = 2;
        gun.projetil = enemyShot;
        gun.pontoDoTiro = Obj("pontoDoTiro", 9.2f, 0, plane).transform;
        // The Enemy script and its collider sit on a child tagged Inimigo at the plane's position,
        // while the SpriteRenderer and the AudioSource are the plane's own.
        var enemy = Obj("hitbox", 10, 0, plane, "Inimigo", 0.6f).AddComponent<Enemy>();
        enemy.hp = 3;
        enemy.tempoInvulneravel = 0.2f;
        enemy.explosao = explosion;
        enemy.audioManager = plane.AddComponent<AudioSource>();
        enemy.somExplosao = new AudioClip { name = "explosao" };

        GameObject missile = Obj("missil", tag: "TiroInimigo", radius: 0.3f);
        var missileFlight = missile.AddComponent<Transladar>();
        missileFlight.direcao = "left";
        missileFlight.velocidade = 0.1f;

        // Out of the scene, these originals run no scripts and overlap nothing; they only serve
        // Instantiate, whose copies enter the scene. No frame has run since they were built, so
        // none has started.
        foreach (GameObject prefab in new[] { explosion, heart, shot, enemyShot, plane, missile }) prefab.AsPrefab();

        GameObject enemySpawn = Obj("EnemySpawnManager");
        var planes = enemySpawn.AddComponent<Spawnar2>();
        planes.objetos = new[] { plane };
        planes.spawnPoint = new[] { Obj("spawn1", 10, 0).transform, Obj("spawn2", 10, -1).transform };

        GameObject missileSpawn = Obj("MisseisPointSpawn");
        var missiles = missileSpawn.AddComponent<Spawnar>();
        missiles.objetos = new[] { missile };
        missiles.tempoSpawn = 5;
        missiles.spawns = new[] { Obj("missil1", 12, 3).transform, Obj("missil2", 12, -3).transform };

        GameObject pigeon = Obj("Pigeon", -6, 0);
        pigeon.AddComponent<Rigidbody2D>();
        Animator animator = pigeon.AddComponent<Animator>();
        pigeon.AddComponent<SpriteRenderer>();
        var controller = pigeon.AddComponent<PigeonController>();
        controller.velocidade = 5;
        controller.recarga = 0.4f;
        controller.projetil = shot;
        controller.audioManager = audioManager;
        controller.tiro = new AudioClip { name = "tiro" };
        GameObject hitbox = Obj("hitbox", -6, 0, pigeon, radius: 0.5f);
        var hp = hitbox.AddComponent<PigeonHp>();
        hp.hp = 3;
        hp.tempoInvuneravel = 1.5f;
        hp.coracao = heart;
        hp.explosao = explosion;
        hp.audioManager = audioManager;
        hp.dano = new AudioClip { name = "dano" };
        var win = hitbox.AddComponent<WinController>();
        win.pontosParaPassarFase = 5;
        win.EnemySpawn = enemySpawn;
        win.MisseisPointSpawn = missileSpawn;
        win.nomeDaFase = "Fase2";
        win.audioManager = audioManager;
        win.vitoria = new AudioClip { name = "vitoria" };
        win.ponto = new[] { Obj("ponto1", 0, 3, tag: "ponto1", radius: 0.5f).transform, Obj("ponto2", 12, 3, tag: "ponto2", radius: 0.5f).transform };

        int attacks = 0;
        var explosions = new Dictionary<DestruidorDeExplosoes, float>();
        // Runs until a script loads another scene or 6000 frames pass, 120 s of game time at 0.02
        // s per frame.
        for (int frame = 1; SceneManager.GetActiveScene().name == "Fase1" && frame <= 120 * 50; frame++)
        {
            // Input.NextFrame at the start of Frame turns this press into a button-down, so Fire1
            // reads as newly pressed in every frame.
            Input.Press("Fire1");
            Engine.Frame();
            // The Attack clip's event.
            if (animator.triggers.Count > attacks)
            {
                attacks = animator.triggers.Count;
                controller.Atirar();
            }
            // The explosion clip's last event, half a second in.
            foreach (DestruidorDeExplosoes e in UnityEngine.Object.FindObjectsOfType<DestruidorDeExplosoes>())
                if (!explosions.TryAdd(e, Time.time) && Time.time - explosions[e] >= 0.5f) e.DestruirExplosao();
            // Every 50 frames, once per game second, prints the score text, the pigeon's hp and
            // how many active objects carry AirplaneShoot.
            if (frame % 50 == 0)
                Console.WriteLine($"{Time.time,5:0}s  score {placar.text}  hearts {hp.hp}  planes {UnityEngine.Object.FindObjectsOfType<AirplaneShoot>().Length}");
        }
        // Shows Fase1 if the frame limit ended the run, otherwise the scene a script loaded.
        Console.WriteLine($"scene loaded: {SceneManager.GetActiveScene().name}");
    }
}

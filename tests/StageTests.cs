/*
 * Covers the stage: spawners instancing prefabs on timers, ScoreManager writing points to its
 * placar, WinController ending the stage at pontosParaPassarFase, and PauseController toggling
 * time and its menu with escape. Each case wires the fields a stage scene would hold and steps
 * frames with Run, 50 per second.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : SceneTest
{
    [Fact]
    public void SpawnersPlaceObjectsOnTime()
    {
        GameObject missile = Obj("missil").AsPrefab();
        missile.AddComponent<Rigidbody2D>();
        GameObject bird = Obj("passaro").AsPrefab();
        bird.AddComponent<Rigidbody2D>();
        var spawner = Obj("MisseisPointSpawn").AddComponent<Spawnar>();
        spawner.objetos = new[] { missile, bird };
        spawner.tempoSpawn = 1;
        spawner.spawns = new[] { Obj("p1", 9, 2).transform, Obj("p2", 9, -2).transform };

        // With tempoSpawn 1 nothing exists after 49 frames; by 51 frames one object appears at a
        // spawn point, at x 9 with y either 2 or -2.
        Run(0.98f);
        Assert.Equal(0, Count<Rigidbody2D>());
        Run(0.04f);
        Rigidbody2D spawned = Assert.Single(UnityEngine.Object.FindObjectsOfType<Rigidbody2D>());
        Assert.Equal(9, spawned.transform.position.x);
        Assert.Equal(2, System.Math.Abs(spawned.transform.position.y));
        Run(1);
        Assert.Equal(2, Count<Rigidbody2D>());

        // SpawnController instances enemy at its own x and y but keeps the prefab's z of 3, once
        // every 0.5 s of spawn.
        GameObject enemy = Obj("inimigo").AsPrefab();
        enemy.transform.position = new Vector3(0, 0, 3);
        enemy.AddComponent<SpriteRenderer>();
        var controller = Obj("spawn", 4, -1).AddComponent<SpawnController>();
        controller.enemy = enemy;
        controller.spawn = 0.5f;
        Run(0.52f);
        SpriteRenderer first = Assert.Single(UnityEngine.Object.FindObjectsOfType<SpriteRenderer>());
        Assert.Equal(new Vector3(4, -1, 3), first.transform.position);
        Run(0.5f);
        Assert.Equal(2, Count<SpriteRenderer>());
    }

    [Fact]
    public void ThePlacarShowsThePoints()
    {
        ScoreManager score = Score();
        // The first frame replaces whatever placar holds with the score, "0", and later frames
        // show the new total.
        score.placar.text = "placar";
        Engine.Frame();
        Assert.Equal("0", score.placar.text);
        score.incrementar(3);
        Engine.Frame();
        Assert.Equal("3", score.placar.text);
    }

    [Fact]
    public void ReachingThePointsWinsTheStageAndGlidesThePigeonOut()
    {
        ScoreManager score = Score();
        Obj("WinFase");
        GameObject pigeon = Obj("Pigeon");
        var body = pigeon.AddComponent<Rigidbody2D>();
        pigeon.AddComponent<Animator>();
        var controller = pigeon.AddComponent<PigeonController>();
        controller.velocidade = 5;
        GameObject hitbox = Obj("hitbox", 0, 0, pigeon);
        hitbox.AddComponent<Collider2D>();
        var win = hitbox.AddComponent<WinController>();
        win.pontosParaPassarFase = 2;
        win.EnemySpawn = Obj("EnemySpawnManager");
        win.MisseisPointSpawn = Obj("MisseisPointSpawn");
        win.nomeDaFase = "Fase2";
        win.audioManager = pigeon.AddComponent<AudioSource>();
        win.vitoria = new AudioClip();
        win.ponto = new[] { Tagged("ponto1", 4, 0).transform, Tagged("ponto2", 4, 3).transform };

        // The first frame hides WinFase, so Find returns null until the stage is won.
        Engine.Frame();
        Assert.Null(GameObject.Find("WinFase"));
        score.incrementar(1);
        // One point of the two needed does not win.
        Run(0.1f);
        Assert.False(win.venceu);
        score.incrementar(1);
        // Reaching 2 points wins in that frame even with left held: WinFase shows, vitoria plays
        // once over two frames, both spawners are gone, the controller is disabled and the pigeon
        // has moved right.
        Input.SetAxis("Horizontal", -1);
        Engine.Frame();
        Assert.True(win.venceu);
        Assert.NotNull(GameObject.Find("WinFase"));
        Assert.Contains(win.vitoria, win.audioManager.played);
        Engine.Frame();
        Assert.Single(win.audioManager.played);
        Assert.Null(GameObject.Find("EnemySpawnManager"));
        Assert.Null(GameObject.Find("MisseisPointSpawn"));
        Assert.False(controller.enabled);
        Assert.True(pigeon.transform.position.x > 0);

        while (win.velocidade < 1 && Time.time < 20) Engine.Frame();
        Assert.True(hitbox.transform.position.x > 3);
        Assert.Equal("", ActiveScene);
        while (ActiveScene == "" && Time.time < 20) Engine.Frame();
        Assert.Equal("Fase2", ActiveScene);
        Assert.Equal(Vector2.zero, body.velocity);
    }

    [Fact]
    public void EscapePausesAndResumesAndQuitReturnsToSplash()
    {
        var pause = Obj("PauseMenu").AddComponent<PauseController>();
        pause.canvas = Obj("menu").AddComponent<Canvas>();
        pause.btContinue = Obj("continuar").AddComponent<Button>();
        pause.btQuit = Obj("sair").AddComponent<Button>();
        // The first frame hides the pause canvas and both buttons.
        Engine.Frame();
        Assert.False(pause.canvas.enabled || pause.btContinue.enabled || pause.btQuit.enabled);

        // Escape sets timeScale to 0 and shows the menu, so a second of frames leaves Time.time
        // unchanged; escape again restores it to 1.
        Press("escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(pause.canvas.enabled && pause.btContinue.enabled && pause.btQuit.enabled);
        float time = Time.time;
        Run(1);
        Assert.Equal(time, Time.time);
        Press("escape");
        Assert.Equal(1, Time.timeScale);
        Assert.False(pause.canvas.enabled);

        // Quitting while paused loads the splash and puts timeScale back to 1.
        Press("escape");
        pause.QuitGame();
        Engine.Frame();
        Assert.Equal("screnn splash", ActiveScene);
        Assert.Equal(1, Time.timeScale);
    }
}

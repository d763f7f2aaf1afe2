/*
 * Each screen script is put on a bare object and driven by key presses, direct calls or elapsed
 * frames until the active scene name changes.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : SceneTest
{
    [Fact]
    public void SplashLoadsTheStartMenuOnEnter()
    {
        Obj("splash").AddComponent<PlayGame>();
        // Escape leaves the splash in place, and only return loads "cena inicio".
        Press("escape");
        Assert.Equal("", ActiveScene);
        Press("return");
        Assert.Equal("cena inicio", ActiveScene);
    }

    [Fact]
    public void StartButtonLoadsStage1()
    {
        Obj("menu").AddComponent<ChamarFase1>().ChamarPrimeiraFase();
        Engine.Frame();
        Assert.Equal("Fase1", ActiveScene);
    }

    [Fact]
    public void GameOverReturnsToSplashOnEnter()
    {
        Obj("game over").AddComponent<GameOverController>();
        Run(1);
        Assert.Equal("", ActiveScene);
        Press("return");
        Assert.Equal("screnn splash", ActiveScene);
    }

    [Fact]
    public void VictoryLeadsToTheCredits()
    {
        Obj("button").AddComponent<vencer>().ChamarYouWin();
        Engine.Frame();
        Assert.Equal("you win", ActiveScene);

        Obj("you win").AddComponent<youWin>().tempoDeVida = 2;
        // With tempoDeVida 2 the scene holds at 1.9 s and has changed by 2.1 s.
        Run(1.9f);
        Assert.Equal("you win", ActiveScene);
        Run(0.2f);
        Assert.Equal("créditos", ActiveScene);
    }

    [Fact]
    public void CreditsScrollUpThenReturnToSplash()
    {
        GameObject credits = Obj("créditos");
        var body = credits.AddComponent<Rigidbody2D>();
        body.velocity = new Vector2(0.4f, -3);
        credits.AddComponent<Créditos>().tempoDeVida = 3;

        // Créditos keeps the x velocity but sets y to 0.7 upward, so one second lifts the object
        // past 0.6; at 2.9 s of tempoDeVida 3 nothing has loaded yet.
        Run(1);
        Assert.Equal(0.4f, body.velocity.x);
        Assert.Equal(0.7f, body.velocity.y);
        Assert.True(credits.transform.position.y > 0.6f);
        Run(1.9f);
        Assert.Equal("", ActiveScene);
        Run(0.2f);
        Assert.Equal("screnn splash", ActiveScene);
    }
}

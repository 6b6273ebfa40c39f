/*
 * Tests the present hunt and the Horror mode after clicking ToGoodGame or ToHorror. The tests
 * steer the player with Horizontal lines, or move it directly, and check facing, position,
 * animator values, the present counter, music, the active camera and the Windigo's colour and
 * path. Fixed step counts bound the loops so that a failure ends instead of hanging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
    static Transform Player => Find("Player").transform;

    [Fact]
    public void AStepAgainstTheFacingOnlyTurnsThenThePlayerRunsAndStops()
    {
        Play("click ToGoodGame", "0.02 Horizontal=-1");
        // The first step against the facing only flips the x scale to -1; x stays at -8.
        Assert.Equal((-1f, -8f), (Player.localScale.x, Player.position.x));
        Play("0.02 Horizontal=1", "1 Horizontal=1");
        Assert.Equal(1f, Player.localScale.x);
        // Moving right for about a second carries the player from -8 to -3. On release it stops at
        // once and speed goes back to 0.
        Assert.Equal(-3, Player.position.x, 2);
        Assert.Equal(1, Get<Animator>("Player").GetFloat("speed"));
        Play("0.1");
        Assert.Equal(-3, Player.position.x, 2);
        Assert.Equal(0, Get<Animator>("Player").GetFloat("speed"));
    }

    [Fact]
    public void ThePlayerJumpsOnceUntilAGroundTrigger()
    {
        Play("click ToGoodGame", "0.3 Fire2");
        var body = Get<Rigidbody2D>("Player");
        var rising = body.velocity.y;
        // Jump is set while the player rises above y -1. A second Fire2 in the air adds no lift,
        // and the player can jump again only after landing on y -3.
        Assert.True(Player.position.y > -1 && Get<Animator>("Player").GetBool("jump"));
        Play("0.02", "0.02 Fire2");
        Assert.True(body.velocity.y < rising);
        Play("3");
        Assert.Equal(-3, Player.position.y, 1);
        Assert.False(Get<Animator>("Player").GetBool("jump"));
        Play("0.3 Fire2");
        Assert.True(Player.position.y > -1);
    }

    [Fact]
    public void WalkingToAPresentCountsItAndAnotherAppearsAtASpawnPoint()
    {
        Play("click ToGoodGame");
        var present = GameObject.FindGameObjectsWithTag("Present").Single();
        // Steers toward the single present for at most 500 steps of 0.02 s, stopping once it is
        // taken.
        for (var i = 0; i < 500 && present; i++)
            Play($"0.02 Horizontal={Math.Sign(present.transform.position.x - Player.position.x)}");
        Play("0.02");
        Assert.Equal("1/30", Text("Presents"));
        var next = GameObject.FindGameObjectsWithTag("Present").Single().transform.position;
        // The next present appears on one of the twelve spawn points.
        Assert.Contains(Enumerable.Range(0, 12), i => Find($"SpawnPoint({i})").transform.position.Equals(next));
    }

    [Fact]
    public void MusicChangesAt10And20PresentsAndThe30thEnds()
    {
        Play("click ToGoodGame");
        var heard = new Dictionary<string, string>();
        for (var i = 0; i < 200 && Scene == "Scenes/Level"; i++)
        {
            heard[Text("Presents")] = Get<AudioSource>("Speaker").clip.name;
            var present = GameObject.FindGameObjectsWithTag("Present").FirstOrDefault();
            // The player is moved onto each present, and the clip heard is recorded for every
            // count up to the 30th, which loads the Ending.
            if (present) Player.position = present.transform.position;
            Play("0.02");
        }
        Assert.Equal(new[] { "Music1", "Music2", "Music2", "Music3", "Music3" },
            new[] { "9/30", "10/30", "19/30", "20/30", "29/30" }.Select(n => heard[n]));
        Assert.Equal("Scenes/Ending", Scene);
    }

    [Fact]
    public void LeavingTheCameraZoneShowsTheCameraFacedTo()
    {
        Play("click ToGoodGame", "1 Horizontal=1");
        // Running right out of the zone makes Camera2 the main camera; running left makes it
        // Camera1.
        Assert.Equal("Camera2", Camera.main.gameObject.name);
        Play("2 Horizontal=-1");
        Assert.Equal("Camera1", Camera.main.gameObject.name);
    }

    [Fact]
    public void TheWindigoTurnsRedChasesAndCatchesThePlayer()
    {
        Play("click ToHorror", "2.7 Horizontal=1");
        Assert.Equal(Color.red, Get<Renderer>("Windigo").material.color);
        Play("1");
        Assert.Equal("Scenes/FailedEnding4", Scene);
    }

    [Fact]
    public void TheWindigoTurns6EitherSideAndOnceMetChasesForGood()
    {
        // After 6.1 s the patrol has gone about 6 units right of its start at 6 and turned to face
        // left (x scale -1.5). After 12.2 s more it is back near 0, facing right.
        Play("click ToHorror", "6.1");
        var windigo = Find("Windigo").transform;
        Assert.InRange(windigo.position.x, 11.5f, 12);
        Assert.Equal(-1.5f, windigo.localScale.x);
        Play("12.2");
        Assert.InRange(windigo.position.x, 0, 0.5f);
        Assert.Equal(1.5f, windigo.localScale.x);
        // The player is put 3 units left, at the sensor's edge, and the Windigo turns red.
        Player.position = new Vector3(windigo.position.x - 3, -3, 0);
        Play("0.04");
        Assert.Equal(Color.red, Get<Renderer>("Windigo").material.color);
        Player.position = new Vector3(-11, -3, 0);
        var x = windigo.position.x;
        Play("1");
        // Once it has turned, the chase continues with the player out of range: 4 units in one
        // second.
        Assert.Equal(x - 4, windigo.position.x, 1);
    }
}

/*
 * Tests the boss mode from a fresh ToEvilGame click, with the random seed set by Game. Each test
 * plays timed input lines, sometimes removes bosses or places a Foe trigger, then checks health
 * texts, clone counts, scene names, music and what is shown or gone. The times assume the step
 * length the host runs with, so steps that add up to a threshold, such as 2.9 s against 3.1 s, put
 * the check on either side of it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EvilTests : Game
{
    public EvilTests() => Play("click ToEvilGame");

    /// <summary>
    /// Removes each named boss object so the stage logic runs as if it had been beaten.
    /// </summary>
    static void Beat(params string[] bosses)
    {
        foreach (var boss in bosses) UnityEngine.Object.Destroy(Find(boss));
    }

    [Fact]
    public void FiringDrainsTheBarAndLocksUntilItIsFullAgain()
    {
        // Half a second of firing drains the bar to 0.5. Another second empties it and the beam
        // goes. After a 0.5 s rest it stays locked, and only after a full 1 s rest does firing
        // work again.
        Play("0.5 Fire1");
        Assert.True(Find("Laser") && Find("LaserBeam"));
        Assert.Equal(0.5, Find("LaserBar").transform.localScale.x, 2);
        Play("1 Fire1");
        Assert.Null(Find("LaserBeam"));
        Play("0.5", "0.1 Fire1");
        Assert.Null(Find("LaserBeam"));
        Play("1", "0.1 Fire1");
        Assert.NotNull(Find("LaserBeam"));
    }

    [Fact]
    public void EnemyContactCostsOneHpAnImmuneWindow()
    {
        // Placed 0.8 left of the player, so its trigger overlaps the player's 1x1 box.
        Foe("SnowfallFrost", -0.8f);
        Play("1");
        // After a hit, hp 10 drops to 9 and the player shows red. The next 1.5 s still shows 9,
        // and only one more second later is a second hit taken.
        Assert.Equal(("9", Color.red), (Text("Health"), Get<Renderer>("SnowfallFrost").material.color));
        Play("1.5");
        Assert.Equal("9", Text("Health"));
        Play("1");
        Assert.Equal("8", Text("Health"));
    }

    [Fact]
    public void EachBossGoneHealsThreeOnce()
    {
        Beat("AJ");
        Play("0.1");
        // Health rises from 10 to 13 only once, and the player shows green.
        Assert.Equal(("13", Color.green), (Text("Health"), Get<Renderer>("SnowfallFrost").material.color));
        Play("1");
        Assert.Equal("13", Text("Health"));
    }

    [Theory]
    [InlineData(0, "Scenes/FailedEnding1")]
    [InlineData(1, "Scenes/FailedEnding2")]
    [InlineData(2, "Scenes/FailedEnding3")]
    public void RunningOutOfHpLoadsTheFailedEndingOfTheFirstBossStillThere(int beaten, string ending)
    {
        Beat(new[] { "AJ", "Pinkie" }.Take(beaten).ToArray());
        // With a boss removed, 3.2 s pass before hp is set to 1; otherwise 0.02 s pass.
        Play(beaten > 0 ? "3.2" : "0.02");
        Get<Laser>("SnowfallFrost").hp = 1;
        Foe("SnowfallFrost", -0.8f);
        Play("0.1");
        Assert.Equal(ending, Scene);
    }

    [Fact]
    public void ThePeashooterFollowsFlipsAimsAndBringsPinkieDown()
    {
        // The test expects the mouse at (960, 1080) to aim at world point (0, 6), and a left move
        // to flip the x scale to -80.
        Play("1 Horizontal=-1", "0.1 mouse=960,1080");
        var peashooter = Find("Peashooter").transform;
        Assert.Equal(Find("ShootPoint").transform.position, peashooter.position);
        Assert.Equal(-80, peashooter.localScale.x);
        Assert.Equal(Math.Atan2(6 - peashooter.position.y, -peashooter.position.x) * 180 / Math.PI, peashooter.rotation.eulerAngles.z, 1);
        Beat("AJ");
        Foe("Peashooter");
        Play("0.5");
        // Shared boss health drops from 50 to 26 after 0.5 s of contact.
        Assert.Equal("26", Text("BossHealth"));
        Play("0.6");
        Assert.Null(Find("Pinkie"));
    }

    [Fact]
    public void AJShowsHpAndLosesOneAStepUnderTheLaser()
    {
        Assert.Equal("30", Text("BossHealth"));
        Play("0.2 Fire1");
        // AJ's 30 hp is down to 21 after 0.2 s of laser, one per step.
        Assert.Equal("21", Text("BossHealth"));
        Play("0.5 Fire1");
        Assert.Null(Find("AJ"));
    }

    [Fact]
    public void AJFiresFirstAt3sThenEvery2sTheWhipAboveThePlayer()
    {
        Play("2.9");
        Assert.Equal(0, Count("AJWhip(Clone)") + Count("Projectile(Clone)") + Count("CandyGun(Clone)"));
        Play("0.2");
        // At 3.1 s each AJ script has fired once, and the whip appears 3 above the player at x 0.
        Assert.Equal((1, 1, 1), (Count("AJWhip(Clone)"), Count("Projectile(Clone)"), Count("CandyGun(Clone)")));
        Assert.Equal(new Vector3(0, 3, 0), Find("AJWhip(Clone)").transform.position);
        Play("1.8");
        Assert.Equal(1, Count("AJWhip(Clone)"));
        Play("0.2");
        // The whip does not come again at 4.9 s, but does at 5.1 s.
        Assert.Equal(2, Count("AJWhip(Clone)"));
    }

    [Fact]
    public void WithPinkie1GoneACopyComesAndThrows()
    {
        Beat("AJ", "Pinkie1");
        Play("0.1");
        Assert.Equal((true, false), (Find("PinkieAvatar") != null, Find("AjAvatar") != null));
        // Exactly one of the three copies is shown.
        Assert.Single(new[] { "Pinkie2", "Pinkie3", "Pinkie4" }, n => Find(n) != null);
        Play("5.1");
        Assert.Contains(Engine.Scene(), o => o.name == "Present(Clone)" || o.name == "Toy(Clone)" || o.name == "Ribbon(Clone)");
    }

    [Fact]
    public void AThrownPresentExplodesAfter5sAndIsGone03sLater()
    {
        var present = UnityEngine.Object.Instantiate(Get<Pinkie>("Pinkie").First, new Vector3(-5, 0, 0), default);
        Play("4.9");
        Assert.Null(Find("Explosion"));
        Play("0.2");
        Assert.True(present.GetComponent<Animator>().GetBool("explode"));
        Assert.Equal((true, false), (Find("Explosion") != null, Find("Box") != null));
        Play("0.3");
        Assert.False(present);
    }

    [Fact]
    public void LunaLosesHpUnderTheLaserSnowsFrom500AndAttacksEvery10s()
    {
        Beat("AJ", "Pinkie");
        // Luna's 520 hp drops to 511 from 0.2 s of laser.
        Play("11", "0.2 Fire1");
        Assert.Equal("511", Text("LunaHealth"));
        var luna = Get<Luna>("LunaHitBox");
        luna.hp = 501;
        // Snow stays hidden at 501 and shows at 500.
        Play("0.02");
        Assert.Null(Find("Snow"));
        luna.hp = 500;
        Play("0.02");
        Assert.NotNull(Find("Snow"));
        Play("11");
        Assert.Contains(Engine.Scene(), o => o.name == "MagicLeft(Clone)" || o.name == "MagicRight(Clone)" || o.name == "MagicExplosion(Clone)");
        luna.hp = 1;
        Play("0.1 Fire1");
        Assert.Null(Find("Luna"));
    }

    [Fact]
    public void TheStagesFollowTheBossesToTheEnding()
    {
        var speaker = Get<AudioSource>("Speaker");
        Assert.Equal("Music1", speaker.clip.name);
        Play("1 Fire1");
        // One second of laser removes AJ and switches to Music2 while Background2 is above the
        // origin.
        Assert.Equal("Music2", speaker.clip.name);
        Assert.True(Find("Background2").transform.position.y > 0);
        Play("2.7");
        Assert.Null(Find("Background2"));
        Play("1 Horizontal=-1");
        Assert.Null(Find("Big-Present-Top"));
        Assert.True(Find("Boss2Transition").transform.position.y > 0);
        Beat("Pinkie");
        Play("0.1");
        Assert.Equal((false, false), (speaker.isPlaying, Find("PinkieArena") != null));
        Play("3.5");
        Assert.Equal((true, false), (Find("LunaArena") != null, Find("LunaBody") != null));
        Play("4");
        // Music3 plays with the body shown before the hit box, which comes 4 s later.
        Assert.Equal(("Music3", true, false), (speaker.clip.name, Find("LunaBody") != null, Find("LunaHitBox") != null));
        Play("4");
        Assert.NotNull(Find("LunaHitBox"));
        Beat("Luna");
        Play("0.1");
        Assert.False(speaker.isPlaying);
        Play("8.5");
        Assert.Equal("Scenes/EvilEnding", Scene);
    }
}

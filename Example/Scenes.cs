// The scenes' set-ups, made as Unity would load them: the scripts' objects, named and wired as the
// scripts read them. There is no art; what a player would see has a plain Renderer.
using TMPro;
using UnityEngine;

/// <summary>
/// Builds each scene from code by name: the scripts' components, their fields set by hand, and
/// triggers sized for the contacts they test. Inactive objects wait for the scripts to show them.
/// </summary>
public static class Scenes
{
    /// <summary>Sets up a scene that the game loaded; one with no set-up stays empty.</summary>
    public static void SetUp(string scene)
    {
        // An unknown name matches no case and adds nothing.
        switch (scene)
        {
            case "Scenes/MainMenu": MainMenu(); break;
            case "Scenes/Level": Level(); break;
            case "Scenes/Horror": Horror(); break;
            case "Scenes/Evil": Evil(); break;
            case "Scenes/Ending": Ending("All 30 presents found. Merry Christmas!"); break;
            case "Scenes/EvilEnding": Ending("AJ, Pinkie and Luna are beaten."); break;
            case "Scenes/FailedEnding1": Ending("AJ beat you."); break;
            case "Scenes/FailedEnding2": Ending("Pinkie beat you."); break;
            case "Scenes/FailedEnding3": Ending("Luna beat you."); break;
            case "Scenes/FailedEnding4": Ending("The Windigo caught you."); break;
        }
    }

    /// <summary>
    /// Gives MainMenu three panels with only Menu shown; each title lists the MainMenu methods the
    /// player can click. Resolution gets two empty canvases whose scale factors it sets.
    /// </summary>
    static void MainMenu()
    {
        var menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        menu.Menu = Panel("Menu", "Main menu: ToChoice, ToControls, ExitGame", true);
        menu.Choice = Panel("Choice", "Choose a game: ToGoodGame, ToEvilGame, ToHorror, ToMennu", false);
        menu.Controls = Panel("Controls", "Controls: Horizontal moves, Fire2 jumps, Fire1 fires the laser, the mouse aims, Cancel goes back; ToMennu", false);
        var resolution = new GameObject("Resolution").AddComponent<Resolution>();
        resolution.All = new GameObject("All").AddComponent<Canvas>();
        resolution.Optional = new GameObject("Optional").AddComponent<Canvas>();
    }

    /// <summary>
    /// The title is a child of the panel, so hiding the panel also hides it from Show.
    /// </summary>
    static GameObject Panel(string name, string title, bool active)
    {
        var panel = new GameObject(name);
        Text(name + "Title", title, panel);
        panel.SetActive(active);
        return panel;
    }

    static void Ending(string text)
    {
        // Every ending shares one layout: its message plus a ToMenu object, which lets Cancel go
        // back to the menu.
        Text("Ending", text + " Cancel returns to the menu.");
        new GameObject("ToMenu").AddComponent<ToMenu>();
    }

    /// <summary>The present hunt: the player, ground, walls, camera zone, presents and spawn points.</summary>
    static Movement Level()
    {
        // Both cameras carry the MainCamera tag, at x -6 and 6. CameraScript picks between them.
        var camera1 = Make("Camera1", -6, 0, "MainCamera");
        camera1.AddComponent<Camera>();
        var camera2 = Make("Camera2", 6, 0, "MainCamera");
        camera2.AddComponent<Camera>();
        // The Presents text starts empty and Movement fills it in.
        var player = Player("Player", -8, Text("Presents", ""), Clip("Music1"), Clip("Music2"), Clip("Music3"));
        // Puts the walls at x -13 and 13.
        Arena(13);
        // The 4x4 trigger centred at (-8, -2) spans x -10 to -6 and y -4 to 0, so it holds the
        // player's start at (-8, -3).
        var zone = Make("CameraZone", -8, -2);
        Box(zone, 4, 4, true);
        var cameras = zone.AddComponent<CameraScript>();
        cameras.Camera1 = camera1;
        cameras.Camera2 = camera2;
        cameras.Player = player.gameObject;
        // Each Present call makes a separate prefab, so CameraScript gets five of them.
        cameras.Present1 = Present(1);
        cameras.Present2 = Present(2);
        cameras.Present3 = Present(3);
        cameras.Present4 = Present(4);
        cameras.Present5 = Present(5);
        // Twelve spawn points at y -3, with x = -11 + 2i: i = 0 gives -11 and i = 11 gives 11.
        for (var i = 0; i < 12; i++) Make($"SpawnPoint({i})", -11 + 2 * i, -3);
        new GameObject("ToMenu").AddComponent<ToMenu>();
        // Returns the player's Movement so that Horror can give it to the Windigo's patrol.
        return player;
    }

    static GameObject Present(int n)
    {
        // Made at the origin, tagged Present, with a 1x1 trigger and a Got component pointing at
        // its own object.
        var present = Sprite($"Present{n}", 0, 0, "Present");
        Box(present, 1, 1, true);
        present.AddComponent<Got>().self = present;
        Engine.Prefab(present);
        return present;
    }

    static void Horror()
    {
        var player = Level();
        // Placed on the player's ground line (y -3), 14 units to the right of the player's start
        // at -8.
        var windigo = Sprite("Windigo", 6, -3, "Windigo");
        windigo.transform.localScale = new Vector3(1.5f, 1, 1);
        Box(windigo, 1.5f, 2, true);
        // Gravity scale 0 keeps it at its height as it moves.
        windigo.AddComponent<Rigidbody2D>().gravityScale = 0;
        // The sensor is a child at the Windigo's own position; its 6x2 trigger reaches 3 units to
        // each side.
        var sensor = Make("Sensor", 6, -3, parent: windigo);
        Box(sensor, 6, 2, true);
        var patrol = windigo.AddComponent<AIPatrol>();
        patrol.speed = 1;
        patrol.self = windigo;
        patrol.player = player.gameObject;
        patrol.Sensor = sensor;
    }

    /// <summary>The boss mode: the player with laser and peashooter, AJ, Pinkie, Luna and the stages.</summary>
    static void Evil()
    {
        // An orthographic size of 6 shows 6 units above and 6 below the centre.
        Make("Main Camera", 0, 0, "MainCamera").AddComponent<Camera>().orthographicSize = 6;
        AudioClip music1 = Clip("Music1"), music2 = Clip("Music2"), music3 = Clip("Music3");
        var presents = Text("Presents", "");
        // The Presents text exists for Movement but stays hidden in this mode.
        presents.gameObject.SetActive(false);
        var player = Player("SnowfallFrost", 0, presents, music1, music2, music3);
        // ShootPoint is a child of the player, so it follows the player.
        var shootPoint = Make("ShootPoint", 0.5f, -3, parent: player.gameObject);
        // The peashooter starts at ShootPoint's position.
        var peashooter = Sprite("Peashooter", 0.5f, -3);
        peashooter.transform.localScale = new Vector3(80, 80, 1);
        Box(peashooter, 1, 1, true);
        var laser = player.gameObject.AddComponent<Laser>();
        // The laser and beam are children of the peashooter and start inactive. The 24-wide beam
        // centred at x 12.5 reaches from 0.5 to 24.5.
        laser.lazer = Sprite("Laser", 1.5f, -3, "lase", peashooter);
        Box(laser.lazer, 1, 1, true).gameObject.SetActive(false);
        laser.lazerBeam = Sprite("LaserBeam", 12.5f, -3, "lase", peashooter);
        Box(laser.lazerBeam, 24, 5, true).gameObject.SetActive(false);
        laser.laserBar = Sprite("LaserBar", -9, 5).transform;
        // The Health text starts empty and Laser fills it in; the player starts with 10 hp.
        laser.Health = Text("Health", "");
        laser.hp = 10;
        // The boss health text is shared by Shooting and all three AJ scripts.
        var bossHealth = Text("BossHealth", "");
        var shooting = peashooter.AddComponent<Shooting>();
        shooting.Health = bossHealth;
        shooting.hp = 50;
        shooting.player = player.transform;
        shooting.shootPoint = shootPoint.transform;

        // AJ gets a 2x3 trigger tagged Enemy at (8, 0.5).
        var aj = Sprite("AJ", 8, 0.5f, "Enemy");
        Box(aj, 2, 3, true);
        var gun = Make("AJGun", 7, 0.5f, parent: aj);
        var projectile = Sprite("Projectile", 0, 0, "projectile");
        Box(projectile, 0.5f, 0.5f, true);
        projectile.AddComponent<Projectile>().speed = 6;
        Engine.Prefab(projectile);
        // CandyGun fires the projectile prefab from a muzzle 0.5 left of its centre.
        var candyGun = Sprite("CandyGun", 0, 0);
        var candy = candyGun.AddComponent<CandyGun>();
        candy.bullet = projectile;
        candy.spawnPoint = Make("Muzzle", -0.5f, 0, parent: candyGun);
        Engine.Prefab(candyGun);
        var whip = Sprite("AJWhip", 0, 0, "projectile");
        // The whip starts with a y scale of 0 and a 0.5x12 trigger.
        whip.transform.localScale = new Vector3(1, 0, 1);
        Box(whip, 0.5f, 12, true);
        whip.AddComponent<AJWhip>();
        Engine.Prefab(whip);
        // Adds one AJ script for each attack, all with 30 hp and the same health text and spawn
        // point.
        foreach (var attack in new[] { projectile, candyGun, whip })
        {
            var script = aj.AddComponent<AJ>();
            script.Health = bossHealth;
            script.hp = 30;
            script.bullet = attack;
            script.spawnPoint = gun;
        }

        var pinkie = Make("Pinkie", 0, 0);
        // Pinkie1 and Big-Present-Top are Got triggers on the ground line, as children of Pinkie.
        foreach (var (name, x) in new[] { ("Big-Present-Top", -4f), ("Pinkie1", -7f) })
        {
            var target = Sprite(name, x, -3, parent: pinkie);
            Box(target, 1, 1, true);
            target.AddComponent<Got>().self = target;
        }
        var copies = pinkie.AddComponent<Pinkie>();
        // The three copies stand at (-14, -2.5), (14, -2.5) and (0, 9), and start hidden.
        copies.Pinkie2 = Copy(pinkie, 2, -14, -2.5f);
        copies.Pinkie3 = Copy(pinkie, 3, 14, -2.5f);
        copies.Pinkie4 = Copy(pinkie, 4, 0, 9);
        // Both avatars share one spot, with Pinkie's hidden.
        copies.AjAvatar = Sprite("AjAvatar", 9, 5);
        copies.PinkieAvatar = Sprite("PinkieAvatar", 9, 5);
        copies.PinkieAvatar.SetActive(false);
        // The thrown present is a projectile trigger with an Animator, a visible Box child and a
        // 3x3 explosion child that starts inactive.
        var present = Make("Present", 0, 0, "projectile");
        Box(present, 1, 1, true);
        var thrown = present.AddComponent<PresentProjectile>();
        thrown.speed = 4;
        thrown.hitbox = present.AddComponent<Animator>();
        thrown.present = Sprite("Box", 0, 0, parent: present);
        thrown.explode2 = Sprite("Explosion", 0, 0, "projectile", present);
        Box(thrown.explode2, 3, 3, true).gameObject.SetActive(false);
        Engine.Prefab(present);
        copies.First = present;
        copies.Second = Prefab("Toy", 0.5f);
        copies.Second.AddComponent<ToyProjectile>().speed = 3;
        copies.Third = Prefab("Ribbon", 0.5f);
        copies.Third.AddComponent<RibbonProjectile>().speed = 8;

        var luna = Make("Luna", 0, 0);
        var body = Sprite("LunaBody", 7, -1.5f, parent: luna);
        var hitBox = Make("LunaHitBox", 7, -1.5f, parent: luna);
        Box(hitBox, 2, 3, true);
        // The hit box, not the body, holds Luna's script, 2x3 trigger and health text.
        var boss = hitBox.AddComponent<Luna>();
        boss.Health = Text("LunaHealth", "", hitBox);
        boss.hp = 520;
        boss.Loona = body.AddComponent<Animator>();
        boss.LunaPosition = body;
        boss.Snow = Sprite("Snow", 0, 2, parent: luna);
        boss.MagicLeft = Magic("left");
        boss.MagicRight = Magic("right");
        var explosion = Make("MagicExplosion", 0, 0);
        var blast = Sprite("Blast", 0, 0, "projectile", explosion);
        Box(blast, 1, 1, true);
        explosion.AddComponent<MagicExplosion>().Explosion = blast;
        Engine.Prefab(explosion);
        boss.Explosion = explosion;
        boss.ExplosionPrepare = Sprite("ExplosionPrepare", 0, 4, parent: luna);
        // The four magic positions: i 0 and 1 at x -10, i 2 and 3 at x 10, even i at y -2.5 and
        // odd i at y -1. So i = 3 is (10, -1).
        for (var i = 0; i < 4; i++) Make($"MagicPosition({i})", i < 2 ? -10 : 10, i % 2 == 0 ? -2.5f : -1, parent: luna);
        // Eight explosion positions at y -3, with x = -8.75 + 2.5i: from -8.75 for i = 0 to 8.75
        // for i = 7.
        for (var i = 0; i < 8; i++) Make($"ExplosionPosition({i})", -8.75f + 2.5f * i, -3, parent: luna);
        // Luna's body, hit box, snow and explosion warning start hidden.
        foreach (var hidden in new[] { body, hitBox, boss.Snow, boss.ExplosionPrepare }) hidden.SetActive(false);

        var stages = new GameObject("BossTransactions").AddComponent<BossTransactions>();
        // The bosses are given as object names, not references.
        stages.Boss1 = "AJ";
        stages.Boss2 = "Pinkie";
        stages.Boss3 = "Luna";
        stages.Background2 = Sprite("Background2", 0, 0);
        stages.Boss2Transition = Sprite("Boss2Transition", 0, 0);
        stages.PA = Sprite("PinkieArena", 0, 0);
        stages.Background3 = Sprite("Background3", 0, 0);
        stages.SnowBackground = Sprite("SnowBackground", 0, 0);
        stages.LA = Sprite("LunaArena", 0, 0);
        stages.SA = Sprite("SnowArena", 0, 0);
        // The later stages' backgrounds and arenas start hidden.
        foreach (var hidden in new[] { stages.Background3, stages.SnowBackground, stages.LA, stages.SA }) hidden.SetActive(false);
        stages.LunaBody = body;
        stages.LunaHitBox = hitBox;
        stages.Snow = boss.Snow;
        stages.Music1 = music1;
        stages.Music2 = music2;
        stages.Music3 = music3;
        // Shares the player's Speaker, so the stage changes and Movement play through one
        // AudioSource.
        stages.Speaker = player.Speaker;
        // Puts the walls at x -11 and 11.
        Arena(11);
        new GameObject("ToMenu").AddComponent<ToMenu>();
    }

    /// <summary>A Pinkie copy, inactive, holding its three ProjectilePoints.</summary>
    static GameObject Copy(GameObject pinkie, int n, float x, float y)
    {
        var copy = Sprite($"Pinkie{n}", x, y, "Enemy", pinkie);
        Box(copy, 2, 3, true);
        // Each copy gets three points at y - 1, y and y + 1, numbered 3(n - 2) + k. So Pinkie2
        // holds points 0-2, Pinkie3 holds 3-5 and Pinkie4 holds 6-8.
        for (var k = 0; k < 3; k++) Make($"ProjectilePoint({3 * (n - 2) + k})", x, y - 1 + k, parent: copy);
        copy.SetActive(false);
        return copy;
    }

    static GameObject Magic(string side)
    {
        // Any side other than "left" gives MagicRight.
        var magic = Prefab(side == "left" ? "MagicLeft" : "MagicRight", 0.5f);
        magic.AddComponent<MagicProjectile>().side = side;
        return magic;
    }

    /// <summary>A projectile prefab: a trigger tagged projectile that a player would see.</summary>
    static GameObject Prefab(string name, float size)
    {
        var prefab = Sprite(name, 0, 0, "projectile");
        Box(prefab, size, size, true);
        Engine.Prefab(prefab);
        return prefab;
    }

    /// <summary>The player: moving as Movement drives it, with the Speaker that plays its music.</summary>
    static Movement Player(string name, float x, TMP_Text presents, AudioClip music1, AudioClip music2, AudioClip music3)
    {
        // Placed on the ground line at y -3 with a solid 1x1 box.
        var player = Sprite(name, x, -3, "Player");
        Box(player, 1, 1, false);
        var movement = player.AddComponent<Movement>();
        movement.speed = 250;
        movement.jump = 500;
        movement.player = player.AddComponent<Rigidbody2D>();
        movement.animator = player.AddComponent<Animator>();
        // The Speaker is a separate object, not a child of the player.
        movement.Speaker = new GameObject("Speaker");
        movement.Speaker.AddComponent<AudioSource>();
        movement.Presents = presents;
        movement.Music1 = music1;
        movement.Music2 = music2;
        movement.Music3 = music3;
        return movement;
    }

    /// <summary>Solid ground tagged Ground with a Ground trigger on its top, and walls at x = -wall and wall.</summary>
    static void Arena(float wall)
    {
        // Solid 30x1 ground at y -4, with its top at -3.5. The 0.4-high trigger centred there
        // spans y -3.7 to -3.3, which the 1x1 player at y -3 overlaps when standing.
        Box(Sprite("Ground", 0, -4, "Ground"), 30, 1, false);
        Box(Make("GroundTop", 0, -3.5f, "Ground"), 30, 0.4f, true);
        var walls = Make("Walls", 0, 0);
        // The 1x20 walls are solid and children of Walls.
        Box(Make("LeftWall", -wall, 0, "Walls", walls), 1, 20, false);
        Box(Make("RightWall", wall, 0, "Walls", walls), 1, 20, false);
    }

    static GameObject Make(string name, float x, float y, string tag = "Untagged", GameObject parent = null)
    {
        var o = new GameObject(name) { tag = tag };
        // A null parent leaves the object at the root.
        o.transform.SetParent(parent?.transform);
        // Set after parenting, so x and y are world coordinates.
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static GameObject Sprite(string name, float x, float y, string tag = "Untagged", GameObject parent = null)
    {
        var o = Make(name, x, y, tag, parent);
        // The Renderer is what Show lists as something a player would see.
        o.AddComponent<Renderer>();
        return o;
    }

    static Collider2D Box(GameObject o, float width, float height, bool trigger)
    {
        var box = o.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        // A trigger detects contact without blocking.
        box.isTrigger = trigger;
        return box;
    }

    static TMP_Text Text(string name, string text, GameObject parent = null)
    {
        // Labels sit at the origin, under the given parent if there is one.
        var label = Make(name, 0, 0, parent: parent).AddComponent<TMP_Text>();
        label.text = text;
        return label;
    }

    static AudioClip Clip(string name) => new AudioClip(name);
}

/*
 * Load creates every object of the scene in one pass, and no reference is assigned before the
 * object it points to exists. The order runs from camera and music, through the menus, the player
 * with its gun, hearts and game-over wiring, and the prefabs and comics, to the home room, the
 * doorways and the boss room last. Make gives a named, tagged, placed object that may start
 * inactive. Body adds a sprite, rigid body, animator and collider to that, and Door and MakePlane
 * hold the setup that repeats. Many scripts share single objects, such as the AudioListener, the
 * comic starter, the bomb prefab and the player, and the two doors point at each other.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The one scene that the example loads and the tests run, built in code and wired as the inspector
/// would wire it. Prefabs are inactive objects outside the rooms; no art, so sprites are blank.
/// </summary>
public static class Level
{
    public static void Load()
    {
        // Tagged MainCamera so that Camera.main finds it; in this host Renderer.isVisible measures
        // each sprite's x and y offset from this camera, so moving it changes what counts as on
        // screen.
        GameObject camera = Make("Main Camera", 0, 0, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        AudioListener listener = camera.AddComponent<AudioListener>();
        AudioSource homeMusic = Make("HomeMusic", 0, 0).AddComponent<AudioSource>();
        // Only the home track is started; the boss and final tracks are muted, and Door below
        // hands all three to both doorways.
        homeMusic.Play();
        AudioSource bossMusic = Make("BossMusic", 0, 0).AddComponent<AudioSource>();
        bossMusic.volume = 0;
        AudioSource finalMusic = Make("FinalMusic", 0, 0).AddComponent<AudioSource>();
        finalMusic.volume = 0;

        // Menus and the final choice
        MainMenu menu = Make("Menu", 0, 0).AddComponent<MainMenu>();
        // Menu is active, so MainMenu's Awake already ran inside AddComponent, before these fields
        // were set; only Start, called in the first Engine.Run frame, and later messages see them.
        // The same holds for every script this method adds to an active object.
        menu.F = Make("Forward", 0, 0, active: false);
        menu.Credit = Make("CreditsPanel", 0, 0, active: false);
        menu.Main = Make("MainPanel", 0, 0);
        menu.Button = menu.gameObject.AddComponent<AudioSource>();
        Make("StartGame", 0, 0).AddComponent<StartGame>();
        Make("StartAll", 0, 0).AddComponent<StartAll>();
        FinalDesition final = Make("Final", 0, 0).AddComponent<FinalDesition>();
        final.Familiy = Make("Family", 0, 0, active: false);
        final.memories = Make("Memories", 0, 0, active: false);

        // The player, the water gun bar and the hearts
        GameObject player = Body("Player", 0, 0, "Player");
        // Body has already added the Rigidbody2D, SpriteRenderer and Animator, so the GetComponent
        // calls below return those.
        Movement movement = player.AddComponent<Movement>();
        movement.rb = player.GetComponent<Rigidbody2D>();
        movement.SR = player.GetComponent<SpriteRenderer>();
        movement.anim = player.GetComponent<Animator>();
        movement.JumpSF = player.AddComponent<AudioSource>();
        movement.MovementSpeed = 5;
        movement.JumpForce = 300;
        // Starts true because in this host hits reach scripts only through Program's send command,
        // so no ground contact is reported until one is sent.
        movement.IsTouchingGround = true;
        Abillities abillities = player.AddComponent<Abillities>();
        // The right and left gun particles are separate objects tagged Ink, both at the origin
        // rather than on the player.
        abillities.GunWater = Make("GunWater", 0, 0, "Ink").AddComponent<ParticleSystem>();
        abillities.LeftGunWater = Make("LeftGunWater", 0, 0, "Ink").AddComponent<ParticleSystem>();
        // The gun script and Movement share the player's one Animator.
        abillities.anim = movement.anim;
        abillities.InkGunFire = player.AddComponent<AudioSource>();
        PlayerHealthManagement health = player.AddComponent<PlayerHealthManagement>();
        health.Hearts = new Animator[3];
        for (int i = 0; i < 3; i++)
        {
            // The hearts sit in a row at y 4: i values 0, 1 and 2 give x values -6, -5 and -4.
            GameObject heart = Make("Heart" + i, i - 6, 4);
            heart.AddComponent<SpriteRenderer>().sprite = new Sprite();
            health.Hearts[i] = heart.AddComponent<Animator>();
        }
        // The player now carries six AudioSources. GetComponent<AudioSource>() on it returns only
        // the first, JumpSF, so each sound is reached through its own field.
        health.Hurt = player.AddComponent<AudioSource>();
        health.Died = player.AddComponent<AudioSource>();
        health.GameOver = player.AddComponent<AudioSource>();
        health.PitFull = player.AddComponent<AudioSource>();
        GameOver gameOver = player.AddComponent<GameOver>();
        // GameOver and the health script point at each other, through PHM here and GO below.
        gameOver.PHM = health;
        gameOver.player = player;
        gameOver.s = new Sprite();
        health.GO = gameOver;
        GameObject bar = Make("WaterBar", 0, 0);
        abillities.WGB = bar.AddComponent<WaterGunBar>();
        // The WaterGunBar and the Image it is given share one object.
        abillities.WGB.WaterBar = bar.AddComponent<Image>();
        abillities.WGB.waterBarFillRate = 0.02f;
        bar.AddComponent<Animator>();
        // Ground and Pit carry only a tag and a Collider2D; they take part only as the OTHER
        // object of a send command.
        Make("Ground", 0, -1, "Ground").AddComponent<Collider2D>();
        Make("Pit", 3, -4, "Pit").AddComponent<Collider2D>();

        // Prefabs and the comics
        GameObject bomb = Body("Bomb", 100, 100, "Enemy", false);
        // Prefab bodies wait inactive at (100, 100), so their scripts get no Awake until
        // Instantiate makes an active copy.
        bomb.AddComponent<Bomb>();
        GameObject heartShot = Body("HeartShot", 100, 100, "Enemy", false);
        heartShot.AddComponent<Hearrts>();
        GameObject choco = Body("Choco", 100, 100, "Enemy", false);
        // Choco carries the same Cherry script and the same speed of 4 as the Cherry prefab below;
        // the two prefabs differ only in name.
        choco.AddComponent<Cherry>().movementspeed = 4;
        GameObject cherry = Body("Cherry", 100, 100, "Enemy", false);
        cherry.AddComponent<Cherry>().movementspeed = 4;
        GameObject comicStarter = Make("ComicStarter", 0, 0, active: false);
        // ComicStarter and Comic both start inactive, so StartComic's and ComicEnd's Awake run
        // only when each is activated.
        StartComic startComic = comicStarter.AddComponent<StartComic>();
        startComic.Comic = Make("Comic", 0, 0, active: false);
        startComic.AL = listener;
        ComicEnd comicEnd = startComic.Comic.AddComponent<ComicEnd>();
        comicEnd.anim = startComic.Comic.AddComponent<Animator>();
        comicEnd.Player = player;
        // 40 is the x that DoorToBosses sends the player and the camera to, and it lies inside the
        // 35 to 45 range given to the boss scripts and planes.
        comicEnd.PlayerX = 40;
        comicEnd.CameraX = 40;
        comicEnd.AL = listener;
        comicEnd.Name = "ComicPart2";

        // Home room
        GameObject bellaObject = Body("Bella", 5, 0);
        Bella bella = bellaObject.AddComponent<Bella>();
        // Bella and both planes share this one Bomb prefab.
        bella.Bomb = bomb;
        bella.ForceAdded = 5;
        bella.MinInterval = 1;
        bella.MaxInterval = 2;
        bella.Die = bellaObject.AddComponent<AudioSource>();
        bella.Bombs = bellaObject.AddComponent<AudioSource>();
        GameObject shooterObject = Body("CookieShooter", -5, 3);
        CookieShooter shooter = shooterObject.AddComponent<CookieShooter>();
        // The shooter's particles are a separate object tagged Enemy at the shooter's position;
        // CookieFollowPlayer gets that same object as its PS below.
        shooter.PS = Make("ShooterParticles", -5, 3, "Enemy").AddComponent<ParticleSystem>();
        shooter.Shoots = shooterObject.AddComponent<AudioSource>();
        shooter.Die = shooterObject.AddComponent<AudioSource>();
        shooter.anim = shooterObject.GetComponent<Animator>();
        shooter.ShotRate = 2;
        CookieFollowPlayer aim = shooterObject.AddComponent<CookieFollowPlayer>();
        aim.player = player;
        aim.PS = shooter.PS.gameObject;
        GameObject fingerObject = Body("Finger", 4, 3);
        Finger finger = fingerObject.AddComponent<Finger>();
        finger.Player = player;
        finger.rb = fingerObject.GetComponent<Rigidbody2D>();
        finger.Die = fingerObject.AddComponent<AudioSource>();
        finger.anim = fingerObject.GetComponent<Animator>();
        finger.SR = fingerObject.GetComponent<SpriteRenderer>();
        finger.Speed = 1;
        finger.DistanceToAttack = 2;
        // Of the room characters, only FootSoldier is tagged Enemy; the others stay Untagged,
        // while the prefabs and the shooter's particles carry Enemy.
        GameObject soldierObject = Body("FootSoldier", -3, 0, "Enemy");
        FootSoldier soldier = soldierObject.AddComponent<FootSoldier>();
        soldier.SR = soldierObject.GetComponent<SpriteRenderer>();
        soldier.Player = player;
        soldier.rb = soldierObject.GetComponent<Rigidbody2D>();
        soldier.anim = soldierObject.GetComponent<Animator>();
        soldier.Moveing = soldierObject.AddComponent<AudioSource>();
        soldier.Die = soldierObject.AddComponent<AudioSource>();
        soldier.StartDistance = 4;
        soldier.MovementSpeed = 2;
        GameObject jackObject = Body("Jack", 2, -2);
        Jack jack = jackObject.AddComponent<Jack>();
        jack.Die = jackObject.AddComponent<AudioSource>();
        jack.Spring = jackObject.AddComponent<AudioSource>();
        jack.anim = jackObject.GetComponent<Animator>();
        jack.SR = jackObject.GetComponent<SpriteRenderer>();
        jack.s = new Sprite();
        jack.rb = jackObject.GetComponent<Rigidbody2D>();
        jack.forceF = 200;
        GameObject momObject = Body("Mom", -6, -2);
        Mom mom = momObject.AddComponent<Mom>();
        mom.anim = momObject.GetComponent<Animator>();
        mom.Heart = heartShot;
        // Mom, CookieBoss, Cotton and Bear are all given this same ComicStarter object.
        mom.StartComic = comicStarter;
        mom.MinTimeBetweenAttacks = 2;
        mom.MaxTimeBetweenAttacks = 4;
        mom.ForceAdded = 5;
        mom.Die = momObject.AddComponent<AudioSource>();

        // Doorways and the fade between rooms
        GameObject fade = Make("Fade", 0, 0);
        // Both doors share one fade object with its Animator and SwitchFinished.
        Animator fadeAnim = fade.AddComponent<Animator>();
        SwitchFinished switched = fade.AddComponent<SwitchFinished>();
        fade.AddComponent<FadeInDisable>();
        // DoorToBosses at x 6 moves the player and camera to x 40, with HomeMusic set to the home
        // track and CookieMusic to the boss track. DoorHome at x 34 goes back to x 0 with the two
        // tracks swapped, so on that door HomeMusic holds the boss track.
        RoomChanger toBosses = Door("DoorToBosses", 6, 40, homeMusic, bossMusic, finalMusic, movement, fadeAnim, switched);
        RoomChanger toHome = Door("DoorHome", 34, 0, bossMusic, homeMusic, finalMusic, movement, fadeAnim, switched);
        // Each door holds the other in RC.
        toBosses.RC = toHome;
        toHome.RC = toBosses;
        // Only the way home gets an EndComic object, and it starts inactive.
        toHome.StartComic = Make("EndComic", 0, 0, active: false);

        // Boss room
        GameObject cookieObject = Body("CookieBoss", 45, 0);
        CookieBoss cookie = cookieObject.AddComponent<CookieBoss>();
        cookie.anim = cookieObject.GetComponent<Animator>();
        cookie.StartComic = comicStarter;
        cookie.choco = choco;
        cookie.Cherry = cherry;
        cookie.MinTimeBetweenAttacks = 1;
        cookie.MaxTimeBetweenAttacks = 2;
        cookie.ThrowCherry = cookieObject.AddComponent<AudioSource>();
        cookie.ThrowChoco = cookieObject.AddComponent<AudioSource>();
        cookie.Die = cookieObject.AddComponent<AudioSource>();
        GameObject cottonObject = Body("Cotton", 40, -3);
        Cotton cotton = cottonObject.AddComponent<Cotton>();
        cotton.anim = cottonObject.GetComponent<Animator>();
        cotton.StartComic = comicStarter;
        cotton.rb = cottonObject.GetComponent<Rigidbody2D>();
        // Cotton, Bear and both planes share the x range 35 to 45 around the boss room's x of 40;
        // change them together if the room moves.
        cotton.MinXposition = 35;
        cotton.MaxXposition = 45;
        cotton.runSpeed = 4;
        cotton.Die = cottonObject.AddComponent<AudioSource>();
        GameObject bearObject = Body("Bear", 40, 3);
        Bear bear = bearObject.AddComponent<Bear>();
        bear.anim = bearObject.GetComponent<Animator>();
        bear.StartComic = comicStarter;
        bear.rb = bearObject.GetComponent<Rigidbody2D>();
        // The planes are made inactive at y 4, at x 38 and x 42, and they share the bomb prefab.
        bear.Plane = MakePlane("Plane", 38, bomb);
        bear.Plane2 = MakePlane("Plane2", 42, bomb);
        bear.Player = player;
        bear.MinXposition = 35;
        bear.MaxXposition = 45;
        bear.runSpeed = 3;
        bear.SR = bearObject.GetComponent<SpriteRenderer>();
        bear.Music = bearObject.AddComponent<AudioSource>();
        bear.Die = bearObject.AddComponent<AudioSource>();
        // The door home receives the three bosses last, because they are made after it.
        toHome.CB = cookie;
        toHome.C = cotton;
        toHome.B = bear;
    }

    /// <summary>
    /// Every object passes through here, so Engine.objects follows creation order, and so do the
    /// order of Update calls and the list command. SetActive runs before any component is added, so
    /// nothing wakes here; scripts added later to an active object wake inside AddComponent.
    /// </summary>
    static GameObject Make(string name, float x, float y, string tag = "Untagged", bool active = true)
    {
        GameObject made = new GameObject(name);
        made.tag = tag;
        made.transform.position = new Vector3(x, y, 0);
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// An object that is drawn, moves and can be hit.
    /// </summary>
    static GameObject Body(string name, float x, float y, string tag = "Untagged", bool active = true)
    {
        // Body's components are added before any script. A script's GetComponent for Rigidbody2D,
        // SpriteRenderer, Animator or Collider2D therefore finds these, even if another of the
        // same type is added later.
        GameObject body = Make(name, x, y, tag, active);
        body.AddComponent<SpriteRenderer>().sprite = new Sprite();
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<Animator>();
        body.AddComponent<Collider2D>();
        return body;
    }

    static RoomChanger Door(string name, float x, float to, AudioSource from, AudioSource into, AudioSource final, Movement movement, Animator fade, SwitchFinished switched)
    {
        // The doorway sits at y 0; its Collider2D is what a trigger send passes when the door is
        // given as OTHER.
        GameObject door = Make(name, x, 0);
        door.AddComponent<Collider2D>();
        RoomChanger changer = door.AddComponent<RoomChanger>();
        // A single target x serves both the player and the camera.
        changer.PlayerXposition = to;
        changer.CameraXposition = to;
        changer.HomeMusic = from;
        changer.CookieMusic = into;
        changer.Final = final;
        changer.M = movement;
        changer.Player = movement.gameObject;
        changer.anim = fade;
        changer.SF = switched;
        return changer;
    }

    static GameObject MakePlane(string name, float x, GameObject bomb)
    {
        // Planes start inactive at y 4, so their Plane script wakes only when they are activated.
        GameObject body = Body(name, x, 4, active: false);
        Plane plane = body.AddComponent<Plane>();
        plane.SR = body.GetComponent<SpriteRenderer>();
        plane.Bomb = bomb;
        plane.DropBomb = body.AddComponent<AudioSource>();
        plane.MovementSpeed = 2;
        plane.rb = body.GetComponent<Rigidbody2D>();
        plane.MaxXPosition = 45;
        plane.MinXPosition = 35;
        return body;
    }
}

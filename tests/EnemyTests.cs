/*
 * Tests for the ordinary enemies, each on a fresh scene. Each test first checks the enemy's attack
 * or movement against the player, then kills it with ink hits and checks the death clip and sound.
 * Several tests then run more frames to check that a dead enemy fires or throws nothing more.
 * Count tallies live objects with an exact name, so clones are counted under "Bomb(Clone)".
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    static int Count(string name)
    {
        return Engine.Objects.Count(live => live.name == name);
    }

    [Fact]
    public void BellaThrowsBombsThatExplodeOnTheGroundUntilShot()
    {
        Engine.Run(1);
        GameObject bomb = Find("Bomb(Clone)");
        Assert.True(Get<Bella>("Bella").Bombs.isPlaying);
        // Bombs are thrown to the left, with an x speed between 4 and 6.
        Assert.InRange(bomb.GetComponent<Rigidbody2D>().velocity.x, -6f, -4f);

        float x = bomb.transform.position.x;
        // A bomb that touches Ground stays at its x and freezes x and rotation while it plays
        // BombExplode. The Destroy event then removes it, which the test checks only after a frame
        // has passed.
        Touch("Bomb(Clone)", "Ground");
        Engine.Run(1);
        Assert.Equal(x, bomb.transform.position.x);
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation, bomb.GetComponent<Rigidbody2D>().constraints);
        Assert.Equal("BombExplode", bomb.GetComponent<Animator>().state);
        bomb.SendMessage("Destroy");
        Engine.Run(1);
        Assert.DoesNotContain(bomb, Engine.Objects);

        Ink("Bella", 3);
        Assert.True(Get<Bella>("Bella").Die.isPlaying);
        Assert.Equal("BalerineDeath", Get<Animator>("Bella").state);
        // Three hits kill Bella. The bomb count then holds for 150 frames, so a dead Bella throws
        // no more bombs.
        int thrown = Count("Bomb(Clone)");
        Engine.Run(150);
        Assert.Equal(thrown, Count("Bomb(Clone)"));
        Assert.Equal("BalerineDeath", Get<Animator>("Bella").state);
    }

    [Fact]
    public void CookieShooterFiresEveryShotRateAtThePlayerUntilShot()
    {
        ParticleSystem particles = Get<ParticleSystem>("ShooterParticles");
        Engine.Run(1);
        Assert.True(particles.isPlaying);
        Assert.True(Get<CookieShooter>("CookieShooter").Shoots.isPlaying);
        Vector3 aim = particles.transform.forward;
        // The aim is the unit vector toward an offset of (5, -3). Its x is 5 / √34 ≈ 0.857,
        // checked to 3 decimals, and its y is negative.
        Assert.Equal(5 / Vector3.Distance(Vector3.zero, new Vector3(5, -3, 0)), aim.x, 3);
        Assert.True(aim.y < 0);

        // With the particles stopped, they are still off at 95 frames and firing again by 105.
        // This brackets the shot rate.
        particles.Stop();
        Engine.Run(95);
        Assert.False(particles.isPlaying);
        Engine.Run(10);
        Assert.True(particles.isPlaying);

        Ink("CookieShooter", 3);
        Assert.True(Get<CookieShooter>("CookieShooter").Die.isPlaying);
        Assert.Equal("CookieShooterDeath", Get<Animator>("CookieShooter").state);
        // More than one shot interval passes with no new shot after death.
        Engine.Run(101);
        Assert.False(particles.isPlaying);
    }

    [Fact]
    public void FingerChargesDiagonallyAndAttacksUpClose()
    {
        // With the player down and to the left, Finger moves at (-1, -1) unflipped. When the
        // player is at (6, 4) it moves at (1, 1) and flips.
        Engine.Run(2);
        Assert.Equal(new Vector2(-1, -1), Get<Rigidbody2D>("Finger").velocity);
        Assert.False(Get<SpriteRenderer>("Finger").flipX);

        MoveTo("Player", 6, 4);
        Engine.Run(2);
        Assert.Equal(new Vector2(1, 1), Get<Rigidbody2D>("Finger").velocity);
        Assert.True(Get<SpriteRenderer>("Finger").flipX);
        // A null state means no clip has been played yet.
        Assert.Null(Get<Animator>("Finger").state);

        Vector3 finger = Find("Finger").transform.position;
        // A player one unit away at the same height starts FingerAttack. The ReturnToNormal event
        // goes back to Fingeridle.
        MoveTo("Player", finger.x + 1, finger.y);
        Engine.Run(2);
        Assert.Equal("FingerAttack", Get<Animator>("Finger").state);
        Find("Finger").SendMessage("ReturnToNormal");
        Assert.Equal("Fingeridle", Get<Animator>("Finger").state);

        Ink("Finger", 1);
        Assert.True(Get<Finger>("Finger").Die.isPlaying);
        Assert.Equal("FingerDeath", Get<Animator>("Finger").state);
    }

    [Fact]
    public void FootSoldierChasesANearPlayerOnItsLevel()
    {
        // A player at (0, 2) draws no chase. A player at (0, 0) starts a walk to the right at
        // speed 2, flipped, with the move sound playing.
        MoveTo("Player", 0, 2);
        Engine.Run(1);
        Assert.False(Get<Animator>("FootSoldier").GetBool("IsWalking"));
        Assert.Equal(Vector2.zero, Get<Rigidbody2D>("FootSoldier").velocity);

        MoveTo("Player", 0, 0);
        Engine.Run(1);
        Assert.True(Get<Animator>("FootSoldier").GetBool("IsWalking"));
        Assert.Equal(new Vector2(2, 0), Get<Rigidbody2D>("FootSoldier").velocity);
        Assert.True(Get<SpriteRenderer>("FootSoldier").flipX);
        Assert.True(Get<FootSoldier>("FootSoldier").Moveing.isPlaying);

        // Once it is walking, a player at (-6, 2) keeps it walking, now to the left at -2.
        MoveTo("Player", -6, 2);
        Engine.Run(1);
        Assert.True(Get<Animator>("FootSoldier").GetBool("IsWalking"));
        Assert.Equal(new Vector2(-2, 0), Get<Rigidbody2D>("FootSoldier").velocity);

        Ink("FootSoldier", 2);
        Assert.True(Get<FootSoldier>("FootSoldier").Die.isPlaying);
        Assert.Equal("CookieSnailDie", Get<Animator>("FootSoldier").state);
    }

    [Fact]
    public void JackJumpsOnlyOnScreenAndDiesAfterTwentyHits()
    {
        Jack jack = Get<Jack>("Jack");
        // With the camera at x 40, Jack stays still and silent.
        MoveTo("Main Camera", 40, 0);
        Engine.Run(1);
        Assert.False(jack.Spring.isPlaying);
        Assert.Equal(0, jack.rb.velocity.y);

        MoveTo("Main Camera", 0, 0);
        Engine.Run(150);
        Assert.True(jack.Spring.isPlaying);
        // Back on screen, within 150 frames Jack springs with a y speed of 200 × 0.02 = 4.
        Assert.Equal(200 * 0.02f, jack.rb.velocity.y, 3);

        Ink("Jack", 19);
        Assert.NotEqual("JackDeath", jack.anim.state);
        Ink("Jack", 1);
        Assert.Equal("JackDeath", jack.anim.state);
        Assert.True(jack.Die.isPlaying);
        // Setting the sound's time and then landing another hit shows that a hit after death does
        // not restart the Die sound.
        jack.Die.time = 0.5f;
        Ink("Jack", 1);
        Assert.Equal(0.5f, jack.Die.time);
    }

    [Fact]
    public void MomThrowsHeartsAndShowsTheComicWhenGone()
    {
        Engine.Run(1);
        Assert.Equal("MomThrow", Get<Animator>("Mom").state);
        Vector2 thrown = Get<Rigidbody2D>("HeartShot(Clone)").velocity;
        // Hearts fly left with an x speed between 4 and 6 and a y speed of 3. They vanish at once
        // on touching Ground or Player.
        Assert.InRange(thrown.x, -6f, -4f);
        Assert.Equal(3, thrown.y);
        Touch("HeartShot(Clone)", "Ground");
        Assert.Null(Find("HeartShot(Clone)"));
        // After 200 frames a new heart exists, since Touch must find one.
        Engine.Run(200);
        Touch("HeartShot(Clone)", "Player");
        Assert.Null(Find("HeartShot(Clone)"));

        Ink("Mom", 19);
        Assert.False(Get<Mom>("Mom").died);
        Ink("Mom", 1);
        Assert.True(Get<Mom>("Mom").died);
        Assert.True(Get<Mom>("Mom").Die.isPlaying);
        Assert.Equal("MomDeath", Get<Animator>("Mom").state);
        // Mom stays in MomDeath until the Destroy event, which shows the comic.
        Engine.Run(201);
        Assert.Equal("MomDeath", Get<Animator>("Mom").state);
        Find("Mom").SendMessage("Destroy");
        Assert.True(Find("ComicStarter").activeSelf);
        Assert.Null(Find("Mom"));
    }
}

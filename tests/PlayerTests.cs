/*
 * Player tests that drive held keys through Engine.Press and Release and advance the game frame by
 * frame. They cover walking and facing, jumping only from the ground, the water gun and its refill
 * bar, and the heart count through hurt, death, respawn and the pit.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void WalkingMovesAndFacesTheHeldKey()
    {
        Engine.Press("d");
        Engine.Run(10);
        // Ten frames at 0.02 s each, with a speed of 5, give x = 10 × 0.02 × 5 = 1.
        Assert.Equal(10 * 0.02f * 5, Find("Player").transform.position.x, 3);
        Assert.False(Get<SpriteRenderer>("Player").flipX);
        Assert.True(Get<Animator>("Player").GetBool("IsWalking"));

        Engine.Release("d");
        Engine.Press("a");
        Engine.Run(1);
        Assert.True(Get<SpriteRenderer>("Player").flipX);
        // One frame with "a" held, after "d" is released, flips the player and moves it left of 1.
        Assert.True(Find("Player").transform.position.x < 1);
    }

    [Fact]
    public void JumpingOnlyFromTheGround()
    {
        Engine.Press("w");
        Engine.Run(2);
        Assert.True(Get<Movement>("Player").JumpSF.isPlaying);
        Assert.True(Get<Animator>("Player").GetBool("IsJumping"));
        // The jump's y speed is expected to be 300 × 0.02 = 6.
        Assert.Equal(300 * 0.02f, Get<Rigidbody2D>("Player").velocity.y, 3);

        Engine.Release("w");
        // A second press while airborne leaves the y speed at 6, so there is no jump in the air.
        Engine.Press("w");
        Engine.Run(1);
        Assert.Equal(300 * 0.02f, Get<Rigidbody2D>("Player").velocity.y, 3);

        Touch("Player", "Ground");
        Assert.False(Get<Animator>("Player").GetBool("IsJumping"));
    }

    [Fact]
    public void WaterGunFiresOncePerFullBarToTheFacedSide()
    {
        WaterGunBar bar = Get<WaterGunBar>("WaterBar");
        Abillities abillities = Get<Abillities>("Player");
        Engine.Run(1);
        // The bar reads 0.02 after the first frame.
        Assert.Equal(0.02f, bar.WaterBar.fillAmount, 3);

        Engine.Press("j");
        // Holding "j" for 45 frames fires nothing yet, since the bar is not full.
        Engine.Run(45);
        Assert.False(abillities.InkGunFire.isPlaying);
        foreach (string side in new[] { "GunWater", "LeftGunWater" })
        {
            // The first pass fires to the right (GunWater). Pressing "a" with "j" still held makes
            // the second pass fire to the left (LeftGunWater) once the bar refills.
            RunUntil(() => Get<ParticleSystem>(side).isPlaying);
            Assert.True(abillities.InkGunFire.isPlaying);
            Assert.Equal("Shot", Get<Animator>("Player").state);
            // Firing sets CanShot false, and ten frames later the bar reads 0.22.
            Assert.False(bar.CanShot);
            Engine.Run(10);
            Assert.Equal(0.22f, bar.WaterBar.fillAmount, 3);
            Engine.Press("a");
        }
    }

    [Fact]
    public void HitsCostHeartsUntilDeathThenRespawn()
    {
        PlayerHealthManagement health = Get<PlayerHealthManagement>("Player");
        // Two touches with no frame between them cost one heart: the count goes from 2 to 1.
        Touch("Player", "FootSoldier");
        Touch("Player", "FootSoldier");
        Assert.True(health.Hurt.isPlaying);
        Assert.Equal(1, health.hearts);
        Assert.Equal("LoseHeart", Get<Animator>("Heart2").state);
        // Heart2 plays LoseHeart and is hidden between 45 and 55 frames later.
        Engine.Run(45);
        Assert.True(Find("Heart2").activeSelf);
        Engine.Run(10);
        Assert.False(Find("Heart2").activeSelf);

        // A hit from the shooter's particles takes the count to 0, which is not yet death. The 55
        // frames that follow pass before the next touch.
        Find("Player").SendMessage("OnParticleCollision", Find("ShooterParticles"));
        Assert.Equal(0, health.hearts);
        Engine.Run(55);
        // The player and camera are moved first, so the respawn can be seen to reset both.
        MoveTo("Player", 3, 2);
        MoveTo("Main Camera", 40, 0);
        Touch("Player", "FootSoldier");
        Engine.Run(55);
        // The death disables movement and abilities, sets IsDead and plays Died. GameOver starts
        // within the next 50 frames.
        Assert.False(Get<Movement>("Player").enabled);
        Assert.False(Get<Abillities>("Player").enabled);
        Assert.True(Get<Animator>("Player").GetBool("IsDead"));
        Assert.True(health.Died.isPlaying);
        Assert.False(health.GameOver.isPlaying);

        Engine.Run(50);
        Assert.True(health.GameOver.isPlaying);
        // The respawn puts the player at the origin with the camera at (0, 0, -10) and refills 2
        // hearts.
        Assert.Equal(new Vector3(0, 0, 0), Find("Player").transform.position);
        Assert.Equal(new Vector3(0, 0, -10), Find("Main Camera").transform.position);
        Assert.Equal(2, health.hearts);
        Assert.All(health.Hearts, heart => Assert.True(heart.gameObject.activeSelf));
        Assert.True(Get<Movement>("Player").enabled);
        Assert.True(Get<Abillities>("Player").enabled);
        Assert.False(Get<Animator>("Player").GetBool("IsDead"));
    }

    [Fact]
    public void PitEmptiesAllHeartsOnlyFromAbove()
    {
        PlayerHealthManagement health = Get<PlayerHealthManagement>("Player");
        // From y -5 the pit touch does nothing. From y -3 it plays PitFull, sets the count to -1,
        // hides every heart, and IsDead follows a frame later.
        MoveTo("Player", 3, -5);
        Touch("Player", "Pit");
        Assert.Equal(2, health.hearts);

        MoveTo("Player", 3, -3);
        Touch("Player", "Pit");
        Assert.True(health.PitFull.isPlaying);
        Assert.Equal(-1, health.hearts);
        Assert.All(health.Hearts, heart => Assert.False(heart.gameObject.activeSelf));
        Engine.Run(1);
        Assert.True(Get<Animator>("Player").GetBool("IsDead"));
    }
}

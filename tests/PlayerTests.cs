using UnityEngine;
using Xunit;

// The stand-in's world is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
    public PlayerTests()
    {
        Engine.Reset();
    }

    [Fact]
    public void WalkingMovesAndFacesTheHeldKey()
    {
        GameObject player = new GameObject("Player");
        Movement movement = player.AddComponent<Movement>();
        movement.rb = player.AddComponent<Rigidbody2D>();
        movement.SR = player.AddComponent<SpriteRenderer>();
        movement.anim = player.AddComponent<Animator>();
        movement.JumpSF = player.AddComponent<AudioSource>();
        movement.MovementSpeed = 5;

        Engine.Press("d");
        Engine.Run(10);
        Assert.Equal(10 * 0.02f * 5, player.transform.position.x, 3);
        Assert.False(movement.SR.flipX);
        Assert.True(movement.anim.GetBool("IsWalking"));

        Engine.Release("d");
        Engine.Press("a");
        Engine.Run(1);
        Assert.True(movement.SR.flipX);
        Assert.True(player.transform.position.x < 1);
    }
}

using UnityEngine;
using Xunit;

// The stand-in's world is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh copy of the example's scene.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        Level.Load();
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}

public class PlayerTests : SceneTest
{
    [Fact]
    public void WalkingMovesAndFacesTheHeldKey()
    {
        Engine.Press("d");
        Engine.Run(10);
        Assert.Equal(10 * 0.02f * 5, Find("Player").transform.position.x, 3);
        Assert.False(Get<SpriteRenderer>("Player").flipX);
        Assert.True(Get<Animator>("Player").GetBool("IsWalking"));

        Engine.Release("d");
        Engine.Press("a");
        Engine.Run(1);
        Assert.True(Get<SpriteRenderer>("Player").flipX);
        Assert.True(Find("Player").transform.position.x < 1);
    }
}

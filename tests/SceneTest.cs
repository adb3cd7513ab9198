using System;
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

    /// <summary>
    /// What the engine's physics sends when OTHER touches the object.
    /// </summary>
    protected static void Touch(string name, string other)
    {
        Find(name).SendMessage("OnCollisionEnter2D", new Collision2D(Find(other)));
    }

    /// <summary>
    /// Ink particles hitting the object, as many times as asked.
    /// </summary>
    protected static void Ink(string name, int hits)
    {
        for (int i = 0; i < hits; i++)
        {
            Find(name).SendMessage("OnParticleCollision", Find("GunWater"));
        }
    }

    /// <summary>
    /// Runs frame by frame until done, at most 1000 frames.
    /// </summary>
    protected static void RunUntil(Func<bool> done)
    {
        for (int frame = 0; frame < 1000 && !done(); frame++)
        {
            Engine.Run(1);
        }
        Assert.True(done());
    }

    /// <summary>
    /// Whether the object's Quit raises Application.quitting.
    /// </summary>
    protected static bool Quits(string name)
    {
        bool quit = false;
        Action raised = () => quit = true;
        Application.quitting += raised;
        Find(name).SendMessage("Quit");
        Application.quitting -= raised;
        return quit;
    }

    protected static void MoveTo(string name, float x, float y)
    {
        Find(name).transform.position = new Vector3(x, y, name == "Main Camera" ? -10 : 0);
    }
}

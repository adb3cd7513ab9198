/*
 * Tests for the three bosses, which run with the main camera moved to x 40, where Cotton and Bear
 * patrol between x 35 and 45. Attacks that depend on chance are pinned with Random.InitState
 * seeds. Each fight ends in KillAndShowComic, which lands 20 ink hits and then sends the Destroy
 * message by hand, so the comic starter shows only after that message.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : SceneTest
{
    public BossTests()
    {
        // MoveTo puts the camera at z -10, so it lands at (40, 0, -10).
        MoveTo("Main Camera", 40, 0);
    }

    /// <summary>
    /// Throws once the object is destroyed, since Find then gives null.
    /// </summary>
    static float X(string name)
    {
        return Find(name).transform.position.x;
    }

    /// <summary>
    /// 20 ink hits: the death plays, with the boss standing still, until the death clip's Destroy
    /// event shows the comic.
    /// </summary>
    static void KillAndShowComic(string name, string death)
    {
        Ink(name, 20);
        Engine.Run(200);
        // Besides the death clip, the boss must be standing still, with a zero velocity.
        Assert.Equal(death, Get<Animator>(name).state);
        Assert.Equal(Vector2.zero, Get<Rigidbody2D>(name).velocity);
        Find(name).SendMessage("Destroy");
        Assert.True(Find("ComicStarter").activeSelf);
        Assert.Null(Find(name));
    }

    [Fact]
    public void CookieBossThrowsAChocoVolleyOrACherry()
    {
        // Seed 1 makes the first frame's attack a volley of three chocos at heights -1, 0 and 1.
        // Seed 3 below makes it a single cherry instead.
        Random.InitState(1);
        Engine.Run(1);
        float[] heights = Engine.Objects.Where(live => live.name == "Choco(Clone)").Select(choco => choco.transform.position.y).OrderBy(y => y).ToArray();
        Assert.Equal(new float[] { -1, 0, 1 }, heights);
        Assert.True(Get<Animator>("CookieBoss").GetBool("ChocoAttack"));
        // ResetBool clears whichever attack flag was set: ChocoAttack here, CherryAttack below.
        Find("CookieBoss").SendMessage("ResetBool");
        Assert.False(Get<Animator>("CookieBoss").GetBool("ChocoAttack"));

        // The reload resets the camera as well, so it must be moved back to x 40 before the second
        // seed.
        Engine.Reset();
        Level.Load();
        MoveTo("Main Camera", 40, 0);
        Random.InitState(3);
        Engine.Run(1);
        GameObject cherry = Find("Cherry(Clone)");
        Assert.Null(Find("Choco(Clone)"));
        Assert.True(Get<Animator>("CookieBoss").GetBool("CherryAttack"));
        Find("CookieBoss").SendMessage("ResetBool");
        Assert.False(Get<Animator>("CookieBoss").GetBool("CherryAttack"));
        // After 95 frames the cherry is left of x 42 and still alive. By 105 frames it is gone.
        Engine.Run(95);
        Assert.True(cherry.transform.position.x < 45 - 3);
        Assert.Contains(cherry, Engine.Objects);
        Engine.Run(10);
        Assert.DoesNotContain(cherry, Engine.Objects);

        KillAndShowComic("CookieBoss", "CookieManDied");
    }

    [Fact]
    public void CottonTurnsAtOnceThenPausesAtTheFourthEdge()
    {
        Cotton cotton = Get<Cotton>("Cotton");
        // Odd edges are the left end (x ≤ 35), and Cotton must be moving at +4 three frames later.
        // Even edges are the right end (x ≥ 45), with -4.
        for (int edge = 1; edge <= 3; edge++)
        {
            float turning = edge % 2 == 1 ? 4 : -4;
            RunUntil(() => edge % 2 == 1 ? X("Cotton") <= 35 : X("Cotton") >= 45);
            Engine.Run(3);
            Assert.Equal(turning, cotton.rb.velocity.x);
        }
        // At the fourth edge Cotton is idle with zero speed after 145 frames and moving at -4 ten
        // frames later.
        RunUntil(() => X("Cotton") >= 45);
        Engine.Run(145);
        Assert.Equal(0, cotton.rb.velocity.x);
        Assert.Equal("CottonIdle", cotton.anim.state);
        Engine.Run(10);
        Assert.Equal(-4, cotton.rb.velocity.x);

        KillAndShowComic("Cotton", "CottonDeath");
        Assert.True(cotton.died);
    }

    [Fact]
    public void BearPausesAtEveryEdgeAndSummonsThePlanes()
    {
        Bear bear = Get<Bear>("Bear");
        // Bear pauses at the first edge it reaches, facing flipped, for between 145 and 155
        // frames, then runs at +3.
        RunUntil(() => X("Bear") <= 35);
        Engine.Run(145);
        Assert.Equal(0, bear.rb.velocity.x);
        Assert.True(bear.SR.flipX);
        Engine.Run(10);
        Assert.Equal(3, bear.rb.velocity.x);
        Assert.Equal("TeddyRun", bear.anim.state);

        // After 7 hits, the pause at the right edge plays TeddySummonPlane.
        Ink("Bear", 7);
        RunUntil(() => X("Bear") >= 45);
        Engine.Run(2);
        Assert.Equal("TeddySummonPlane", bear.anim.state);
        Engine.Run(143);
        Assert.Equal(0, bear.rb.velocity.x);
        Engine.Run(10);
        Assert.Equal(-3, bear.rb.velocity.x);

        // The Summon event shows Plane2 and drops two bombs. The plane flies at +2 and turns to -2
        // at x 45.
        Find("Bear").SendMessage("Summon");
        Engine.Run(1);
        Assert.True(Find("Plane2").activeSelf);
        Assert.Equal(2, Engine.Objects.Count(live => live.name == "Bomb(Clone)"));
        Assert.True(Get<Plane>("Plane").DropBomb.isPlaying);
        Assert.Equal(2, Get<Rigidbody2D>("Plane").velocity.x);
        RunUntil(() => X("Plane") >= 45);
        Engine.Run(2);
        Assert.Equal(-2, Get<Rigidbody2D>("Plane").velocity.x);

        // Waits until the bear is moving again, so the zero velocity KillAndShowComic checks comes
        // from dying and not from a pause.
        RunUntil(() => bear.rb.velocity.x != 0);
        KillAndShowComic("Bear", "TeddyDeath");
        Assert.True(bear.died);
        Assert.True(bear.Die.isPlaying);
    }
}

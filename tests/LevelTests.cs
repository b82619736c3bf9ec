/*
 * Tests the seeded platform level that Scenes.Level builds. The areas covered are the opening
 * captions, walking and jumping, lives lost to creatures, creature patrols and stomps, the ending,
 * level generation, water, falling platforms, grounded items and the pot inventory. Most classes
 * build the level in a field initializer, and xUnit creates a new instance for each test, so each
 * test gets a fresh scene with input cleared and Random seeded with 1. Tests move time forward
 * with Engine.Frame and give input through Program.Click, Program.Press and Input.axes. They then
 * read state back from tagged GameObjects and from SimplePlatformController fields.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CaptionTests
{
    /// <summary>
    /// Runs once per test, because xUnit constructs the class again for every fact.
    /// </summary>
    readonly SimplePlatformController m_Player = Scenes.Level();

    /// <summary>
    /// The null-conditional makes this return null once no object tagged Text exists, which is how
    /// the test sees that the captions have gone.
    /// </summary>
    static string Caption() => GameObject.FindGameObjectWithTag("Text")?.GetComponent<Text>().text;

    [Fact]
    public void ClicksShowTheCaptionsInTurnAndTheFourthFreesThePlayer()
    {
        Assert.Equal(new Vector3(0, 3, 0), GameObject.FindGameObjectWithTag("Text").transform.position);
        // Each caption is checked before the click that advances it, and the player must stay
        // frozen through all four.
        foreach (var caption in new[] { "Caption 1", "Caption 2", "Caption 3", "Caption 4" })
        {
            Assert.Equal(caption, Caption());
            Assert.False(m_Player.canMove);
            Program.Click();
        }
        Assert.Null(Caption());
        Assert.True(m_Player.canMove);
    }

    [Fact]
    public void Fire1HeldFor120FramesCountsThreeClicks()
    {
        // Getting from Caption 1 to Caption 4 takes three advances, and Assert.Single then checks
        // that no old caption object is left behind.
        Engine.Frame(50);
        Program.Press("Fire1", 120);
        Assert.Equal("Caption 4", Caption());
        Assert.Single(GameObject.FindGameObjectsWithTag("Text"));
        Assert.False(m_Player.canMove);
    }
}

public class WalkingTests
{
    readonly SimplePlatformController m_Player = Scenes.Level();
    Rigidbody2D Body => m_Player.GetComponent<Rigidbody2D>();

    /// <summary>
    /// The axis value stays set after this frame, because Input.axes is only cleared when the next
    /// scene loads.
    /// </summary>
    void Walk(float h)
    {
        Input.axes["Horizontal"] = h;
        Engine.Frame();
    }

    [Fact]
    public void TheAxisPushesUpToMaxSpeedAndFlipsOnAChangeOfDirection()
    {
        Scenes.Free();
        Walk(1);
        // One frame at full axis already gives the speed cap of 5, and a second frame at 1 does
        // not push past it.
        Assert.Equal(5f, Body.velocity.x);
        Assert.Equal(1f, m_Player.GetComponent<Animator>().GetFloat("Speed"));
        Walk(1);
        Assert.Equal(5f, Body.velocity.x);
        Assert.True(m_Player.facingRight);
        Assert.Equal(1f, m_Player.transform.localScale.x);
        Walk(-1);
        // Reversing does not snap the velocity. The expected value is one step of 365 × 0.02 = 7.3
        // taken off 5, giving -2.3 to three decimal places.
        Assert.Equal(5f - 365f * 0.02f, Body.velocity.x, 3);
        Assert.False(m_Player.facingRight);
        Assert.Equal(-1f, m_Player.transform.localScale.x);
    }

    [Fact]
    public void NothingMovesBeforeThePlayerIsFreed()
    {
        // Scenes.Free is not called here, so canMove is still false: the axis has no effect and
        // the sprite does not flip.
        Walk(1);
        Assert.Equal(0f, Body.velocity.x);
        Assert.Equal(1f, m_Player.transform.localScale.x);
    }
}

public class JumpingTests
{
    readonly SimplePlatformController m_Player = Scenes.Level();

    [Fact]
    public void JumpOnTheGroundPushesUpOnce()
    {
        Scenes.Free();
        // Jump is held for three frames but adds only one push: 1000 × 0.02 = 20 of vertical
        // velocity.
        Program.Press("Jump", 3);
        Assert.Equal(1000f * 0.02f, m_Player.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.True(m_Player.GetComponent<Animator>().GetBool("Jump"));
    }

    [Fact]
    public void NoJumpWhileNotGrounded()
    {
        Scenes.Free();
        // Raising the player to y 5 takes it off the start platform, so the grounded check fails
        // and Jump does nothing.
        m_Player.transform.position = new Vector3(0, 5, 0);
        Program.Press("Jump", 3);
        Assert.Equal(0f, m_Player.GetComponent<Rigidbody2D>().velocity.y);
    }
}

public class LivesTests
{
    readonly SimplePlatformController m_Player = Scenes.Level();

    // The player walks into a creature at its height, then steps back onto the start platform.
    void Hit()
    {
        m_Player.transform.position = GameObject.FindGameObjectWithTag("Enemy").transform.position;
        Engine.Frame();
        m_Player.transform.position = new Vector3(0, 1, 0);
        // The second frame lets the return to the start platform take effect before the next
        // assertion or hit.
        Engine.Frame();
    }

    [Fact]
    public void HitsTakeTheIconsAndTheLastReloadsTheLevel()
    {
        // A 200-frame wait comes before every hit so that each one falls outside the window in
        // which a repeat hit costs nothing.
        Engine.Frame(200);
        Hit();
        Assert.Equal(2, m_Player.lives);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Life3"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Life2"));
        Engine.Frame(200);
        Hit();
        Assert.Equal(1, m_Player.lives);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Life2"));
        Engine.Frame(200);
        Hit();
        // The third hit reloads the level, so Level.player is a new object with 3 lives and its
        // Life3 icon restored.
        Assert.NotSame(m_Player.gameObject, Level.player);
        Assert.Equal(3, Level.player.GetComponent<SimplePlatformController>().lives);
        Assert.Single(GameObject.FindGameObjectsWithTag("Life3"));
    }

    [Fact]
    public void ASecondHitWithin200FramesCostsNothing()
    {
        Engine.Frame(200);
        Hit();
        // Called right after the first hit, inside the 200-frame window, so lives stays at 2.
        Hit();
        Assert.Equal(2, m_Player.lives);
    }
}

public class CreatureTests
{
    readonly SimplePlatformController m_Player = Scenes.Level();
    readonly GameObject m_Creature = GameObject.FindGameObjectWithTag("Enemy");
    Rigidbody2D Body => m_Creature.GetComponent<Rigidbody2D>();

    // The creature alone at (200, 0), the player above it by height.
    void Meet(float height)
    {
        // Moving both to x 200 keeps the meeting away from the other creatures and the platforms.
        m_Creature.transform.position = new Vector3(200, 0, 0);
        m_Player.transform.position = new Vector3(200, height, 0);
        Engine.Frame();
    }

    [Fact]
    public void EdgesTurnItAndAStompDropsItsItem()
    {
        // A single frame is enough to start the patrol at -2 along x.
        Engine.Frame();
        Assert.Equal(new Vector2(-2, 0), Body.velocity);
        var edges = GameObject.FindGameObjectsWithTag("Edge");
        // Reaching an edge reverses the velocity and mirrors localScale.x. A second edge turns it
        // back.
        m_Creature.transform.position = edges[0].transform.position;
        Engine.Frame();
        Assert.Equal(new Vector2(2, 0), Body.velocity);
        Assert.Equal(-1f, m_Creature.transform.localScale.x);
        m_Creature.transform.position = edges[1].transform.position;
        Engine.Frame();
        Assert.Equal(new Vector2(-2, 0), Body.velocity);
        Assert.Equal(1f, m_Creature.transform.localScale.x);

        // A height of 0.5 counts as a stomp, while 0.49 in the next test hurts the player. The
        // stomp drops the item 2 units above the creature and costs no life.
        Meet(0.5f);
        Assert.DoesNotContain(m_Creature, GameObject.FindGameObjectsWithTag("Enemy"));
        Assert.Equal(new Vector3(200, 2, 0), GameObject.FindGameObjectWithTag("Collectible").transform.position);
        Assert.Equal(3, m_Player.lives);
    }

    [Fact]
    public void APlayerBelowDefeatHeightLosesALife()
    {
        Engine.Frame(200);
        Meet(0.49f);
        Assert.Contains(m_Creature, GameObject.FindGameObjectsWithTag("Enemy"));
        Assert.Equal(2, m_Player.lives);
    }
}

public class EndingTests
{
    readonly SimplePlatformController m_Player = Scenes.Level();

    void CollectAllAndStandAt(float x)
    {
        Scenes.Free();
        foreach (var creature in GameObject.FindGameObjectsWithTag("Enemy"))
            Program.Collect(creature);
        m_Player.transform.position = new Vector3(x, 1, 0);
        Engine.Frame();
    }

    [Fact]
    public void AFullInventoryAtTheCentreStopsThePlayerAndShowsTheFinalCharacter()
    {
        // Standing at x 1 counts as the centre, while x 1.5 in the other test does not, even with
        // the inventory full in both cases.
        CollectAllAndStandAt(1);
        Assert.True(m_Player.inventoryFull);
        Assert.False(m_Player.canMove);
        Assert.Equal(new Vector3(0.14f, 3.91f, 0), GameObject.FindGameObjectWithTag("Finish").transform.position);
        // The extra frame checks that the final character is not spawned again on every frame.
        Engine.Frame();
        Assert.Single(GameObject.FindGameObjectsWithTag("Finish"));
    }

    [Fact]
    public void OutsideTheCentreNothingHappens()
    {
        CollectAllAndStandAt(1.5f);
        Assert.True(m_Player.inventoryFull);
        Assert.True(m_Player.canMove);
        Assert.Null(GameObject.FindGameObjectWithTag("Finish"));
    }
}

public class LevelGenerationTests
{
    [Fact]
    public void PlatformsGoBothWaysWithEdgesAndTheCreaturesTakeDistinctPointsAmongTheFirst19()
    {
        Scenes.Level();
        var spawnPoints = GameObject.FindGameObjectsWithTag("Respawn");
        // Each platform is found through its Respawn child, so this list has one entry per spawn
        // point.
        var platforms = spawnPoints.Select(p => p.transform.parent).ToList();
        var edges = GameObject.FindGameObjectsWithTag("Edge").Select(e => e.transform.position).ToList();
        Assert.Equal(20, platforms.Count(p => p.position.x > 0));
        Assert.Equal(20, platforms.Count(p => p.position.x < 0));
        Assert.Equal(new[] { "Platform(Clone)", "Platform2(Clone)", "Platform3(Clone)" }, platforms.Select(p => p.name).Distinct().OrderBy(n => n));
        Assert.Equal(80, edges.Count);
        // Each platform needs exactly two edges, 1.6 to either side and 5 above it, within 0.001.
        // That is 40 platforms × 2 = 80 edges.
        Assert.All(platforms, p => Assert.Equal(2, edges.Count(e => Mathf.Abs(Mathf.Abs(e.x - p.position.x) - 1.6f) < 0.001f && Mathf.Abs(e.y - p.position.y - 5) < 0.001f)));
        // Gives the index of the spawn point each creature stands on, or -1 if it stands on none.
        // That -1 would fail the range check below.
        var taken = GameObject.FindGameObjectsWithTag("Enemy").Select(c => System.Array.FindIndex(spawnPoints, p => p.transform.position.Equals(c.transform.position))).ToList();
        Assert.Equal(11, taken.Distinct().Count());
        // Indices 0 to 18 are the first 19 spawn points.
        Assert.All(taken, i => Assert.InRange(i, 0, 18));
    }
}

public class WaterTests
{
    [Fact]
    public void ThePlayerInTheWaterLoadsTheLevelAgain()
    {
        var player = Scenes.Level().gameObject;
        // One frame inside the water is enough to reload the level, giving a new player object.
        player.transform.position = Level.water.transform.position;
        Engine.Frame();
        Assert.NotSame(player, Level.player);
    }
}

public class PlatformFallTests
{
    [Fact]
    public void APlatformFallsFallDelayAfterThePlayerTouchesIt()
    {
        var player = Scenes.Level();
        // Uses the last spawn point's platform, and the player is set 0.9 above it.
        var platform = GameObject.FindGameObjectsWithTag("Respawn").Last().transform.parent;
        player.transform.position = platform.position + new Vector3(0, 0.9f, 0);
        // The platform is still kinematic after 45 frames and falls by 55, so the fall delay lies
        // between the two.
        Engine.Frame(45);
        Assert.True(platform.GetComponent<Rigidbody2D>().isKinematic);
        Engine.Frame(10);
        Assert.False(platform.GetComponent<Rigidbody2D>().isKinematic);
    }
}

public class GroundedStopTests
{
    [Fact]
    public void AnIngredientOnTheGroundStopsAndOneInTheAirDoesNot()
    {
        Scenes.Level();
        var prefab = GameObject.FindGameObjectWithTag("Enemy").GetComponent<DemonMovement>().deathItem;
        // Both copies get the same velocity, so the only difference is height: one copy at y 0.6
        // touches the ground and one at y 3 is in the air.
        var grounded = Object.Instantiate(prefab, new Vector3(1.5f, 0.6f, 0), Quaternion.identity);
        var falling = Object.Instantiate(prefab, new Vector3(1.5f, 3, 0), Quaternion.identity);
        grounded.GetComponent<Rigidbody2D>().velocity = falling.GetComponent<Rigidbody2D>().velocity = new Vector2(3, -4);
        Engine.Frame();
        Assert.Equal(new Vector2(0, 0), grounded.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(new Vector2(3, -4), falling.GetComponent<Rigidbody2D>().velocity);
    }
}

public class FonduePotTests
{
    readonly SimplePlatformController m_Player = Scenes.Level();

    [Fact]
    public void ThePlayerEnteringWithFire1ShowsTheInventory()
    {
        m_Player.transform.position = Level.pot.transform.position;
        // A single Fire1 press while inside the pot is what opens the inventory. The next test
        // shows that only standing there shows nothing.
        Program.Press("Fire1");
        Assert.Equal(new Vector3(0.5f, 0.5f, 0), GameObject.FindGameObjectWithTag("Inventory").transform.position);
    }

    [Fact]
    public void WithoutFire1NothingAppears()
    {
        m_Player.transform.position = Level.pot.transform.position;
        Engine.Frame();
        Assert.Null(GameObject.FindGameObjectWithTag("Inventory"));
    }
}

/*
 * Runs the movement, camera, zoom and time-scale scripts under held axes and buttons, then
 * measures distances, velocities, time scale, camera field of view and look limits. AssertMoves
 * holds the axes for 50 frames of 0.02 s, so its expected displacement equals the speed per second
 * on both x and z. AssertJump leaves the hero off the Floor, and AssertFalling depends on that
 * state, so these helpers must run in the order the tests call them. AssertObstacle reuses
 * AssertMoves to show an Obstacle stops all movement.
 */
using System;
using UnityEngine;
using Xunit;

// Movement, slow motion, jumps, mouse look and zoom.
public class MovementTests : SceneTest
{
    // With both axes at 1 (and the button held), it moves `speed` units a second forward and right.
    static void AssertMoves(GameObject hero, string button, float speed)
    {
        Input.SetAxis("Vertical", 1);
        Input.SetAxis("Horizontal", 1);
        // A null button means plain walking.
        if (button != null)
        {
            Input.Hold(button);
        }
        // One unmeasured frame lets the input take effect before the start position is read.
        Engine.Frame();
        Vector3 from = hero.transform.position;
        Frames(50);
        // Example: speed 2 expects (2, 0, 2) more after the 50 frames.
        Near(from + new Vector3(speed, 0, speed), hero.transform.position);
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Horizontal", 0);
        if (button != null)
        {
            Input.Release(button);
        }
        // The release frame lets the next call start from rest.
        Engine.Frame();
    }

    static void AssertSlow()
    {
        Input.Hold("Slow");
        Engine.Frame();
        // Holding Slow gives one fifth of normal speed, and the release restores 1.
        Assert.Equal(0.2f, Time.timeScale);
        Input.Release("Slow");
        Engine.Frame();
        Assert.Equal(1f, Time.timeScale);
    }

    // Jump held on the Floor sets the upward velocity; once the Floor is left it sets none.
    static void AssertJump(GameObject hero, float jumpSpeed)
    {
        Rigidbody body = hero.GetComponent<Rigidbody>();
        Input.Hold("Jump");
        // On the floor, a single frame with Jump held sets the upward velocity.
        Engine.Frame();
        Assert.Equal(jumpSpeed, body.velocity.y);
        Touch(hero, "OnCollisionExit", "Floor");
        // Velocity is zeroed after leaving the Floor, so any jump set by the still-held Jump would
        // show.
        body.velocity = new Vector3();
        Engine.Frame();
        Assert.Equal(0, body.velocity.y);
        Input.Release("Jump");
    }

    // Off the Floor: Falling and the look opened to -90..60; back on it: neither.
    static void AssertFalling(GameObject hero)
    {
        // The object is expected to be off the Floor already, as AssertJump leaves it.
        var look = hero.GetComponent<MyMouseLook>();
        Assert.True(hero.GetComponent<Animator>().GetBool("Falling"));
        Assert.Equal((-360f, 360f, -90f, 60f), (look.minimumX, look.maximumX, look.minimumY, look.maximumY));
        Touch(hero, "OnCollisionEnter", "Floor");
        Engine.Frame();
        Assert.False(hero.GetComponent<Animator>().GetBool("Falling"));
        Assert.Equal((-360f, 360f, 0f, 0f), (look.minimumX, look.maximumX, look.minimumY, look.maximumY));
    }

    // An Obstacle zeroes both speeds, so neither walking nor Run moves; leaving it sets 2 and 9.
    static void AssertObstacle(GameObject hero, Func<(float, float)> speeds)
    {
        Touch(hero, "OnCollisionEnter", "Obstacle");
        Assert.Equal((0f, 0f), speeds());
        // The object stands still both walking and running.
        AssertMoves(hero, null, 0);
        AssertMoves(hero, "Run", 0);
        Touch(hero, "OnCollisionExit", "Obstacle");
        // The helper expects 2 and 9 after leaving for every script passed in, whatever that
        // script's starting speeds.
        Assert.Equal((2f, 9f), speeds());
        AssertMoves(hero, null, 2);
    }

    static GameObject Walker()
    {
        // Rigidbody, Animator and MyMouseLook go on one object, because the jump, falling and
        // look-limit checks read them.
        var hero = new GameObject("hero");
        hero.AddComponent<Rigidbody>();
        hero.AddComponent<Animator>();
        hero.AddComponent<MyMouseLook>();
        return hero;
    }

    [Fact]
    public void FighterMovementWalksRunsSlowsJumpsFallsAndStopsAtObstacles()
    {
        GameObject hero = Walker();
        var move = hero.AddComponent<FighterMovement>();
        AssertMoves(hero, null, 2);
        AssertMoves(hero, "Run", 9);
        AssertSlow();
        AssertJump(hero, 13);
        AssertFalling(hero);
        AssertObstacle(hero, () => (move.walkSpeed, move.runSpeed));
    }

    [Fact]
    public void WitchMovementWalksRunsJumpsFallsAndStopsAtObstacles()
    {
        GameObject hero = Walker();
        var move = hero.AddComponent<WitchMovement>();
        AssertMoves(hero, null, 3);
        AssertMoves(hero, "Run", 10);
        AssertJump(hero, 12);
        AssertFalling(hero);
        AssertObstacle(hero, () => (move.walkSpeed, move.runSpeed));
    }

    [Fact]
    public void MyMovementWalksRunsSwitchesCamerasOnFire2SlowsAndJumps()
    {
        var player = new GameObject("player");
        player.AddComponent<Rigidbody>();
        var move = player.AddComponent<MyMovement>();
        move.cam = new GameObject("cam").AddComponent<Camera>();
        move.camZ = new GameObject("camZ").AddComponent<Camera>();
        // The false, true, false sequence checks that cam shows while Fire2 is up, camZ while it
        // is held, and that releasing switches back.
        foreach (bool zoomed in new[] { false, true, false })
        {
            if (zoomed)
            {
                Input.Hold("Fire2");
            }
            else
            {
                Input.Release("Fire2");
            }
            Engine.Frame();
            Assert.Equal((!zoomed, zoomed), (move.cam.gameObject.active, move.camZ.gameObject.active));
        }
        AssertMoves(player, null, 2);
        AssertMoves(player, "Run", 9);
        AssertSlow();
        AssertJump(player, 13);
    }

    [Fact]
    public void SuperHeroMovementWalksRunsBoostsFliesLandsAndSlows()
    {
        var hero = new GameObject("hero");
        hero.AddComponent<SuperHeroMovement>();
        AssertMoves(hero, null, 3);
        AssertMoves(hero, "Run", 22);
        AssertMoves(hero, "Boost", 75);
        // Over 50 frames, one second, Fly climbs 6 and Land drops 4.
        foreach ((string button, float climb) in new[] { ("Fly", 6f), ("Land", -4f) })
        {
            float from = hero.transform.position.y;
            Input.Hold(button);
            Frames(50);
            Input.Release(button);
            Assert.Equal(from + climb, hero.transform.position.y, 3);
        }
        AssertSlow();
    }

    [Fact]
    public void SlowMotionStartsOnlyFromOneAndEndsOnlyFromOneFifth()
    {
        new GameObject("hero").AddComponent<SuperHeroMovement>();
        // Starting from 0.5, a Slow press leaves the scale alone.
        Time.timeScale = 0.5f;
        Press("Slow");
        Assert.Equal(0.5f, Time.timeScale);
        Time.timeScale = 1;
        Input.Hold("Slow");
        Engine.Frame();
        // The scale is overwritten while Slow is held; the release then leaves 0.3, showing the
        // reset happens only from 0.2.
        Time.timeScale = 0.3f;
        Input.Release("Slow");
        Engine.Frame();
        Assert.Equal(0.3f, Time.timeScale);
    }

    [Fact]
    public void MyMouseLookTurnsTheYawOnlyWhileTheLeftButtonIsHeld()
    {
        var head = new GameObject("head");
        var body = head.AddComponent<Rigidbody>();
        var look = head.AddComponent<MyMouseLook>();
        look.speed = 2;
        look.lerpSpeed = 25;
        Input.SetAxis("Mouse X", 10);
        // Mouse X without the button does not turn the head, though the first frame already
        // freezes the body's rotation.
        Engine.Frame();
        Assert.True(body.freezeRotation);
        Near(new Vector3(0, 0, 1), head.transform.forward);
        Input.Hold(0);
        Engine.Frame();
        // Toward a yaw of -20, eased halfway by 0.02 s x 25.
        Near(Quaternion.Euler(0, -10, 0) * new Vector3(0, 0, 1), head.transform.forward);
    }

    [Fact]
    public void ZoomNarrowsOnFire2WidensOnReleaseAndStaysBetween10And60()
    {
        var camera = new GameObject("camera").AddComponent<Camera>();
        var zoom = camera.gameObject.AddComponent<Zoom>();
        Input.Hold("Fire2");
        // One held frame narrows fov by 60 x 0.02 = 1.2, to 58.8.
        Engine.Frame();
        Assert.Equal(60 - 60 * 0.02f, zoom.fov, 3);
        Input.Release("Fire2");
        Engine.Frame();
        // The camera lags by a frame: it shows 58.8 only now, while the release frame has already
        // put fov back to 60.
        Assert.Equal(60 - 60 * 0.02f, camera.fieldOfView, 3);
        Assert.Equal(60, zoom.fov, 3);
        // Held, it narrows every frame down to 10; released, it widens back to 60.
        Input.Hold("Fire2");
        Frames(50);
        Assert.Equal(10, camera.fieldOfView, 3);
        Input.Release("Fire2");
        Frames(50);
        Assert.Equal(60, camera.fieldOfView, 3);
        foreach ((float set, float clamped) in new[] { (5f, 10f), (70f, 60f) })
        {
            // A value set outside 10 to 60 reaches the camera unchanged for one frame and is
            // clamped only on the next; for example, 5 shows as 5, then 10.
            zoom.fov = set;
            Engine.Frame();
            Assert.Equal(set, camera.fieldOfView);
            Engine.Frame();
            Assert.Equal(clamped, camera.fieldOfView);
        }
    }
}

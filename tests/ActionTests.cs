/*
 * Drives each action script through simulated input and frames, then checks the objects,
 * velocities, animator parameters, opened address and saved file it leaves behind. Static helpers
 * build the shared fixtures: an inactive tagged prefab, a muzzle at (0, 0, 5) turned to +x, and an
 * Animator whose Walk and Turn axes are preset before any controller is added. AssertBullet,
 * AssertTriggers and AssertWalkTurnRun hold the checks several tests repeat, and all of them rest
 * on the SceneTest helpers Press, Only, Near, Hit and Touch. Each test starts from the scene
 * SceneTest's constructor resets.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using UnityEngine;
using Xunit;

// Actions, powers, the on-screen controls and screenshots.
public class ActionTests : SceneTest
{
    /// <summary>
    /// The template is left inactive so that Only, which wants the single active object of a tag,
    /// finds the fired copy and not the template.
    /// </summary>
    static Rigidbody Prefab(string tag)
    {
        return new GameObject(tag) { tag = tag, active = false }.AddComponent<Rigidbody>();
    }

    // A shoot position at (0, 0, 5), facing +x.
    static Transform ShootPosition()
    {
        // A yaw of 90 degrees turns the default +z forward to +x, which AssertBullet then checks
        // on the copy.
        Transform muzzle = new GameObject("muzzle").transform;
        muzzle.position = new Vector3(0, 0, 5);
        muzzle.rotation = Quaternion.Euler(0, 90, 0);
        return muzzle;
    }

    // The prefab's one copy: at position, facing +x, pushed along it by force for one step.
    static void AssertBullet(string tag, Vector3 position, float force)
    {
        // Only fails unless exactly one active object carries the tag, so a second shot or an
        // active template would also fail here.
        GameObject bullet = Only(tag);
        Near(position, bullet.transform.position);
        Near(new Vector3(1, 0, 0), bullet.transform.forward);
        // Example: force 100 gives velocity (2, 0, 0), the force times the default 0.02 s frame.
        Near(new Vector3(force * 0.02f, 0, 0), bullet.GetComponent<Rigidbody>().velocity);
    }

    /// <summary>
    /// For each named trigger, checks that it is unset beforehand and set once the press and its
    /// release frame have passed, so the trigger must stay set after the button comes up.
    /// </summary>
    static void AssertTriggers(Animator animator, params string[] buttons)
    {
        foreach (string button in buttons)
        {
            Assert.False(animator.GetBool(button));
            // Pressed on a frame too short for a physics step.
            Press(button, 0.01f);
            Assert.True(animator.GetBool(button));
        }
    }

    /// <summary>
    /// The axes are set before the Animator exists, so a controller added afterwards reads Vertical
    /// 1 and Horizontal -0.5 from its first frame.
    /// </summary>
    static Animator Animated(string name)
    {
        Input.SetAxis("Vertical", 1);
        Input.SetAxis("Horizontal", -0.5f);
        return new GameObject(name).AddComponent<Animator>();
    }

    /// <summary>
    /// Walk and Turn mirror the two axes set in Animated; only Run differs between the tests.
    /// </summary>
    static void AssertWalkTurnRun(Animator animator, float run)
    {
        Assert.Equal((1f, -0.5f, run), (animator.GetFloat("Walk"), animator.GetFloat("Turn"), animator.GetFloat("Run")));
    }

    [Fact]
    public void DesstroyOBJRemovesItsObjectTimeSecondsAfterStart()
    {
        var smoke = new GameObject("smoke");
        smoke.AddComponent<DesstroyOBJ>().time = 1;
        // Each pass checks the object and then runs a 0.25 s frame. It is still alive after four
        // frames (1.0 s) and gone only after the fifth (1.25 s).
        for (int frame = 0; frame < 5; frame++)
        {
            Assert.True(smoke);
            Engine.Frame(0.25f);
        }
        Assert.False(smoke);
    }

    [Fact]
    public void KillOnCollisionIsRemovedByAPlayerOnly()
    {
        var pickup = new GameObject("pickup");
        pickup.AddComponent<KillOnCollision>();
        // The Enemy contact leaves the object in place, and only the Player contact removes it.
        // Both are checked after a frame because removal waits for the frame's end.
        Hit(pickup, "Enemy");
        Engine.Frame();
        Assert.True(pickup);
        Hit(pickup, "Player");
        Engine.Frame();
        Assert.False(pickup);
    }

    [Fact]
    public void PowersFiresPrefabBulletOnBlock()
    {
        var powers = new GameObject("hero").AddComponent<Powers>();
        powers.transform.position = new Vector3(0, 1, 0);
        powers.prefabBullet = Prefab("Bullet");
        powers.shootPosition = ShootPosition();
        powers.shootForce = 100;
        Press("Block");
        // The bullet appears at the hero's own position (0, 1, 0), not at the muzzle, yet it takes
        // the muzzle's +x facing.
        AssertBullet("Bullet", new Vector3(0, 1, 0), 100);
    }

    [Fact]
    public void Powers1FiresPrefabBulletOnAttack()
    {
        var powers = new GameObject("hero").AddComponent<Powers1>();
        powers.transform.position = new Vector3(0, 1, 0);
        powers.prefabBullet = Prefab("Bullet");
        powers.shootPosition = ShootPosition();
        powers.shootForce = 100;
        Press("Attack");
        // This is the same check as Powers, driven by Attack instead of Block.
        AssertBullet("Bullet", new Vector3(0, 1, 0), 100);
    }

    [Fact]
    public void ShootFiresPrefabBulletFromShootPositionOnFire1()
    {
        var gun = new GameObject("gun").AddComponent<Shoot>();
        gun.prefabBullet = Prefab("Bullet");
        gun.shootPosition = ShootPosition();
        gun.shootForce = 100;
        Press("Fire1");
        // Unlike Powers, Shoot places the copy at the muzzle itself.
        AssertBullet("Bullet", new Vector3(0, 0, 5), 100);
    }

    [Fact]
    public void ShooterAnimFollowsTheAxesRunsOnRAndJumps()
    {
        Animator animator = Animated("shooter");
        animator.gameObject.AddComponent<ShooterAnim>();
        // Holding R with Jump for two frames gives Run 0.5 and sets Jump. Releasing R brings Run
        // back to 0 after two more frames.
        Input.Hold(KeyCode.R);
        Input.Hold("Jump");
        Frames(2);
        AssertWalkTurnRun(animator, 0.5f);
        Assert.True(animator.GetBool("Jump"));
        Input.Release(KeyCode.R);
        Frames(2);
        AssertWalkTurnRun(animator, 0);
    }

    [Fact]
    public void WitchControllerFollowsTheInputAndFiresItsTriggers()
    {
        Animator animator = Animated("witch");
        animator.gameObject.AddComponent<WitchController>();
        // Holding the Run button gives WitchController the same Run of 0.5 that R gives
        // ShooterAnim.
        Input.Hold("Run");
        Frames(2);
        AssertWalkTurnRun(animator, 0.5f);
        AssertTriggers(animator, "Jump", "Attack", "Attack3", "Block");
    }

    [Fact]
    public void SuperHeroControllerAnimatesTeleportsAndFliesOffTheFloor()
    {
        Animator animator = Animated("hero");
        GameObject hero = animator.gameObject;
        var body = hero.AddComponent<Rigidbody>();
        var look = hero.AddComponent<MyMouseLook>();
        var controller = hero.AddComponent<SuperHeroController>();
        controller.teleport = new GameObject("gate").transform;
        controller.teleport.position = new Vector3(10, 0, 0);
        hero.transform.rotation = Quaternion.Euler(0, 30, 0);
        Input.Hold("Run");
        Input.Hold("Boost");
        Frames(2);
        AssertWalkTurnRun(animator, 0.5f);
        Assert.Equal(0.5f, animator.GetFloat("Boost"));
        AssertTriggers(animator, "Attack", "Attack3", "Block");
        // Fire1 sets Attack2, and Telekinesis clears it after one further frame.
        Press("Fire1");
        Assert.True(animator.GetBool("Attack2"));
        Press("Telekinesis");
        Engine.Frame();
        Assert.False(animator.GetBool("Attack2"));
        // Teleport moves the hero onto the gate's position within the press's two frames.
        Press("Teleport");
        Near(new Vector3(10, 0, 0), hero.transform.position);

        // The hero is pitched 20 degrees before each floor change so the checks can show the pitch
        // is dropped and forward returns to the 30-degree yaw alone.
        hero.transform.Rotate(20, 0, 0);
        Touch(hero, "OnCollisionExit", "Floor");
        Engine.Frame();
        Assert.True(animator.GetBool("AntiGravity"));
        // Off the floor, gravity is off and the look may pitch from -90 to 60.
        Assert.Equal((false, -90f, 60f), (body.useGravity, look.minimumY, look.maximumY));
        Near(Quaternion.Euler(0, 30, 0) * new Vector3(0, 0, 1), hero.transform.forward);
        hero.transform.Rotate(20, 0, 0);
        // Landing is checked without a frame, so OnCollisionEnter applies its changes during the
        // message itself: body gravity on, controller.Gravity false and look pitch locked at 0.
        Touch(hero, "OnCollisionEnter", "Floor");
        Assert.Equal((false, true, 0f, 0f), (controller.Gravity, body.useGravity, look.minimumY, look.maximumY));
        Near(Quaternion.Euler(0, 30, 0) * new Vector3(0, 0, 1), hero.transform.forward);
    }

    [Fact]
    public void GUIControlsButtonsDriveTheSuperHero()
    {
        var hero = new GameObject("hero");
        hero.AddComponent<Rigidbody>();
        var animator = hero.AddComponent<Animator>();
        hero.AddComponent<MyMouseLook>();
        var controller = hero.AddComponent<SuperHeroController>();
        hero.AddComponent<SuperHeroMovement>();
        var gui = hero.AddComponent<GUIControls>();
        gui.prefabBullet = Prefab("Bullet");
        gui.prefabBullet2 = Prefab("Bullet2");
        gui.shootPosition = gui.shootPosition2 = ShootPosition();
        gui.shootForce = 100;
        gui.shootForce2 = 50;
        // Held points at (x, y) and holds the primary button for 50 frames (1 s at 0.02 s each).
        // It returns how far the hero moved, so each result reads as units per second.
        Vector3 Held(float x, float y)
        {
            Vector3 from = hero.transform.position;
            Input.pointer = new Vector3(x, y, 0);
            Input.Hold(0);
            Frames(50);
            Input.Release(0);
            return hero.transform.position - from;
        }
        // These rates, 22 and 75, match what SuperHeroMovement gives Run and Boost in
        // MovementTests. Each button also leaves run or boost at 0.05 on the controller.
        Near(new Vector3(0, 0, 22), Held(1000, 460));
        Assert.Equal((0.05f, 0f), (controller.run, controller.boost));
        Near(new Vector3(0, 0, 75), Held(1000, 610));
        Assert.Equal((0f, 0.05f), (controller.run, controller.boost));
        // These two pointer spots move the hero straight up and down by 6.
        Near(new Vector3(0, 6, 0), Held(1070, 530));
        Near(new Vector3(0, -6, 0), Held(1000, 530));

        // On the floor this spot leaves the facing alone. Once the Floor is left, the same hold
        // pitches forward by 100 degrees, and holding the spot at (110, 650) restores it.
        Held(150, 510);
        Near(new Vector3(0, 0, 1), hero.transform.forward);
        Touch(hero, "OnCollisionExit", "Floor");
        Held(150, 510);
        Near(Quaternion.Euler(100, 0, 0) * new Vector3(0, 0, 1), hero.transform.forward);
        Held(110, 650);
        Near(new Vector3(0, 0, 1), hero.transform.forward);
        // This spot sets h to -1 and yaws 100 degrees left; the next spot sets h to 1 and turns
        // back.
        Held(60, 600);
        Assert.Equal(-1, controller.h);
        Near(Quaternion.Euler(0, -100, 0) * new Vector3(0, 0, 1), hero.transform.forward);
        Held(200, 590);
        Assert.Equal(1, controller.h);
        Near(new Vector3(0, 0, 1), hero.transform.forward);

        // Each spot is tapped with Press. Together the four taps must set Attack3, open an address
        // through Application, set Attack and fire Bullet, and set Block and fire Bullet2.
        foreach ((float x, float y) in new[] { (920f, 530f), (600f, 50f), (60f, 20f), (1060f, 20f) })
        {
            Input.pointer = new Vector3(x, y, 0);
            Press(0);
        }
        Assert.True(animator.GetBool("Attack3"));
        Assert.Equal("http://games-studio.example", Application.openedURL);
        Assert.True(animator.GetBool("Attack"));
        // Both prefabs leave from the same muzzle; Bullet2 uses shootForce2, so its velocity is 50
        // x 0.02 = 1.
        AssertBullet("Bullet", new Vector3(0, 0, 5), 100);
        Assert.True(animator.GetBool("Block"));
        AssertBullet("Bullet2", new Vector3(0, 0, 5), 50);
    }

    /// <summary>
    /// The rock is active, tagged Rock and carries a Rigidbody, so Telekinesis can find it by tag
    /// and move it.
    /// </summary>
    static Rigidbody Rock(float z)
    {
        var rock = new GameObject("rock") { tag = "Rock" };
        rock.transform.position = new Vector3(0, 0, z);
        return rock.AddComponent<Rigidbody>();
    }

    [Fact]
    public void TelekinesisPullsInReachFloatsWhileFire1IsHeldAndDrawsItsReach()
    {
        var power = new GameObject("hand").AddComponent<Telekinesis>();
        power.Tag = "Rock";
        power.Distance = 10;
        power.Speed = 50;
        power.ObjDrag = 3;
        power.ObjAnglularDrag = 2;
        power.Active = true;
        // Only the rock at 3, inside Distance 10 of the hand at the origin, is pulled. Its
        // velocity is Speed 50 x 0.02 = 1 toward the hand.
        Rigidbody near = Rock(3), far = Rock(20);
        Engine.Frame();
        Near(new Vector3(0, 0, -1), near.velocity);
        Near(new Vector3(), far.velocity);

        power.Active = false;
        near.velocity = new Vector3();
        // The Z press and the scroll step together move Speed from 50 to -40.
        Press(KeyCode.Z);
        Input.SetAxis("Mouse ScrollWheel", -1);
        Engine.Frame();
        Input.SetAxis("Mouse ScrollWheel", 0);
        Assert.Equal(-40, power.Speed);
        Input.Hold("Fire1");
        Engine.Frame();
        // With Speed -40, the held Fire1 pushes instead: -40 x 0.02 along (0, 0, -1) gives (0, 0,
        // 0.8). The rock in reach also loses gravity and takes ObjDrag and ObjAnglularDrag, while
        // the far one keeps its defaults.
        Near(new Vector3(0, 0, 0.8f), near.velocity);
        Assert.Equal((false, 3f, 2f), (near.useGravity, near.drag, near.angularDrag));
        Assert.Equal((true, 0f), (far.useGravity, far.drag));
        Input.Release("Fire1");
        Engine.Frame();
        // Releasing Fire1 restores gravity and sets drag 0 and angular drag 0.05 on the rock.
        Assert.Equal((true, 0f, 0.05f), (near.useGravity, near.drag, near.angularDrag));

        // The reach gizmo is a single green wire sphere whose radius is Distance.
        power.gameObject.SendMessage("OnDrawGizmosSelected");
        var sphere = Assert.Single(Gizmos.wireSpheres);
        Assert.Equal((10f, 1f, 0f), (sphere.radius, sphere.color.g, sphere.color.r));
    }

    [Fact]
    public void ScreenShotSavesTheScreenAsAPngBesideTheDataFolderOnPrint()
    {
        new GameObject("camera").AddComponent<si_screen_shot>();
        string path = Path.GetFullPath(Application.dataPath + "/../SavedScreen.png");
        // The file is deleted first so one left by an earlier run cannot satisfy the checks.
        File.Delete(path);
        // Two sizes in turn show that each Print rewrites the file at the current screen size.
        foreach ((int width, int height) in new[] { (64, 48), (32, 16) })
        {
            Screen.width = width;
            Screen.height = height;
            Input.Hold(KeyCode.Print);
            Engine.Frame();
            Input.Release(KeyCode.Print);
            byte[] png = File.ReadAllBytes(path);
            // These are the first four bytes of the PNG signature, followed by the image header's
            // big-endian width and height at offsets 16 and 20.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[..4]);
            Assert.Equal((width, height), (BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20))));
        }
    }
}

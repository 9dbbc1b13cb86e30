/*
 * Sets each health or scenery script up on a fresh object, sends it tagged trigger contacts or
 * runs frames, and checks life, destruction, spawned effects and placement. AssertTable reaches
 * the life field by reflection so one helper covers every health type. It resets life before each
 * tag, so changes never add up. AssertDeath and Player likewise set fields by name. Destruction is
 * checked only after Engine.Frame because a destroyed object lingers until the frame ends.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// Health, the projectile, the mirror, the weapons and the webcam sky.
public class HealthAndSceneryTests : SceneTest
{
    // From life `from`, each of the tags changes life by `change`.
    static void AssertTable(MonoBehaviour script, float from, float change, string tags)
    {
        FieldInfo life = script.GetType().GetField("life");
        foreach (string tag in tags.Split(' '))
        {
            life.SetValue(script, from);
            Hit(script.gameObject, tag);
            // Example: starting from 99 with change -7, each listed tag must leave 92.
            Assert.Equal(from + change, (float)life.GetValue(script));
        }
    }

    // A hit that takes life below zero destroys the object at the frame's end.
    static void AssertDeath(MonoBehaviour script, string killingTag)
    {
        // From 0, any damaging tag takes life below zero.
        script.GetType().GetField("life").SetValue(script, 0f);
        Hit(script.gameObject, killingTag);
        Assert.True(script.gameObject);
        Engine.Frame();
        Assert.False(script.gameObject);
    }

    // A player's health, showing "Health <life>" at the top right.
    static T Player<T>(string label) where T : MonoBehaviour, new()
    {
        var player = new GameObject("player");
        T health = player.AddComponent<T>();
        // playerObj is pointed at the script's own object.
        typeof(T).GetField("playerObj").SetValue(health, player);
        Engine.Frame();
        // The label sits at x 1060 (220 from the right of a 1280-wide screen) and y 20. Its number
        // is the starting life, drawn during the one frame above.
        Assert.Contains(GUI.labels, l => l.text == label && l.rect.x == 1280 - 220 && l.rect.y == 20);
        return health;
    }

    static GameObject EffectAt(Vector3 position, out Transform pose)
    {
        pose = new GameObject("pose").transform;
        pose.position = position;
        // The template is an inactive Effect-tagged object, so Only later counts the spawned copy
        // alone; pose marks where that copy must appear.
        return new GameObject("effect") { tag = "Effect", active = false };
    }

    [Fact]
    public void BlastLifeIsDestroyedOnTheFourthContactWithItsEffectAtPlayer()
    {
        var blast = new GameObject("blast");
        var life = blast.AddComponent<BlastLife>();
        life.Effect = EffectAt(new Vector3(1, 2, 3), out life.player);
        // Punch and Bullet leave BlastLife unchanged.
        AssertTable(life, 99, 0, "Punch Bullet");
        // Three contacts take 99 to exactly 0, which the blast survives. The fourth takes life
        // below zero and destroys it, leaving an effect at the player pose.
        foreach (string tag in new[] { "Enemy", "Player", "Floor" })
        {
            Hit(blast, tag);
        }
        Engine.Frame();
        Assert.Equal(0, life.life);
        Assert.True(blast);
        Hit(blast, "Enemy");
        Engine.Frame();
        Assert.False(blast);
        Near(new Vector3(1, 2, 3), Only("Effect").transform.position);
    }

    [Fact]
    public void EnemyHealthTakesItsTableAndDiesIntoItsEffect()
    {
        var enemy = new GameObject("enemy");
        var health = enemy.AddComponent<EnemyHealth>();
        health.enemyObj = enemy;
        health.Effect = EffectAt(new Vector3(5, 0, 1), out health.enemy);
        // Punches cost 7, kicks 15, and blasts and Telekinetic 33; Punch3, Health and Player cost
        // nothing.
        AssertTable(health, 99, -7, "Punch Punch1 Punch2");
        AssertTable(health, 99, -15, "Kick Kick1 Kick2");
        AssertTable(health, 99, -33, "Blast Blast1 Blast2 Telekinetic");
        AssertTable(health, 99, 0, "Punch3 Health Player");
        health.life = 99;
        // A Bullet destroys the enemy from 99 at once, so it must cost more than 99.
        Hit(enemy, "Bullet");
        Engine.Frame();
        Assert.False(enemy);
        Near(new Vector3(5, 0, 1), Only("Effect").transform.position);
    }

    [Fact]
    public void HealthShowsItsLabelTakesItsTableAndDies()
    {
        var health = Player<Health>("Health 500");
        AssertTable(health, 400, -3, "Punch1 Punch2 Punch3");
        AssertTable(health, 400, -33, "Kick1 Kick2 Kick3 Blast1 Blast2 Blast3");
        AssertTable(health, 400, -1, "Bullet");
        AssertTable(health, 400, 100, "Health");
        AssertTable(health, 400, 0, "Punch Kick Blast Telekinetic");
        // Bullet costs 1, enough to go below zero from 0.
        AssertDeath(health, "Bullet");
    }

    [Fact]
    public void Health1ShowsItsLabelTakesItsTableAndDies()
    {
        // Health1 starts at 100, and Kick, which costs 15, kills from 0.
        var health = Player<Health1>("Health 100");
        AssertTable(health, 400, -3, "Punch Punch2 Punch3");
        AssertTable(health, 400, -15, "Kick Kick2");
        AssertTable(health, 400, -33, "Kick3 Blast Blast2 Blast3 Bullet");
        AssertTable(health, 400, 100, "Health");
        AssertTable(health, 400, 0, "Punch1 Kick1 Blast1");
        AssertDeath(health, "Kick");
    }

    [Fact]
    public void Health2ShowsItsLabelTakesItsTableAndDies()
    {
        // Punch, which costs 3, kills Health2 from 0.
        var health = Player<Health2>("Health 500");
        AssertTable(health, 400, -3, "Punch Punch1 Punch3");
        AssertTable(health, 400, -33, "Kick Kick1 Kick3 Blast Blast1 Blast3");
        AssertTable(health, 400, 100, "Health");
        AssertTable(health, 400, 0, "Bullet Punch2 Kick2 Blast2");
        AssertDeath(health, "Punch");
    }

    [Fact]
    public void LifeAtZeroSurvivesTheCapsHoldAndNoEffectAppearsUnlessSet()
    {
        var enemy = new GameObject("enemy");
        var health = enemy.AddComponent<EnemyHealth>();
        health.enemyObj = enemy;
        health.life = 200;
        // 200 - 7 = 193 is held to 99 by the cap.
        Hit(enemy, "Punch");
        Assert.Equal(99, health.life);
        // 7 - 7 = 0 is survived; a further punch goes below zero and destroys.
        health.life = 7;
        Hit(enemy, "Punch");
        Engine.Frame();
        Assert.Equal(0, health.life);
        Assert.True(enemy);
        Hit(enemy, "Punch");
        Engine.Frame();
        Assert.False(enemy);
        // With no Effect set, nothing is spawned on death.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Effect"));

        var player = Player<Health>("Health 500");
        player.life = 4950;
        // 4950 + 100 is held to 5000.
        Hit(player.gameObject, "Health");
        Assert.Equal(5000, player.life);
    }

    [Fact]
    public void MirrorStandsAtTheReflectionAndLooksWhereTheForwardRayMeetsThePlane()
    {
        var viewer = new GameObject("viewer");
        viewer.transform.position = new Vector3(1, 2, 3);
        viewer.transform.rotation = Quaternion.Euler(45, 0, 0);
        var plane = new GameObject("plane");
        // Plane height 1 mirrors the viewer's y of 2 to 0, giving (1, 0, 3). Pitched 45 degrees,
        // the viewer looks along (0, -0.707, 0.707) and meets y = 1 at (1, 1, 4). From the image,
        // that point lies along (0, 1, 1) normalised.
        plane.transform.position = new Vector3(0, 1, 0);
        var image = new GameObject("image");
        var mirror = image.AddComponent<Mirror>();
        mirror.objectBeforeMirror = viewer;
        mirror.mirrorPlane = plane;
        Engine.Frame();
        Near(new Vector3(1, 0, 3), image.transform.position);
        Near(new Vector3(0, 0.7071f, 0.7071f), image.transform.forward);
    }

    [Fact]
    public void WeaponSwitchTakesTheNextWeaponOnEachLeftShiftAndWrapsRound()
    {
        var switcher = new GameObject("hands").AddComponent<WeaponSwitch>();
        switcher.weaponsArray = new[] { new GameObject("sword"), new GameObject("gun"), new GameObject("bow") };
        // The first frame selects weapon 0.
        Engine.Frame();
        Assert.Same(switcher.weaponsArray[0], switcher.currentWeapon);
        // Three presses step to 1, then 2, then wrap to 0.
        foreach (int next in new[] { 1, 2, 0 })
        {
            Press(KeyCode.LeftShift);
            Assert.Same(switcher.weaponsArray[next], switcher.currentWeapon);
        }
    }

    [Fact]
    public void WebCamPutsThePlayingCameraPictureOnTheSky()
    {
        var sky = new GameObject("sky").AddComponent<Skybox>();
        sky.material = new Material();
        new GameObject("webcam").AddComponent<WebCam>().Sky = sky;
        // After one frame, the sky material's main texture is a playing WebCamTexture.
        Engine.Frame();
        Assert.True(Assert.IsType<WebCamTexture>(sky.material.mainTexture).isPlaying);
    }
}

using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests run one at a time, each on an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    // Holds the control for one frame, then releases it for the next, each of that many seconds.
    protected static void Press(object control, float seconds = 0.02f)
    {
        Input.Hold(control);
        Engine.Frame(seconds);
        Input.Release(control);
        Engine.Frame(seconds);
    }

    // A trigger contact with a new object of that tag, as the physics would deliver it.
    protected static void Hit(GameObject target, string tag)
    {
        target.SendMessage("OnTriggerEnter", new GameObject(tag) { tag = tag }.AddComponent<Collider>());
    }

    protected static void Touch(GameObject target, string message, string tag)
    {
        target.SendMessage(message, new Collision(new GameObject(tag) { tag = tag }));
    }

    // The active object of that tag, such as a prefab's copy.
    protected static GameObject Only(string tag)
    {
        return Assert.Single(GameObject.FindGameObjectsWithTag(tag));
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }
}

using System.IO;
using UnityEngine;
using Xunit;

// The engine holds one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
    }

    protected static GameObject Go(string name, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.SetActive(active);
        return go;
    }

    // A component added to an inactive object, so its fields can be set before Awake.
    protected static T Off<T>(string name = "Object") where T : Component => Go(name, false).AddComponent<T>();

    protected static Collider Player(string name = "Player") => Go(name, true, "Player").AddComponent<BoxCollider>();

    protected static void Enter(Component trigger, Component other) => trigger.SendMessage("OnTriggerEnter", other);

    protected static void Click() { Host.Step(); Host.MouseUp(); Host.Step(); }

    protected static string Log(System.Action action)
    {
        var writer = new StringWriter();
        TextWriter console = System.Console.Out;
        System.Console.SetOut(writer);
        try { action(); } finally { System.Console.SetOut(console); }
        return writer.ToString();
    }
}

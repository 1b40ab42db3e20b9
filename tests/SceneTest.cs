using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene with no key held, and drives it as the engine does.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Application.LoadLevel("Test");
        Hold(1);
    }

    protected static void Hold(int frames, params KeyCode[] keys)
    {
        Input.held.UnionWith(keys);
        for (int i = 0; i < frames; i++) Engine.Frame();
        Input.held.Clear();
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps one scene: the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    // Each test starts from an empty scene
    protected SceneTest() => SceneManager.LoadScene("Test");

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 0.01f);
        Assert.Equal(expected.y, actual.y, 0.01f);
        Assert.Equal(expected.z, actual.z, 0.01f);
    }
}

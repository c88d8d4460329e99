// Stand-in for the Unity engine: the UI toggle, scene loading and the pointer event.
using System.Linq;

namespace UnityEngine.UI
{
    public class Toggle : Component
    {
        public bool isOn;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        // Every object of the current scene is destroyed
        public static void LoadScene(string sceneName)
        {
            foreach (var o in Engine.objects.ToList()) Engine.Remove(o);
            active.name = sceneName;
        }

        public static Scene GetActiveScene() => active;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }
}

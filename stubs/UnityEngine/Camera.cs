// Stand-in for the Unity engine: the camera's perspective view, with no renderer, and the host's input and screen.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        // Set only while a camera renders, which this stand-in never does
        public static Camera current;
        public float fieldOfView = 60;

        public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray { origin = transform.position, direction = ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, 1)) - transform.position };

        // x and y from 0 to 1 across the view, z the distance along the camera's forward
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float height = MathF.Tan(fieldOfView / 2 * MathF.PI / 180), width = height * Screen.width / Screen.height;
            return transform.position + transform.TransformDirection(new Vector3((2 * position.x - 1) * width, (2 * position.y - 1) * height, 1)) * position.z;
        }
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Input
    {
        // Set by the host; a press of the left button lasts one frame
        public static Vector3 mousePosition;
        public static bool mouseButtonDown;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
    }
}

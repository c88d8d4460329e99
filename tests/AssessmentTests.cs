/*
 * Drives the assessment-scene behaviours frame by frame through Engine.Step and checks their
 * effects: the planes fly off and vanish, the shared switch box pulses and closes with its object,
 * and a clicked cube hops only under the right conditions. SwitchBox.Instance persists between
 * tests, so its count is compared with its value at the start.
 */
using miyasuku;
using UnityEngine;
using Xunit;

public class AssessmentTests : SceneTest
{
    static GameObject Plane(string name, float x, float yaw)
    {
        var plane = new GameObject(name);
        plane.transform.position = new Vector3(x, 0, 0);
        plane.transform.eulerAngles = new Vector3(0, yaw, 0);
        plane.AddComponent<Rigidbody>().useGravity = false;
        return plane;
    }

    [Fact]
    public void Planes_turn_their_propellers_fly_forward_and_leave_past_x_60()
    {
        // One unit short of x 60, so a short flight takes it past the removal line.
        var right = Plane("Plane", 59, 90);
        var propeller = right.AddComponent<AddF_plane>().propera = new GameObject("Propeller");
        var left = Plane("PlaneLeft", -59, -90);
        var propeller_left = left.AddComponent<AddF_plane_left>().propera = new GameObject("PropellerLeft");
        Engine.Step(1);
        // The propellers turn 6 degrees in the first frame, and each plane moves along its facing
        // at 0.03.
        Assert.Equal(6, propeller.transform.eulerAngles.y, 0.01f);
        Assert.Equal(6, propeller_left.transform.eulerAngles.y, 0.01f);
        Near(new Vector3(0.03f, 0, 0), right.GetComponent<Rigidbody>().velocity);
        Near(new Vector3(-0.03f, 0, 0), left.GetComponent<Rigidbody>().velocity);
        Assert.NotNull(GameObject.Find("Plane"));
        Assert.NotNull(GameObject.Find("PlaneLeft"));

        // 100 more frames are ample for both to cross ±60 and be destroyed.
        Engine.Step(100);
        Assert.Null(GameObject.Find("Plane"));
        Assert.Null(GameObject.Find("PlaneLeft"));
    }

    [Fact]
    public void Switch_box_opens_pulses_each_frame_and_closes_with_its_object()
    {
        var box = SwitchBox.Instance;
        int before = box.OnCount;
        var owner = new GameObject("SwitchBox");
        owner.AddComponent<SwitchBoxUsage>();
        // Each of the five frames switches the output on once, yet it ends off.
        Engine.Step(5);
        Assert.True(box.IsOpened);
        Assert.Equal(before + 5, box.OnCount);
        Assert.False(box.OutputState);

        UnityEngine.Object.Destroy(owner);
        // The destroy applies in this step, which closes the box.
        Engine.Step(1);
        Assert.False(box.IsOpened);
    }

    [Fact]
    public void Only_a_low_cube_tapped_under_the_pointer_hops()
    {
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.transform.position = new Vector3(0, 0.8f, -10);
        cam.AddComponent<Camera>();
        new GameObject("UnderCube").AddComponent<UnderCube_move>();
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        // Each case gives the tag, the height, whether the button is down and whether the cube
        // should hop; only a tapped Cube at 0.5 hops.
        foreach (var (tag, y, tapped, hops) in new[] { ("Cube", 0.5f, true, true), ("Cube", 0.5f, false, false), ("Cube", 0.9f, true, false), ("Untagged", 0.5f, true, false) })
        {
            var cube = new GameObject("Cube") { tag = tag };
            cube.transform.position = new Vector3(0, y, 0);
            cube.AddComponent<BoxCollider>();
            var body = cube.AddComponent<Rigidbody>();
            Input.mouseButtonDown = tapped;
            // A hop adds 1.5 upward within the step: -0.196 + 1.5 = 1.304.
            Engine.Step(1);
            // Gravity alone gives -0.196 in one step
            Assert.Equal(hops ? 1.304f : -0.196f, body.velocity.y, 0.001f);
            UnityEngine.Object.Destroy(cube);
            // Removing the cube before the next case leaves only one cube under the pointer.
            Engine.Step(1);
        }
    }
}

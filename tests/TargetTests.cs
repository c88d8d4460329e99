/*
 * Tests ball_F targets against the view that VisibleRange_Manager computes from a camera at (0, 0,
 * -10). The constructor resets every static the targets read, since xUnit makes a new instance per
 * test and the statics would otherwise carry over; each test then changes only what it checks and
 * steps the engine.
 */
using UnityEngine;
using Xunit;

public class TargetTests : SceneTest
{
    readonly Create_Target create;

    // The camera at the path ball_F looks for, seeing x ±10.26 and y ±5.77 on the plane z = 0
    public TargetTests()
    {
        var owner = new GameObject("CameraOwner");
        owner.transform.parent = new GameObject("ShooterObj").transform;
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.transform.parent = owner.transform;
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        create = cam.AddComponent<Create_Target>();
        // Three fixed positions, all free at first.
        create.usedPosition_bool = new bool[3];
        cam.AddComponent<VisibleRange_Manager>();
        Create_Target.Size = new Vector3(1, 1, 1);
        Manager.Game_level = "Easy";
        Option_Manager.TargetType = 0;
        Option_Manager.TargetMove_str = "Flow";
        Option_Manager.BalloonAppearanceMode = 0;
    }

    static GameObject Target(string name, Vector3 position, float scale = 1)
    {
        var target = new GameObject(name);
        target.transform.position = position;
        target.transform.localScale = new Vector3(scale, scale, scale);
        target.AddComponent<SphereCollider>().enabled = false;
        target.AddComponent<Rigidbody>().useGravity = false;
        // The collider and gravity are off, and ball_F moves the object passed as ball.
        target.AddComponent<ball_F>().ball = target;
        return target;
    }

    [Fact]
    public void Flow_target_moves_along_its_aim_at_2_4_units_a_second()
    {
        var target = Target("Target", new Vector3(-5, 0, 0));
        Engine.Step(1);
        Vector3 forward = target.transform.forward;
        // After the first frame the velocity is the aim direction times 2.4.
        Near(forward * 2.4f, target.GetComponent<Rigidbody>().velocity);
        // Aimed at x 0 and z 5.46, at a height between 2 and 5
        Assert.Equal(5 / 5.46f, forward.x / forward.z, 0.001f);
        // forward.y / forward.z * 5.46 recovers the aim height where z reaches 5.46.
        Assert.InRange(forward.y / forward.z * 5.46f, 2, 5);
    }

    [Fact]
    public void Fix_target_inflates_in_one_second_is_kinematic_and_plays_its_sound()
    {
        Option_Manager.TargetMove_str = "Fix";
        Option_Manager.BalloonAppearanceMode = 1;
        var sound = new GameObject("AppearanceSE").AddComponent<AudioSource>();
        var target = Target("Target", new Vector3(0, 0, 0), 3);
        Engine.Step(1);
        // A Fix target is kinematic, so physics does not move it.
        Assert.True(target.GetComponent<Rigidbody>().isKinematic);
        Assert.True(sound.isPlaying);
        // 0.06 after one frame is 3 × 0.02; the scale is still under 3 after 49 frames and exactly
        // 3 after 51.
        Assert.Equal(0.06f, target.transform.localScale.x, 0.001f);
        Engine.Step(48);
        Assert.True(target.transform.localScale.x < 3);
        Engine.Step(2);
        Assert.Equal(3, target.transform.localScale.x);
    }

    [Fact]
    public void Easy_target_outside_the_view_and_margin_is_removed_once()
    {
        Manager.destroy_count = 0;
        // Two targets counted, spawning off and no misses, so each effect of one removal shows.
        Manager.target_count = 2;
        Create_Target.Generate = false;
        text_killnum.miss_destroycount = 0;
        // Just beyond the view's x 10.26 but inside the margin, while 12.5 lies outside it.
        var inside = Target("Inside", new Vector3(12, 0, 0));
        Target("Outside", new Vector3(12.5f, 0, 0));
        // A slow frame: three physics steps before the destroy takes effect
        Engine.Step(1, 3);
        Assert.NotNull(GameObject.Find("Inside"));
        Assert.Null(GameObject.Find("Outside"));
        // A target inside the area gets its collider turned on.
        Assert.True(inside.GetComponent<SphereCollider>().enabled);
        Assert.Equal(1, Manager.destroy_count);
        Assert.Equal(1, Manager.target_count);
        Assert.True(Create_Target.Generate);
        // Though three physics steps saw Outside beyond the area, it counted once: destroy_count
        // up 1, target_count down 1, Generate back on and miss_destroycount down 1.
        Assert.Equal(-1, text_killnum.miss_destroycount);
    }

    [Fact]
    public void Hard_target_is_removed_past_z_25_alone()
    {
        // Hard checks only z: 24.9 stays and 25.5 goes, both at x 0, well inside the view.
        Manager.Game_level = "Hard";
        Target("Inside", new Vector3(0, 0, 24.9f));
        Target("Outside", new Vector3(0, 0, 25.5f));
        Engine.Step(1);
        Assert.NotNull(GameObject.Find("Inside"));
        Assert.Null(GameObject.Find("Outside"));
    }

    [Fact]
    public void Appearance_mode_1_removes_by_fixed_bounds_and_keeps_unknown_levels()
    {
        Option_Manager.BalloonAppearanceMode = 1;
        new GameObject("AppearanceSE").AddComponent<AudioSource>();
        Manager.destroy_count = 0;
        // Mode 1 ignores the camera view: x 31 goes, while x 29 stays though it is far outside
        // ±10.26.
        Target("Outside", new Vector3(31, 0, 0));
        Target("Inside", new Vector3(29, 0, 0));
        Engine.Step(1, 3);
        Assert.Null(GameObject.Find("Outside"));
        Assert.NotNull(GameObject.Find("Inside"));
        Assert.Equal(1, Manager.destroy_count);

        // Expert has no removal rule, so a target at x 100 survives five frames.
        Manager.Game_level = "Expert";
        Target("Unknown", new Vector3(100, 0, 0));
        Engine.Step(5);
        Assert.NotNull(GameObject.Find("Unknown"));
    }

    [Fact]
    public void Fix_target_gone_frees_its_position()
    {
        Option_Manager.TargetMove_str = "Fix";
        create.usedPosition_bool[1] = true;
        var target = Target("Target", new Vector3(0, 0, 0));
        target.GetComponent<ball_F>().createNum = 1;
        Engine.Step(1);
        // While the target lives its slot stays used; destroying it frees slot 1 in the next step.
        Assert.True(create.usedPosition_bool[1]);
        UnityEngine.Object.Destroy(target);
        Engine.Step(1);
        Assert.False(create.usedPosition_bool[1]);
    }
}

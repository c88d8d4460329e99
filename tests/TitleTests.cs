/*
 * Checks the title-screen behaviours: the mode toggle showing and storing SwichMode, the
 * decoration spin, the two orbits, the Hard button and the pointer-enter log. Each test builds its
 * own objects and steps the engine, where 50 frames make one second.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TitleTests : SceneTest
{
    [Fact]
    public void Toggle_shows_and_stores_the_mode_both_ways()
    {
        // Both values run, so neither a fixed isOn nor a fixed SwichMode passes.
        foreach (bool mode in new[] { true, false })
        {
            Toggle_script.SwichMode = mode;
            var toggle = new GameObject("Toggle");
            var ui = toggle.AddComponent<Toggle>();
            // The toggle starts opposite the mode, so only Start can make it match.
            ui.isOn = !mode;
            var script = toggle.AddComponent<Toggle_script>();
            script.toggle = toggle;
            Engine.Step(1);
            Assert.Equal(mode, ui.isOn);

            // Flip first, then call the handler, as the UI does.
            ui.isOn = !mode;
            script.ClickedToggle();
            Assert.Equal(!mode, Toggle_script.SwichMode);
        }
    }

    [Fact]
    public void Decoration_spins_at_speed_degrees_a_second()
    {
        var spin = new GameObject("Decoration").AddComponent<X_rot>();
        spin.gameObject = new GameObject("Wheel");
        spin.gameObject2 = new GameObject("Globe");
        Engine.Step(50);
        Assert.Equal(20, spin.gameObject.transform.eulerAngles.z, 0.01f);
        // The globe turns by -20, which eulerAngles reports in the range 0 to 360 as 340.
        Assert.Equal(340, spin.gameObject2.transform.eulerAngles.y, 0.01f);
    }

    [Fact]
    public void Orbits_turn_opposite_ways_and_keep_their_distance()
    {
        var center = new GameObject("Center");
        center.transform.position = new Vector3(1, 2, 0);
        var up = new GameObject("Up");
        up.transform.position = new Vector3(6, 2, 0);
        var orbit_up = up.AddComponent<target_rotate>();
        orbit_up.target = center.transform;
        // 90 degrees a second for 50 frames is a quarter turn on the 5-unit radius.
        orbit_up.speed = 90;
        var down = new GameObject("Down");
        down.transform.position = new Vector3(6, 2, 0);
        var orbit_down = down.AddComponent<target_rotatedown>();
        orbit_down.target = center.transform;
        orbit_down.speed = 90;
        Engine.Step(50);
        // About +Y, +x goes to -z, so (6, 2, 0) ends at (1, 2, -5); the down orbit turns the other
        // way and ends at z 5.
        Near(new Vector3(1, 2, -5), up.transform.position);
        Near(new Vector3(1, 2, 5), down.transform.position);
    }

    [Fact]
    public void Hard_sets_the_level_plays_the_sound_and_loads_the_assessment()
    {
        // Starting from Easy lets the change to Hard show.
        Manager.Game_level = "Easy";
        var button = new GameObject("HardButton");
        var audio = button.AddComponent<AudioSource>();
        var start = button.AddComponent<button_start_assessment>();
        start.SE = new AudioClip();
        start.Button_hard();
        Assert.Equal("Hard", Manager.Game_level);
        Assert.True(audio.isPlaying);
        Assert.Equal("AssessmentScene", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("HardButton"));
    }

    [Fact]
    public void Pointer_entering_the_title_writes_its_log_line()
    {
        var title = new GameObject("Title").AddComponent<title_ray>();
        var output = Console.Out;
        var log = new StringWriter();
        // The console is captured and restored before asserting, so later output reaches it again.
        Console.SetOut(log);
        ((IPointerEnterHandler)title).OnPointerEnter(new PointerEventData());
        Console.SetOut(output);
        Assert.Equal("The cursor entered the selectable UI element.", log.ToString().Trim());
    }
}

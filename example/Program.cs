// The start: does the host's part. It builds the title screen and the AssessmentScene as the scenes hold them,
// with the fields the inspector would set, and runs their frames.
using System;
using System.Linq;
using miyasuku;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Title screen
Toggle title_toggle = ModeToggle();
// title_ray answers the pointer-enter call made further down; TitleTests shows it printing a log
// line.
var title = new GameObject("Title").AddComponent<title_ray>();
var button = new GameObject("HardButton");
button.AddComponent<AudioSource>();
// Button_hard sets Manager.Game_level to Hard, plays SE on this AudioSource and loads
// AssessmentScene; HardButton is gone afterwards, but the button variable still reaches its
// AudioSource.
var start = button.AddComponent<button_start_assessment>();
start.SE = new AudioClip();
// X_rot turns Wheel about Z and Globe the other way about Y, giving 20 and 340 degrees after one
// second.
var spin = new GameObject("Decoration").AddComponent<X_rot>();
spin.gameObject = new GameObject("Wheel");
spin.gameObject2 = new GameObject("Globe");
var center = new GameObject("Center");
var moon = new GameObject("Moon");
moon.transform.position = new Vector3(5, 0, 0);
// Moon and Satellite start 5 units from Center and circle it in opposite senses about the Y axis.
moon.AddComponent<target_rotate>().target = center.transform;
var satellite = new GameObject("Satellite");
satellite.transform.position = new Vector3(5, 0, 0);
satellite.AddComponent<target_rotatedown>().target = center.transform;

// Fifty frames of 0.02 s make the one second reported next.
Engine.Step(50);
Console.WriteLine($"Title: the toggle shows {title_toggle.isOn}");
Console.WriteLine($"After 1 s: wheel Z {spin.gameObject.transform.eulerAngles.z:F1}°, globe Y {spin.gameObject2.transform.eulerAngles.y:F1}°");
Console.WriteLine($"Orbits around {center.transform.position}: up {moon.transform.position}, down {satellite.transform.position}");
// The UI flips the toggle, then calls its handler
title_toggle.isOn = !title_toggle.isOn;
// ClickedToggle stores the toggle's current isOn in the static SwichMode, so the flip must come
// first.
title_toggle.GetComponent<Toggle_script>().ClickedToggle();
Console.WriteLine($"Toggle clicked: isOn {title_toggle.isOn}, SwichMode {Toggle_script.SwichMode}");
// The event system tells the title that the pointer entered it
((IPointerEnterHandler)title).OnPointerEnter(new PointerEventData());
start.Button_hard();
Console.WriteLine($"Hard pressed: level {Manager.Game_level}, sound playing {button.GetComponent<AudioSource>().isPlaying}, scene {SceneManager.GetActiveScene().name}");

// AssessmentScene, with the options screen's choice
Option_Manager.TargetType = 0;
Option_Manager.TargetMove_str = "Flow";
Option_Manager.BalloonAppearanceMode = 1;
var owner = new GameObject("CameraOwner");
// ball_F finds the camera by the path ShooterObj/CameraOwner/Main Camera; its z of -10 puts the
// plane z = 0 ten units ahead for VisibleRange_Manager.
owner.transform.parent = new GameObject("ShooterObj").transform;
var cam = new GameObject("Main Camera") { tag = "MainCamera" };
cam.transform.parent = owner.transform;
cam.transform.position = new Vector3(0, 0.8f, -10);
cam.AddComponent<Camera>();
cam.AddComponent<Create_Target>();
cam.AddComponent<VisibleRange_Manager>();
var appearance = new GameObject("AppearanceSE").AddComponent<AudioSource>();
var box = new GameObject("SwitchBox");
box.AddComponent<SwitchBoxUsage>();
// The assignment yields the new GameObject, so propeller is the propeller, not the plane; this
// plane starts at x -50 facing +x, PlaneLeft at 50 facing -x, and each is removed once past x ±60.
var propeller = Plane("Plane", -50, 90).AddComponent<AddF_plane>().propera = new GameObject("Propeller");
Plane("PlaneLeft", 50, -90).AddComponent<AddF_plane_left>().propera = new GameObject("PropellerLeft");
var cube = new GameObject("Cube") { tag = "Cube" };
cube.transform.position = new Vector3(0, 0.5f, 0);
cube.AddComponent<BoxCollider>();
// UnderCube_move gives a low Cube-tagged body clicked under the pointer 1.5 upward, so this cube
// at y 0.5 hops.
var cube_body = cube.AddComponent<Rigidbody>();
new GameObject("UnderCube").AddComponent<UnderCube_move>();
// The pointer rests on the middle of the screen, over the cube, and clicks it in the first frame
Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
Input.mouseButtonDown = true;
// Made after the click, so its Start shows the flipped SwichMode.
Toggle assessment_toggle = ModeToggle();
string[] balloons = { "Balloon0", "Balloon1", "Balloon2" };
Vector3[] spawns = { new Vector3(-8, 0, 0), new Vector3(8, -2, 0), new Vector3(0, -4, -3) };
for (int i = 0; i < balloons.Length; i++)
{
    var balloon = new GameObject(balloons[i]);
    balloon.transform.position = spawns[i];
    balloon.AddComponent<SphereCollider>().enabled = false;
    balloon.AddComponent<Rigidbody>().useGravity = false;
    // ball_F drives the object it is given, here the balloon itself, which starts with its
    // collider off and no gravity.
    balloon.AddComponent<ball_F>().ball = balloon;
}

// The first frame runs Start: the view is measured, the balloons launch and the cube takes the
// click.
Engine.Step(1);
Console.WriteLine($"AssessmentScene: the toggle shows {assessment_toggle.isOn}, AppearanceSE playing {appearance.isPlaying}");
var first = GameObject.Find("Balloon0");
Console.WriteLine($"Balloon0 launched along {first.transform.forward}: velocity {first.GetComponent<Rigidbody>().velocity}");
Engine.Step(9);
Console.WriteLine($"Cube clicked under the pointer: y 0.50 -> {cube.transform.position.y:F2}, velocity {cube_body.velocity}");
int frames = 10;
// frames begins at the ten steps already run; the propeller turns 6 degrees a frame, printed
// modulo 360.
while (Alive("Plane", "PlaneLeft")) { Engine.Step(1); frames++; }
Console.WriteLine($"Planes gone past x ±60 after {frames} frames, the propeller turned to {propeller.transform.eulerAngles.y:F0}°");
// The 10000-frame cap keeps a balloon that is never removed from holding the loop.
while (Alive(balloons) && frames < 10000) { Engine.Step(1); frames++; }
Console.WriteLine($"Balloons gone after {frames} frames: destroy_count {Manager.destroy_count}, target_count {Manager.target_count}, miss_destroycount {text_killnum.miss_destroycount}, Generate {Create_Target.Generate}");
Console.WriteLine($"Switch box: open {SwitchBox.Instance.IsOpened}, switched on {SwitchBox.Instance.OnCount} times, output now {SwitchBox.Instance.OutputState}");
UnityEngine.Object.Destroy(box);
// Destroy takes effect in this step, and only then does IsOpened read false.
Engine.Step(1);
Console.WriteLine($"Switch box object destroyed: open {SwitchBox.Instance.IsOpened}");

// The Toggle_script's toggle field points back at the same object; the UI Toggle is returned so
// callers read and flip isOn.
static Toggle ModeToggle()
{
    var toggle = new GameObject("Toggle");
    var ui = toggle.AddComponent<Toggle>();
    toggle.AddComponent<Toggle_script>().toggle = toggle;
    return ui;
}

// With gravity off the plane flies level at height 5 and z 20; yaw 90 faces +x and -90 faces -x.
static GameObject Plane(string name, float x, float yaw)
{
    var plane = new GameObject(name);
    plane.transform.position = new Vector3(x, 5, 20);
    plane.transform.eulerAngles = new Vector3(0, yaw, 0);
    plane.AddComponent<Rigidbody>().useGravity = false;
    return plane;
}

static bool Alive(params string[] names) => names.Any(name => GameObject.Find(name) != null);

// The start: it does the engine's part for one level on the stand-in engine in stubs/. It makes the
// objects that the level's scene would hold, plays the level frame by frame and prints what happens.
using System;
using UnityEngine;

// Adding tik runs its Awake at once and sets tik.Instance before any other object of the level
// exists.
var game = new GameObject("tik").AddComponent<tik>();
game.curLevel = "1";
game.bannerTextures = new[] { new Texture { name = "promo picture" } };
game.adURLs = new[] { "https://play.google.com/store/apps/details?id=com.example.promo" };

// Tagged Iam as the player's car; its BoxCollider is later passed to the traffic car as what hit
// it.
var car = new GameObject("car") { tag = "Iam" };
var bumper = car.AddComponent<BoxCollider>();
var control = car.AddComponent<MycarControl>();
// Buttons 100 pixels square along the bottom: gas at x 0–100, brake 100–200, left 200–300, right
// 300–400.
Button<TouchButtonGaz>(0);
Button<TouchButtonTormoz>(100);
Button<TouchButtonLeft>(200);
Button<TouchButtonRight>(300);

var traffic = new GameObject("traffic car");
traffic.transform.position = new Vector3(0, 0, 20);
var route = traffic.AddComponent<waypoints>();
route.myTransform = traffic.transform;
route.rotationSpeed = 5;
route.routePoints = new[] { Point(10, 20), Point(10, 40), Point(0, 40) };

new GameObject("pushk").AddComponent<AudioSource>();
var keeper = new GameObject("score keeper");
var speaker = keeper.AddComponent<AudioSource>();
var score = keeper.AddComponent<complete>();
score.audiose = new AudioClip { name = "victory" };
// A prefab kept out of the scene; a win clones it as levelSuccess(Clone), which the final check
// looks for.
score.levelSuccess = new GameObject("levelSuccess", true).transform;

var banner = new GameObject("banner").AddComponent<GUITexture>();
banner.gameObject.AddComponent<bannerInit>().textureIs2d = true;

// One frame runs every Start, so the banner's picture is set before it is printed.
Engine.Frame();
Console.WriteLine($"the banner shows: {banner.texture.name}");
Input.PressKey(KeyCode.UpArrow);
// Throttle 1 at acceleration 5 for 2 s gives a speed near 10.
Engine.Run(2);
Input.ReleaseKey(KeyCode.UpArrow);
Engine.Frame();
Report("after 2 s on the Up arrow");
// x 250 hits the left button, which the tests expect to keep steering until the Ended touch: -2 ×
// 30 = -60 degrees a second while the car moves.
Input.touches = new[] { new Touch(new Vector2(250, 50), TouchPhase.Began) };
Engine.Run(1);
Input.touches = new[] { new Touch(new Vector2(250, 50), TouchPhase.Ended) };
Engine.Frame();
Report("after 1 s on the left button");
traffic.SendMessage("OnTriggerEnter", bumper);
Engine.Frame();
Console.WriteLine($"the car hits the traffic car, now tagged \"{traffic.tag}\"");
// Seven points half a second apart, then one more second, so a full second has passed since the
// seventh point.
for (int checkpoint = 0; checkpoint < 7; checkpoint++)
{
    score.UpdateScore(1);
    Engine.Run(0.5f);
}
Engine.Run(1);
Console.WriteLine($"sound played: {speaker.lastPlayed.name}; interstitials shown: {AdMediator.shown}; analytics hits: {GoogleAnalytics.instance.hits}");
Console.WriteLine($"level won: {GameObject.Find("levelSuccess(Clone)") != null}; highest unlocked level: {game.getUnlockedLevel()}");

void Report(string when)
{
    var f = car.transform.forward;
    Console.WriteLine($"{when}: the car is at {car.transform.position}, heading {Math.Atan2(f.x, f.z) * 180 / Math.PI:F0} degrees, speed {control.speed:F1}");
}

static void Button<T>(float x) where T : Component
{
    var button = new GameObject(typeof(T).Name);
    button.AddComponent<GUITexture>().pixelInset = new Rect(x, 0, 100, 100);
    button.AddComponent<T>();
}

static Transform Point(float x, float z)
{
    var point = new GameObject("route point");
    point.transform.position = new Vector3(x, 0, z);
    return point.transform;
}

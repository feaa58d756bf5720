// The scripted session: the engine's part for one play of the game, one step a job of ../shared/jobs.md,
// printing what a player would see.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Prints one line tagged with the job number, right-aligned in two columns, e.g. "[ 2] ...".
static void Say(int job, string seen) => System.Console.WriteLine($"[{job,2}] {seen}");
static string Shown(GameObject o) => o.activeSelf ? "shown" : "hidden";
// Presses the button, then runs two frames. In the first, Engine.Frame drops every object not kept
// and Scenes.Run builds the requested scene; in the second, the new scene's scripts get Start.
static string Load(System.Action button) { button(); Scenes.Run(2 * Scenes.Step); return $"loads {Scenes.Current}, time scale {Time.timeScale}"; }

Scenes.Build("MainMenu");
// One frame, so every menu script has had Start before anything is read.
Scenes.Run(Scenes.Step);
var music = Scenes.Find<ChangeMusicVolume>().MyMusic;
Say(14, $"music volume at start {music.volume}");
// The Slider here fires onValueChanged inside the setter, because 0.3 differs from the 1 that
// Scenes.Menu set, so the volume can be read with no frame in between.
Scenes.Find<slide>().GetComponent<Slider>().value = 0.3f;
Say(14, $"slider moved to 0.3: music volume {music.volume}");
var picker = Scenes.Find<GUIManager>();
foreach (var key in new[] { KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.LeftArrow })
{
    // A pressed key counts for the next frame only, because Engine.Frame clears keysDown at its
    // end, so each press gets exactly one frame.
    Engine.PressKey(key);
    Scenes.Run(Scenes.Step);
    Say(13, $"{key}: {picker.bikes.First(b => b.activeSelf).name} shown");
}
var table = Scenes.Find<ObjectRotate>().transform;
var before = table.eulerAngles;
// One second is 64 frames; Scenes.Menu gave the turntable speed 30.
Scenes.Run(1);
Say(12, $"turntable at speed 30, 1 s: {before} -> {table.eulerAngles}");
Engine.SetTouches(TouchPhase.Moved);
Engine.SetAxis("Mouse X", 2);
Scenes.Run(Scenes.Step);
// With no phases the touch list is empty again, but the Mouse X axis stays at 2.
Engine.SetTouches();
Say(12, $"touch moving with Mouse X 2: {table.eulerAngles}");
var firstMusic = MusicGolbal.Instance;
Say(15, $"music player \"{firstMusic.gameObject.name}\" is Instance and kept over loads");
// From here on, Scenes.Car, Finish and the other fields name objects of the Level1 just built.
Say(16, $"LevelsMenu.Level1: {Load(Scenes.Find<LevelsMenu>().Level1)}");

var countDown = Scenes.Find<CountDown>();
var car = Scenes.Car.GetComponent<Rigidbody>();
// Load's second frame has already given CountDown its Start.
Say(2, $"at Start: cars {car.constraints}, sounds playing {countDown.GetReady.isPlaying}/{countDown.GoAudio.isPlaying}");
Say(3, $"race clock {Scenes.Find<Timer>().timeText.text}");
// The waits add up to 3.5 s. Each line shows the countdown text, both sounds, and the constraints
// of the player's car and the four AI cars.
foreach (var wait in new[] { 0.5f, 1, 1, 1 })
{
    Scenes.Run(wait);
    Say(2, $"\"{countDown.countdown.text}\", ready sound {countDown.GetReady.isPlaying}, go sound {countDown.GoAudio.isPlaying}, cars {string.Join(" ", new[] { countDown.myCar, countDown.car1, countDown.car2, countDown.car3, countDown.car4 }.Select(c => c.GetComponent<Rigidbody>().constraints))}");
}
Scenes.Run(1);
Say(3, $"race clock after 4.5 s: {Scenes.Find<Timer>().timeText.text}");

var drive = Scenes.Find<Car_movement>();
Engine.SetAxis("Vertical", 1);
Engine.SetAxis("Horizontal", 0.5f);
// Rigidbody has no physics here, so the velocity stays as set.
car.velocity = new Vector3(10, 0, 0);
Scenes.Run(Scenes.Step);
Say(1, $"Vertical 1, Horizontal 0.5 at 10 m/s: torque {drive.W_FL.motorTorque} on each wheel, steer {drive.W_FL.steerAngle}/{drive.W_FR.steerAngle} front, {drive.W_BL.steerAngle} back");
// Axes keep their values until changed, so both are put back to 0 before later frames.
Engine.SetAxis("Vertical", 0);
Engine.SetAxis("Horizontal", 0);

Scenes.Car.transform.eulerAngles = new Vector3(10, 30, 5);
Scenes.Run(Scenes.Step);
Say(10, $"car turned (10, 30, 5): camera {Scenes.Find<Stable>().transform.eulerAngles}");
var coin = Scenes.Find<rotatecoin>().transform;
before = coin.eulerAngles;
Scenes.Run(2);
Say(11, $"coin over 2 s: {before} -> {coin.eulerAngles}");

// Contacts reach both sides at once, without a frame.
Scenes.Car.transform.position = new Vector3(0, -50, 0);
Engine.TriggerEnter(Scenes.Car, Scenes.FallZone);
Say(8, $"fell into the Die zone: back at {Scenes.Car.transform.position}, rotation {Scenes.Car.transform.eulerAngles}, velocity {car.velocity}");

var escape = Scenes.Find<resumescript>();
// Each press gets its own frame, so the escape menu is opened and then closed.
void EscapeTwice()
{
    for (int i = 0; i < 2; i++)
    {
        Engine.PressKey(KeyCode.Escape);
        Scenes.Run(Scenes.Step);
        Say(19, $"Escape: escape menu {Shown(escape.EscapeMenu)}, time scale {Time.timeScale}");
    }
}
EscapeTwice();
// Gives Level1's 03:30 race clock (210 s) more than enough time to run out.
Scenes.Run(210);
Say(3, $"race clock at zero: {Scenes.Find<Timer>().timeText.text}, lose panel {Shown(Scenes.Find<Timer>().lose)}, time scale {Time.timeScale}");
EscapeTwice();
Say(19, $"restart2: {Load(escape.restart2)}");

var tenSeconds = Scenes.Find<CountDownTimer>();
Say(4, $"clock {tenSeconds.textDisplay.GetComponent<Text>().text}");
Scenes.Run(1);
Say(4, $"after 1 s: {tenSeconds.textDisplay.GetComponent<Text>().text}");
var ai = Scenes.AiCars[0];
var route = ai.GetComponent<enemi>();
Say(9, $"AI car 1's marker at {route.marker.transform.position} (mark01)");
// Engine.Contact skips a pair when either collider is disabled. Whether the second touch counts
// therefore depends on the AI car's collider after the first touch.
Engine.TriggerEnter(ai, route.marker);
Engine.TriggerEnter(ai, route.marker);
Scenes.Run(Scenes.Step);
Say(9, $"touched it twice within a second: marktracker {route.marktracker}, marker at {route.marker.transform.position} (mark02)");

var pause = Scenes.Find<ResumeMenu>();
Engine.PressKey(KeyCode.Escape);
Scenes.Run(Scenes.Step);
Say(18, $"Escape: pause menu {Shown(pause.PMenu)}, time scale {Time.timeScale}");
pause.Resume();
Say(18, $"Resume: pause menu {Shown(pause.PMenu)}, time scale {Time.timeScale}");
Scenes.Run(10);
Say(4, $"ten seconds up: {tenSeconds.textDisplay.GetComponent<Text>().text}, lose panel {Shown(tenSeconds.lose)}, time scale {Time.timeScale}");
Say(18, $"MainMenu: {Load(pause.MainMenu)}");
// Scenes.Menu has pointed Scenes.Music at the new copy, and the engine's == treats a destroyed
// object as null.
Say(15, $"menu loaded again: Instance still {MusicGolbal.Instance == firstMusic}, its copy destroyed {Scenes.Music == null}");

Say(16, $"main_menu.level3: {Load(Scenes.Find<main_menu>().level3)}");
var twoMinutes = Scenes.Find<timerr>();
Say(5, twoMinutes.textDisplay.GetComponent<Text>().text);
Scenes.Run(1);
Say(5, $"after 1 s: {twoMinutes.textDisplay.GetComponent<Text>().text}");
Scenes.Run(121);
Say(5, $"at 0: \"{twoMinutes.lText.text}\", lose panel {Shown(twoMinutes.lose)}, time scale {Time.timeScale}");

Say(19, $"restart1: {Load(Scenes.Find<resumescript>().restart1)}");
var text = Scenes.Find<Place>().wtext;
Engine.TriggerEnter(Scenes.AiCars[1], Scenes.Finish);
// The AI car enters before the player, as in job 6's test, which expects "2nd Place".
Engine.TriggerEnter(Scenes.Car, Scenes.Finish);
Say(6, $"one AI car then the player crossed the finish: \"{text.text}\"");
Engine.TriggerExit(Scenes.AiCars[1], Scenes.Finish);
Engine.TriggerExit(Scenes.Car, Scenes.Finish);
var state = Scenes.Find<loseState>();
Say(7, $"one AI car then the player left it: \"{text.text}\", win panel {Shown(state.win)}, time scale {Time.timeScale}");
Say(19, $"restart3: {Load(Scenes.Find<resumescript>().restart3)}");
// Each side gets OnCollisionEnter with a Collision that names the other object.
Engine.Collide(Scenes.Car, Scenes.Goal);
Say(8, $"reached the Win object: win panel {Shown(Scenes.Find<player>().win)}, time scale {Time.timeScale}");
Scenes.Find<resumescript>().EndGame();
// Scenes.Run stops as soon as QuitAsked is set, so this second runs no frame.
Scenes.Run(1);
Say(17, $"EndGame: quit asked {Engine.QuitAsked}, the game stops");

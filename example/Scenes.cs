/*
 * Builds each scene's objects in code, adds the game's scripts and joins them through their public
 * fields, then runs the engine frame by frame. Build picks the menu or a race layout by name. Run
 * steps Engine.Frame in 1/64 s frames, and when a frame ends with a requested load it builds that
 * scene at once, so the remaining time runs there. The static fields point at the objects of the
 * scene built last and are replaced by the next build.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds what each scene holds from the game's classes, wired through their public
/// fields, and runs frames, building the scene that the game loads. The tests build the same scenes.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Build index order: a load by index takes its scene name from this list through
    /// Engine.BuildScenes.
    /// </summary>
    public static readonly string[] BuildOrder = { "MainMenu", "Level1", "Level2", "Level3" };
    /// <summary>One frame, at 64 frames a second.</summary>
    public const float Step = 1 / 64f;

    /// <summary>The scene built last, and what the host touches in it.</summary>
    public static string Current;
    /// <summary>
    /// Set by each build: Music by the menu, the others by a race.
    /// </summary>
    public static GameObject Music, Car, Finish, FallZone, Goal;
    public static GameObject[] AiCars;

    public static void Build(string scene)
    {
        Engine.BuildScenes = BuildOrder;
        Current = scene;
        if (scene == "MainMenu") Menu();
        else Race(scene);
    }

    /// <summary>Runs frames for the given seconds, unless the game has asked to quit.</summary>
    public static void Run(float seconds)
    {
        // 1/64 is exact in binary, so t adds up without rounding: Run(1) gives 64 frames,
        // Run(Step) gives one and Run(0) gives none.
        for (float t = 0; t < seconds && !Engine.QuitAsked; t += Step)
        {
            Engine.Frame(Step);
            // A load takes effect at the end of Engine.Frame, which has already removed every
            // object not kept. Clearing SceneLoaded keeps the same scene from being built again on
            // the next frame.
            if (Engine.SceneLoaded == null) continue;
            Build(Engine.SceneLoaded);
            Engine.SceneLoaded = null;
        }
    }

    /// <summary>
    /// Searches objects in creation order; gives null when no active object holds a T.
    /// </summary>
    public static T Find<T>() where T : Component => Object.FindObjectOfType<T>();

    static GameObject Obj(string name, string tag = "Untagged", bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        // The active state is set before any component is added, because AddComponent wakes
        // scripts only on an active object.
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Each component added this way gets an object of its own.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => Obj(name).AddComponent<T>();

    static void Menu()
    {
        var buttons = Obj("Buttons");
        buttons.AddComponent<main_menu>();
        buttons.AddComponent<LevelsMenu>();
        buttons.AddComponent<MainMenu>();
        Music = Obj("Music");
        // AddComponent runs Awake at once, so fields assigned after it, such as music and MyMusic
        // here, are still unset during Awake and only set from Start on.
        var volume = Music.AddComponent<ChangeMusicVolume>();
        volume.music = Music;
        volume.MyMusic = Music.AddComponent<AudioSource>();
        volume.MyMusic.Play();
        Music.AddComponent<MusicGolbal>();
        var slider = Obj("VolumeSlider");
        // Set before slide is added, so this change reaches no listener of slide.
        slider.AddComponent<Slider>().value = 1;
        slider.AddComponent<slide>();
        Add<GUIManager>("VehiclePicker").bikes = new[] { Obj("Vehicle 1"), Obj("Vehicle 2"), Obj("Vehicle 3") };
        Add<ObjectRotate>("Turntable").speed = 30;
    }

    static void Race(string level)
    {
        // Both panels start hidden; player and loseState share the same win panel.
        GameObject win = Obj("WinPanel", active: false), lose = Obj("LosePanel", active: false);
        var result = Add<Text>("ResultText");
        Car = Obj("Car", "me");
        Car.AddComponent<Rigidbody>();
        Car.AddComponent<BoxCollider>();
        var drive = Car.AddComponent<Car_movement>();
        drive.W_FL = (drive.Wheel_FL = Obj("Wheel_FL")).AddComponent<WheelCollider>();
        drive.W_FR = (drive.Wheel_FR = Obj("Wheel_FR")).AddComponent<WheelCollider>();
        drive.W_BL = (drive.Wheel_BL = Obj("Wheel_BL")).AddComponent<WheelCollider>();
        drive.W_BR = (drive.Wheel_BR = Obj("Wheel_BR")).AddComponent<WheelCollider>();
        Car.AddComponent<player>().win = win;
        Add<Stable>("Camera").theCar = Car;

        AiCars = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            var ai = AiCars[i] = Obj("AI car " + (i + 1), "enemy");
            ai.AddComponent<BoxCollider>();
            var route = ai.AddComponent<enemi>();
            route.car = ai.AddComponent<Rigidbody>();
            route.marker = Obj("Marker " + (i + 1), "Enemi");
            route.marker.AddComponent<BoxCollider>();
            // Each AI car gets seventeen marks, filled into the fields mark01 to mark17 by name.
            // For example, AI car 1 has mark01 at (10, 0, 0) and mark02 at (20, 0, 0), and each
            // later car's line lies 5 further along z.
            for (int m = 1; m <= 17; m++)
            {
                var mark = Obj($"Mark {i + 1}.{m}");
                mark.transform.position = new Vector3(m * 10, 0, i * 5);
                // GetField gives null for a field name that does not exist, and SetValue then
                // throws.
                typeof(enemi).GetField($"mark{m:00}").SetValue(route, mark);
            }
        }

        var countDown = Add<CountDown>("CountDown");
        countDown.countdown = Add<Text>("CountDownText");
        countDown.GetReady = Add<AudioSource>("GetReadySound");
        countDown.GoAudio = Add<AudioSource>("GoSound");
        countDown.myCar = Car;
        countDown.car1 = AiCars[0];
        countDown.car2 = AiCars[1];
        countDown.car3 = AiCars[2];
        countDown.car4 = AiCars[3];

        for (int i = 1; i <= 3; i++) Add<rotatecoin>("Coin " + i);
        Finish = Obj("FinishLine");
        Finish.AddComponent<BoxCollider>();
        // Place and loseState on the finish line share one result Text.
        Finish.AddComponent<Place>().wtext = result;
        var state = Finish.AddComponent<loseState>();
        state.wtext = result;
        state.win = win;
        state.lose = lose;
        (FallZone = Obj("FallZone", "Die")).AddComponent<BoxCollider>();
        (Goal = Obj("Goal", "Win")).AddComponent<BoxCollider>();
        Add<manager>("Manager");

        var clock = Add<Text>("ClockText");
        var pause = Obj("PauseMenu");
        // Each level gets its own clock script on an object named Clock. A level name not listed
        // here gets neither a clock nor a pause script.
        switch (level)
        {
            case "Level1":
                var timer = Add<Timer>("Clock");
                timer.timeText = clock;
                timer.lose = lose;
                Add<resumescript>("Pause").EscapeMenu = pause;
                break;
            case "Level2":
                var tenSeconds = Add<CountDownTimer>("Clock");
                tenSeconds.textDisplay = clock.gameObject;
                tenSeconds.lose = lose;
                // Only Level2 builds its pause menu hidden; Level1 and Level3 leave it shown.
                pause.SetActive(false);
                Add<ResumeMenu>("Pause").PMenu = pause;
                break;
            case "Level3":
                var twoMinutes = Add<timerr>("Clock");
                twoMinutes.textDisplay = clock.gameObject;
                twoMinutes.lText = result;
                twoMinutes.lose = lose;
                Add<resumescript>("Pause").EscapeMenu = pause;
                break;
        }
    }
}

/*
 * Checks the game's behaviour job by job against the scenes that Scenes builds. The tests drive
 * the engine directly: they set axes, keys and touches, send contacts, and run whole frames with
 * Scenes.Run. Most tests begin with Start(scene). Job02 and Job14 reset the engine and build the
 * scene themselves, so they can change state before the first frame. Engine state is static, so
 * Time.timeScale, QuitAsked and the input tables carry over between frames until something sets
 * them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>One test a job of ../shared/jobs.md, through the scenes that the example builds.</summary>
public class JobTests
{
    [Fact]
    public void Job01_DriveTheCar()
    {
        Start("Level1");
        var drive = Scenes.Find<Car_movement>();
        Engine.SetAxis("Vertical", -0.5f);
        Engine.SetAxis("Horizontal", 0.5f);
        Scenes.Car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
        Scenes.Run(Scenes.Step);
        Assert.All(new[] { drive.W_FL, drive.W_FR, drive.W_BL, drive.W_BR }, w => Assert.Equal(-25000, w.motorTorque));
        // The 3 is the number of decimal places compared; the back wheels are only checked to sum
        // to zero.
        Assert.Equal(42.5f, drive.W_FL.steerAngle, 3);
        Assert.Equal(42.5f, drive.W_FR.steerAngle, 3);
        Assert.Equal(0, drive.W_BL.steerAngle + drive.W_BR.steerAngle);
    }

    [Fact]
    public void Job02_RaceStartCountdown()
    {
        Engine.Reset();
        Scenes.Build("Level1");
        var countDown = Scenes.Find<CountDown>();
        // Playing both sounds first lets the next checks show that the first frame stops them.
        countDown.GetReady.Play();
        countDown.GoAudio.Play();
        Scenes.Run(Scenes.Step);
        var cars = new[] { countDown.myCar, countDown.car1, countDown.car2, countDown.car3, countDown.car4 }.Select(c => c.GetComponent<Rigidbody>());
        Assert.All(cars, car => Assert.Equal(RigidbodyConstraints.FreezePosition, car.constraints));
        Assert.False(countDown.GetReady.isPlaying || countDown.GoAudio.isPlaying);
        // Together with the first frame this makes 32 frames, 0.5 s. The text is still empty, and
        // frame 33 is the first expected to show "3".
        Scenes.Run(0.5f - Scenes.Step);
        Assert.Equal("", countDown.countdown.text);
        // After that, one number a second: "2" at frame 97 and "1" at frame 161, then "Go" with
        // the cars freed at frame 225.
        foreach (var (wait, shown) in new[] { (Scenes.Step, "3"), (1, "2"), (1, "1") })
        {
            Scenes.Run(wait);
            Assert.Equal(shown, countDown.countdown.text);
            Assert.True(countDown.GetReady.isPlaying);
        }
        Assert.All(cars, car => Assert.Equal(RigidbodyConstraints.FreezePosition, car.constraints));
        Scenes.Run(1);
        Assert.Equal("Go", countDown.countdown.text);
        Assert.True(countDown.GoAudio.isPlaying);
        Assert.All(cars, car => Assert.Equal(RigidbodyConstraints.None, car.constraints));
    }

    [Fact]
    public void Job03_RaceClockOfThreeMinutesThirty_RunsOutOnce()
    {
        Start("Level1");
        var timer = Scenes.Find<Timer>();
        // 03:30 is 210 seconds.
        Assert.Equal("03:30", timer.timeText.text);
        Scenes.Run(4.5f);
        Assert.Equal("03:26", timer.timeText.text);
        // 210 s more passes zero, and the log must hold the message exactly once, not once a
        // frame.
        var log = Log(() => Scenes.Run(210));
        Assert.Equal(new[] { "Time has run out!" }, log.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        Assert.True(timer.lose.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Job04_TenSecondCountdown()
    {
        Start("Level2");
        var clock = Scenes.Find<CountDownTimer>();
        var text = clock.textDisplay.GetComponent<Text>();
        Assert.Equal("00:10", text.text);
        Scenes.Run(1);
        Assert.Equal("00:09", text.text);
        Assert.False(clock.lose.activeSelf);
        // Ten more seconds, 11 in all, pass the ten on the clock.
        Scenes.Run(10);
        Assert.Equal("00:00", text.text);
        Assert.True(clock.lose.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Job05_TwoMinuteCountdown()
    {
        Start("Level3");
        var clock = Scenes.Find<timerr>();
        var text = clock.textDisplay.GetComponent<Text>();
        Assert.Equal("120 seconds left", text.text);
        Scenes.Run(1);
        Assert.Equal("119 seconds left", text.text);
        // 121 s more, 122 in all, pass the 120 on the clock.
        Scenes.Run(121);
        Assert.Equal("you lost", clock.lText.text);
        Assert.True(clock.lose.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Job06_FinishingPlaceLabel()
    {
        Start("Level1");
        var text = Scenes.Find<Place>().wtext;
        // Contacts run with no frame. The AI car crossing first leaves the text empty, and the
        // player's entry then gives "2nd Place".
        Engine.TriggerEnter(Scenes.AiCars[0], Scenes.Finish);
        Assert.Equal("", text.text);
        Engine.TriggerEnter(Scenes.Car, Scenes.Finish);
        Assert.Equal("2nd Place", text.text);
    }

    [Fact]
    public void Job07_RaceResult()
    {
        Start("Level1");
        var state = Scenes.Find<loseState>();
        // Here the exits decide the result: one AI car leaving before the player is expected to
        // give "second place", the win panel and stopped time.
        Engine.TriggerExit(Scenes.AiCars[0], Scenes.Finish);
        Engine.TriggerExit(Scenes.Car, Scenes.Finish);
        Assert.Equal("second place", state.wtext.text);
        Assert.True(state.win.activeSelf);
        Assert.False(state.lose.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Job08_FallBackAndFinish()
    {
        Start("Level1");
        var car = Scenes.Car;
        var body = car.GetComponent<Rigidbody>();
        car.transform.position = new Vector3(1, -90, 2);
        car.transform.eulerAngles = new Vector3(20, 90, 0);
        body.velocity = body.angularVelocity = new Vector3(5, -20, 1);
        Engine.TriggerEnter(car, Scenes.FallZone);
        // Vector3 has no equality of its own here, so Assert.Equal compares the three floats
        // exactly. Angles go through ToString instead, whose rounding to two decimals hides small
        // float differences from the Euler conversion.
        Assert.Equal(new Vector3(-48.21f, -4.59f, 44.7f), car.transform.position);
        Assert.Equal("(0, 0, 0)", car.transform.eulerAngles.ToString());
        Assert.Equal(new Vector3(0, 0, 0), body.velocity);
        Assert.Equal(new Vector3(0, 0, 0), body.angularVelocity);
        Engine.Collide(car, Scenes.Goal);
        Assert.True(Scenes.Find<player>().win.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Job09_AiCarFollowsItsWaypoints()
    {
        Start("Level1");
        var ai = Scenes.AiCars[0];
        var route = ai.GetComponent<enemi>();
        // Scenes places AI car 1's marks at (10, 0, 0), (20, 0, 0) and so on along x.
        Assert.Equal(route.mark01.transform.position, route.marker.transform.position);
        Engine.TriggerEnter(ai, route.marker);
        Scenes.Run(Scenes.Step);
        Assert.Equal(1, route.marktracker);
        Assert.Equal(route.mark02.transform.position, route.marker.transform.position);
        // The AI car's collider is expected to be off just after the touch and back on within a
        // second; while it is off, Engine.Contact skips the car.
        Assert.False(ai.GetComponent<BoxCollider>().enabled);
        Scenes.Run(1);
        Assert.True(ai.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void Job10_CameraKeepsOnlyTheCarsYaw()
    {
        Start("Level1");
        Scenes.Car.transform.eulerAngles = new Vector3(10, 30, 5);
        Scenes.Run(Scenes.Step);
        // Pitch 10 and roll 5 are expected to be dropped and yaw 30 kept.
        Assert.Equal("(0, 30, 0)", Scenes.Find<Stable>().transform.eulerAngles.ToString());
    }

    [Fact]
    public void Job11_SpinningCoin()
    {
        Start("Level1");
        var coin = Scenes.Find<rotatecoin>().transform;
        coin.eulerAngles = new Vector3(0, 0, 0);
        Scenes.Run(2);
        // 90 degrees in 2 s (128 frames) is 45 degrees a second about y.
        Assert.Equal("(0, 90, 0)", coin.eulerAngles.ToString());
    }

    [Fact]
    public void Job12_ShowroomTurntable()
    {
        Start("MainMenu");
        var table = Scenes.Find<ObjectRotate>().transform;
        table.eulerAngles = new Vector3(0, 0, 0);
        Scenes.Run(1);
        // Speed 30 from Scenes.Menu gives 30 degrees over one second of 64 frames.
        Assert.Equal("(0, 30, 0)", table.eulerAngles.ToString());
        Engine.SetTouches(TouchPhase.Moved);
        Engine.SetAxis("Mouse X", 2);
        Scenes.Run(Scenes.Step);
        // One frame of a moving touch with Mouse X 2 takes the yaw from 30 to 356.5, a change of
        // -33.5 degrees shown in the range 0 to 360.
        Assert.Equal("(0, 356.5, 0)", table.eulerAngles.ToString());
    }

    [Fact]
    public void Job13_VehiclePicker()
    {
        Start("MainMenu");
        var bikes = Scenes.Find<GUIManager>().bikes;
        // One digit per vehicle, 1 meaning shown.
        string Shown() => string.Concat(bikes.Select(b => b.activeSelf ? 1 : 0));
        Assert.Equal("100", Shown());
        Press(KeyCode.RightArrow);
        Assert.Equal("010", Shown());
        Press(KeyCode.LeftArrow);
        Assert.Equal("100", Shown());
    }

    [Fact]
    public void Job14_MusicVolume()
    {
        Engine.Reset();
        Scenes.Build("MainMenu");
        var music = Scenes.Find<ChangeMusicVolume>().MyMusic;
        music.volume = 0.5f;
        // The volume set to 0.5 before the first frame is expected back at 1 after it, the slider
        // value set in Scenes.Menu.
        Scenes.Run(Scenes.Step);
        Assert.Equal(1, music.volume);
        Scenes.Find<slide>().GetComponent<Slider>().value = 0.3f;
        // No frame in between, because the Slider calls its listeners inside its setter.
        Assert.Equal(0.3f, music.volume);
    }

    [Fact]
    public void Job15_OneMusicPlayerOverSceneChanges()
    {
        Start("MainMenu");
        var first = MusicGolbal.Instance;
        Assert.Same(Scenes.Music, first.gameObject);
        Scenes.Find<LevelsMenu>().Level2();
        // Two frames: the load is applied at the end of the first, and the new scene's scripts get
        // Start in the second.
        Scenes.Run(2 * Scenes.Step);
        Scenes.Find<ResumeMenu>().MainMenu();
        Scenes.Run(2 * Scenes.Step);
        Assert.Equal("MainMenu", Scenes.Current);
        Assert.Same(first, MusicGolbal.Instance);
        Assert.True(first != null && first.gameObject.activeSelf);
        // Scenes.Music now names the copy built with the second menu, and == is true because that
        // copy was destroyed.
        Assert.True(Scenes.Music == null);
    }

    [Fact]
    public void Job16_StartALevelFromTheMenus()
    {
        var buttons = new (Action press, string scene, bool resetsTime)[]
        {
            (() => Scenes.Find<main_menu>().PlayGame(), "Level1", false),
            (() => Scenes.Find<main_menu>().level1(), "Level1", false),
            (() => Scenes.Find<main_menu>().level2(), "Level2", false),
            (() => Scenes.Find<main_menu>().level3(), "Level3", false),
            (() => Scenes.Find<LevelsMenu>().Level1(), "Level1", true),
            (() => Scenes.Find<LevelsMenu>().Level2(), "Level2", true),
            (() => Scenes.Find<LevelsMenu>().Level3(), "Level3", true),
        };
        foreach (var (press, scene, resetsTime) in buttons)
        {
            Start("MainMenu");
            // Time is stopped before each press, and only the LevelsMenu buttons are expected to
            // set it back to 1. The load still happens at time scale 0, because Engine.Frame runs
            // Update and applies loads at any scale.
            Time.timeScale = 0;
            press();
            Scenes.Run(Scenes.Step);
            Assert.Equal(scene, Scenes.Current);
            if (resetsTime) Assert.Equal(1, Time.timeScale);
        }
    }

    [Fact]
    public void Job17_QuitTheGame()
    {
        Start("MainMenu");
        Assert.Equal("QUIT!", Log(Scenes.Find<main_menu>().QuitGame).Trim());
        Assert.True(Engine.QuitAsked);
        foreach (var (scene, quit) in new (string, Action)[]
        {
            ("MainMenu", () => Scenes.Find<MainMenu>().endGame()),
            ("Level2", () => Scenes.Find<ResumeMenu>().EndGame()),
            ("Level1", () => Scenes.Find<resumescript>().EndGame()),
        })
        {
            Start(scene);
            quit();
            Assert.True(Engine.QuitAsked);
        }
        // QuitAsked is still set from the last quit, so Scenes.Run runs no frame and the countdown
        // text stays empty.
        Scenes.Run(1);
        Assert.Equal("", Scenes.Find<CountDown>().countdown.text);
    }

    [Fact]
    public void Job18_PauseMenu()
    {
        Start("Level2");
        var menu = Scenes.Find<ResumeMenu>();
        Press(KeyCode.Escape);
        Assert.True(menu.PMenu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Press(KeyCode.Escape);
        Assert.False(menu.PMenu.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Press(KeyCode.Escape);
        menu.Resume();
        Assert.False(menu.PMenu.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // Eleven seconds pass Level2's ten-second clock, which stops time as job 4 expects; two
        // Escapes after that still leave the time scale at 0.
        Scenes.Run(11);
        Press(KeyCode.Escape);
        Press(KeyCode.Escape);
        Assert.Equal(0, Time.timeScale);
        Press(KeyCode.Escape);
        Assert.True(menu.PMenu.activeSelf);
        // MainMenu is expected to set the time scale back to 1 at once; the scene changes one
        // frame later.
        menu.MainMenu();
        Assert.Equal(1, Time.timeScale);
        Scenes.Run(Scenes.Step);
        Assert.Equal("MainMenu", Scenes.Current);
    }

    [Fact]
    public void Job19_EscapeMenuWithRestarts()
    {
        Start("Level1");
        var menu = Scenes.Find<resumescript>();
        // Scenes leaves PauseMenu active for Level1, so this expects the scene's scripts to have
        // hidden it.
        Assert.False(menu.EscapeMenu.activeSelf);
        Press(KeyCode.Escape);
        Assert.True(menu.EscapeMenu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Press(KeyCode.Escape);
        Assert.False(menu.EscapeMenu.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // Reaching the goal stops time, and two Escapes after that leave the time scale at 0.
        Engine.Collide(Scenes.Car, Scenes.Goal);
        Press(KeyCode.Escape);
        Press(KeyCode.Escape);
        Assert.Equal(0, Time.timeScale);
        foreach (var (press, scene) in new (Action, string)[]
        {
            (() => Scenes.Find<resumescript>().MainMenu(), "MainMenu"),
            (() => Scenes.Find<resumescript>().restart1(), "Level1"),
            (() => Scenes.Find<resumescript>().restart2(), "Level2"),
            (() => Scenes.Find<resumescript>().restart3(), "Level3"),
        })
        {
            Start("Level1");
            // Each restart begins from stopped time and is expected to reset the time scale to 1.
            Time.timeScale = 0;
            press();
            Scenes.Run(Scenes.Step);
            Assert.Equal(scene, Scenes.Current);
            Assert.Equal(1, Time.timeScale);
        }
    }
}

/*
 * Tests each game rule on its own: finishing places, race results from how many AI cars cross the
 * line first, AI route markers, menu bike wrap-around, turntable dragging, clock format, a missing
 * music object, pausing and ignored tags. Each test builds a fresh scene, drives it with triggers,
 * collisions, keys, touches and timed frames, then checks component text, object activity and
 * Time.timeScale. Looping tests rebuild the scene on every pass, so no count carries over.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The rules, branches and error paths that the jobs rest on, related cases grouped.</summary>
public class RuleTests
{
    [Fact]
    public void Place_FivePlacesInArrivalOrder_SixthShowsNothing()
    {
        // The index is the number of finish entries before the player's; the empty last entry is
        // the sixth arrival.
        var places = new[] { "1st Place", "2nd Place", "3rd Place", "4th Place", "5th Place", "" };
        for (int before = 0; before < places.Length; before++)
        {
            Start("Level1");
            // With four AI cars, i % 4 sends the first AI car through a second time for the fifth
            // entry.
            for (int i = 0; i < before; i++) Engine.TriggerEnter(Scenes.AiCars[i % 4], Scenes.Finish);
            Engine.TriggerEnter(Scenes.Car, Scenes.Finish);
            Assert.Equal(places[before], Scenes.Find<Place>().wtext.text);
        }
    }

    [Fact]
    public void LoseState_ResultByAiCarsOut_FourthAiCarOutEndsTheRace()
    {
        var results = new[] { "first place", "second place", "third place", "fourth place" };
        for (int before = 0; before < results.Length; before++)
        {
            Start("Level1");
            var state = Scenes.Find<loseState>();
            for (int i = 0; i < before; i++) Engine.TriggerExit(Scenes.AiCars[i], Scenes.Finish);
            Assert.Equal(1, Time.timeScale);
            Engine.TriggerExit(Scenes.Car, Scenes.Finish);
            Assert.Equal(results[before], state.wtext.text);
            // Win shows for first and second place, lose from third on; time stops either way.
            Assert.Equal(before < 2, state.win.activeSelf);
            Assert.Equal(before >= 2, state.lose.activeSelf);
            Assert.Equal(0, Time.timeScale);
        }
        // Once all four AI cars exit first, the race ends before the player crosses, and the
        // player's later exit changes nothing.
        Start("Level1");
        var last = Scenes.Find<loseState>();
        foreach (var ai in Scenes.AiCars) Engine.TriggerExit(ai, Scenes.Finish);
        Assert.Equal("fifth place", last.wtext.text);
        Assert.True(last.lose.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Engine.TriggerExit(Scenes.Car, Scenes.Finish);
        Assert.Equal("fifth place", last.wtext.text);
        Assert.False(last.win.activeSelf);
    }

    [Fact]
    public void Enemi_OneAdvanceASecond_EndsAtTheSeventeenthMark()
    {
        Start("Level1");
        var ai = Scenes.AiCars[0];
        var route = ai.GetComponent<enemi>();
        // A second touch of the same marker with no time run counts only once.
        Engine.TriggerEnter(ai, route.marker);
        Engine.TriggerEnter(ai, route.marker);
        Assert.Equal(1, route.marktracker);
        // Touches 2 to 17, each a second apart, raise the tracker to 17; only the last deactivates
        // the car and mark17.
        for (int touch = 2; touch <= 17; touch++)
        {
            Scenes.Run(1);
            Assert.True(ai.activeSelf);
            Engine.TriggerEnter(ai, route.marker);
        }
        Assert.Equal(17, route.marktracker);
        Assert.False(ai.activeSelf);
        Assert.False(route.mark17.activeSelf);
    }

    [Fact]
    public void GUIManager_WrapsAtBothEnds()
    {
        Start("MainMenu");
        var bikes = Scenes.Find<GUIManager>().bikes;
        // Left from the first bike wraps to the last, and right from the last wraps back to the
        // first.
        Press(KeyCode.LeftArrow);
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(bikes, b => b.activeSelf));
        Press(KeyCode.RightArrow);
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(bikes, b => b.activeSelf));
    }

    [Fact]
    public void ObjectRotate_OneWrapThenClamp_StillTouchDoesNothing()
    {
        Start("MainMenu");
        var table = Scenes.Find<ObjectRotate>().transform;
        Engine.SetTouches(TouchPhase.Moved);
        // Sets Mouse X for one step and returns the table's Y angle.
        float Drag(float mouseX)
        {
            Engine.SetAxis("Mouse X", mouseX);
            Scenes.Run(Scenes.Step);
            return table.eulerAngles.y;
        }
        Drag(-250);                            // 437.5 wraps to 77.5; the clamp alone would hold 360
        // Each step turns the table by -1.75 degrees per unit of Mouse X: 77.5 - 1.75 = 75.75.
        Assert.Equal(75.75f, Drag(1), 2);
        Drag(-400);                            // 775.75 wraps to 415.75, clamped to 360
        Assert.Equal(358.25f, Drag(1), 2);
        Assert.Equal(290.75f, Drag(450), 2);   // -429.25 wraps to -69.25
        // A stationary touch leaves the angle where the last move put it.
        Engine.SetTouches(TouchPhase.Stationary);
        Scenes.Run(1);
        Assert.Equal(290.75f, table.eulerAngles.y, 2);
    }

    [Fact]
    public void CountDownTimer_NoLeadingZeroFromTen()
    {
        Engine.Reset();
        Scenes.Build("Level2");
        var clock = Scenes.Find<CountDownTimer>();
        // Eleven seconds less one drops to 10, shown without an extra zero.
        clock.secondsLeft = 11;
        Scenes.Run(1 + Scenes.Step);
        Assert.Equal("00:10", clock.textDisplay.GetComponent<Text>().text);
    }

    [Fact]
    public void Slide_WithoutMusicInTheScene_LogsAndWiresNothing()
    {
        Engine.Reset();
        Scenes.Build("MainMenu");
        // Removing the music before the first frame makes slide's lookup fail; setting the slider
        // afterwards must not throw.
        Object.Destroy(Scenes.Music);
        Assert.Contains("no OptionsSwitch in the scene", Log(() => Scenes.Run(Scenes.Step)));
        Scenes.Find<slide>().GetComponent<Slider>().value = 0.3f;
    }

    [Fact]
    public void Paused_CountdownClockAndCoinStandStill()
    {
        Start("Level1");
        var coin = Scenes.Find<rotatecoin>().transform;
        var turn = coin.eulerAngles;
        // With time stopped, five frames leave the countdown blank, the timer at 03:30 and the
        // coin unturned.
        Time.timeScale = 0;
        Scenes.Run(5);
        Assert.Equal("", Scenes.Find<CountDown>().countdown.text);
        Assert.Equal("03:30", Scenes.Find<Timer>().timeText.text);
        Assert.Equal(turn, coin.eulerAngles);
    }

    [Fact]
    public void OtherTags_DoNothing()
    {
        Start("Level1");
        var car = Scenes.Car;
        var route = Scenes.AiCars[0].GetComponent<enemi>();
        car.transform.position = new Vector3(1, 2, 3);
        Engine.TriggerEnter(car, Scenes.Goal);
        Engine.Collide(car, Scenes.FallZone);
        Engine.TriggerEnter(Scenes.AiCars[0], Scenes.Goal);
        // The player's exit that follows still gives first place, so none of these tags counted an
        // AI car.
        Engine.TriggerExit(Scenes.Goal, Scenes.Finish);
        Assert.Equal(new Vector3(1, 2, 3), car.transform.position);
        Assert.False(Scenes.Find<player>().win.activeSelf);
        Assert.Equal(0, route.marktracker);
        Assert.Equal(1, Time.timeScale);
        Engine.TriggerExit(car, Scenes.Finish);
        Assert.Equal("first place", Scenes.Find<loseState>().wtext.text);
    }
}

/*
 * Checks the game's scripts end to end by playing the example scene through the stub player loop
 * with scripted input, then asserting on positions, text, life count, field of view and time
 * scale. xUnit builds a new GameTests for each test, so the constructor gives every test a freshly
 * loaded scene with one frame already played.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;
using static UnityEngine.TouchPhase;

public class GameTests
{
    public GameTests() => LoadScene();

    [Fact]
    public void MouseRunsForTheHouseAndOnlyReachingItEndsTheGame()
    {
        Transform mouse = Find<Transform>("Mouse");
        // A rock on the mouse's spot must not stop it: the next assertion still expects full
        // movement.
        new GameObject("Rock").AddComponent<Collider>().transform.position = mouse.position;
        Play(1);
        // The expected z is 33 frames of 1/32 s, one from LoadScene and 32 from Play(1), at 3
        // units per second.
        Assert.Equal(330 - 3 * 33 / 32f, mouse.position.z, 3);
        System.IO.StringWriter log = new();
        System.Console.SetOut(log);
        Play(9);
        Assert.Contains("老鼠溜进了你家，你输了!", log.ToString());
        Assert.Equal(0, Time.timeScale);
        LoadScene();
        Find<GameManager>("GameManager").IsGameSuccess = true;
        Play(1);
        // Only the frame played inside LoadScene moves the mouse once the game is marked won.
        Assert.Equal(330 - 3 / 32f, Find<Transform>("Mouse").position.z, 3);
    }

    [Fact]
    public void LifeTimerCountsDownAddsALifeAtZeroRestartsAndStops()
    {
        Text text = Find<Text>("Timer");
        DataCache cache = Find<DataCache>("LifeCanvas");
        Play(3);
        Assert.Equal(("0:00", 4, true), (text.text, cache.LifeNum, cache.transform.GetChild(3).GetComponent<Image>().enabled));
        Play(1);
        // Once the countdown reaches zero, it restarts from 300, so a further second reads 4:59.
        Assert.Equal(("4:59", 299), (text.text, cache.ResTime));
        Find<Timer>("Timer").StopTiming = true;
        Play(2);
        Assert.Equal("4:58", text.text);
        LoadScene();
        // With the last heart shown, the test expects the countdown to add no life.
        Find<Transform>("LifeCanvas").GetChild(4).GetComponent<Image>().enabled = true;
        Play(3);
        Assert.Equal(3, Find<DataCache>("LifeCanvas").LifeNum);
    }

    [Fact]
    public void TapOrMouseClickSetsTheRabbitsClick()
    {
        rabbit player = Find<rabbit>("Rabbit");
        Play(FrameTime, false, Finger(Ended, 1, 1));
        Assert.True(player.isClick);
        player.isClick = false;
        Play(FrameTime, true);
        Assert.True(player.isClick);
    }

    [Fact]
    public void HoldShakesTheCameraOnceThenDragPansItWithinBounds()
    {
        Transform camera = Find<Transform>("Main Camera");
        Vector3 start = new(36.42f, 30.97f, 312.95f);
        Play(1.1f, true, Finger(Stationary, 1, 1));
        Assert.InRange(Vector3.Distance(start, camera.position), 0.0001f, 0.87f);
        Play(0.9f, false, Finger(Moved, 1, 1));
        Assert.Equal(start, camera.position);
        Play(0.4f, false, Finger(Moved, 101, 201));
        Play(FrameTime, false, Finger(Ended, 101, 201));
        Play(FrameTime, false, Finger(Moved, 1, 1));
        Play(0.3f, false, Finger(Moved, 51, 1));
        Assert.Equal(new Vector3(38.42f, 30.97f, 315), camera.position);
        // The hold was played with the mouse button down, yet no click is expected.
        Assert.False(Find<rabbit>("Rabbit").isClick);
    }

    [Fact]
    public void PinchChangesTheFieldOfViewWithinBounds()
    {
        Camera lens = Find<Camera>("Main Camera");
        Play(FrameTime, false, Finger(Moved, 100, 0), Finger(Moved, 200, 0));
        Play(FrameTime, false, Finger(Moved, 50, 0), Finger(Moved, 250, 0));
        Assert.Equal(52, lens.fieldOfView, 3);
        Play(FrameTime, false, Finger(Moved, 0, 0), Finger(Moved, 1000, 0));
        Assert.Equal(39, lens.fieldOfView);
    }
}

// The host's part: lays out the scene and plays it frame by frame with a player's touches.
using System;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.TouchPhase;

public static class Program
{
    /// <summary>
    /// 1/32 is exact in binary, so the loop in Play adds it without drift: Play(1) runs exactly 32
    /// frames.
    /// </summary>
    public const float FrameTime = 1 / 32f;

    /// <summary>
    /// PlayerLoop.Clear empties the scene first, so every call rebuilds the same starting state;
    /// the tests call it again mid-test to start over.
    /// </summary>
    public static void LoadScene()
    {
        PlayerLoop.Clear();
        new GameObject("GameManager").AddComponent<GameManager>();
        new GameObject("Rabbit") { tag = "Player" }.AddComponent<rabbit>();
        GameObject lifeCanvas = new("LifeCanvas") { tag = "LifeUI" };
        DataCache cache = lifeCanvas.AddComponent<DataCache>();
        cache.ResTime = 3;
        cache.LifeNum = 3;
        for (int i = 0; i < 5; i++)
        {
            GameObject heart = new("Heart" + i);
            heart.transform.SetParent(lifeCanvas.transform);
            // With LifeNum 3, hearts 0 to 2 start shown and hearts 3 and 4 start hidden.
            heart.AddComponent<Image>().enabled = i < cache.LifeNum;
        }
        GameObject timer = new("Timer");
        timer.AddComponent<Text>();
        timer.AddComponent<Timer>();
        GameObject camera = new("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<theInteractive>();
        GameObject mouse = new("Mouse");
        // Mouse and Destination sit 30 units apart on z; the stub reports a collision once two
        // colliders are within 1 unit.
        mouse.AddComponent<Collider>().transform.position = new(24.96f, -10, 330);
        mouse.AddComponent<TimeMouse>().MoveTime = 10;
        new GameObject("Destination").AddComponent<Collider>().transform.position = new(24.96f, -10, 300);
        // One frame runs every script's Start before the caller plays on.
        Play(FrameTime);
    }

    /// <summary>
    /// Plays whole frames until seconds is reached, repeating the same input each frame: Play(0.4f)
    /// runs 13 frames, since 12/32 is still below 0.4.
    /// </summary>
    public static void Play(float seconds, bool mouseDown = false, params Touch[] touches)
    {
        for (float t = 0; t < seconds; t += FrameTime)
            PlayerLoop.Frame(FrameTime, mouseDown, touches);
    }

    public static Touch Finger(TouchPhase phase, float x, float y) => new(phase, new(x, y));

    /// <summary>
    /// GameObject.Find gives null for an unknown name, so a wrong name fails here with a
    /// NullReferenceException.
    /// </summary>
    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static void Main()
    {
        LoadScene();
        for (int second = 0; second < 4; second++)
        {
            Play(1);
            Console.WriteLine($"Life timer {Find<Text>("Timer").text}, LifeNum {Find<DataCache>("LifeCanvas").LifeNum}");
        }
        rabbit player = Find<rabbit>("Rabbit");
        Play(FrameTime, false, Finger(Ended, 1, 1));
        Console.Write($"Tap: isClick {player.isClick}; ");
        // Cleared so that the mouse check below is not masked by the tap.
        player.isClick = false;
        Play(FrameTime, true);
        Console.WriteLine($"mouse click: isClick {player.isClick}");
        Transform camera = Find<Transform>("Main Camera");
        Play(1.1f, false, Finger(Stationary, 1, 1));
        Console.WriteLine("Held 1 s, the camera shakes: " + camera.position);
        Play(0.9f, false, Finger(Moved, 1, 1));
        Play(0.4f, false, Finger(Moved, 101, 201));
        Play(FrameTime, false, Finger(Ended, 101, 201));
        Console.WriteLine("Dragged by (100, 200): camera at " + camera.position);
        // Two fingers 100 apart, then 200 apart in the next frame, form a spreading pinch.
        Play(FrameTime, false, Finger(Moved, 100, 0), Finger(Moved, 200, 0));
        Play(FrameTime, false, Finger(Moved, 50, 0), Finger(Moved, 250, 0));
        Console.WriteLine("Pinch: field of view " + Find<Camera>("Main Camera").fieldOfView);
        Play(4);
        Console.WriteLine("Time.timeScale " + Time.timeScale);
    }
}

/*
 * Builds a headless scene with a camera, a player, two grabbers, a launch meter, a drag point and
 * a wall collider, then wires the scripts' private fields to each other by reflection. Each input
 * line is one frame: the line is parsed into axis values, trigger messages and a mouse drag, then
 * every grabber still touching gets OnTriggerStay2D. Next, each unfrozen Rigidbody2D moves by its
 * velocity, and the active MonoBehaviours get Start on the first frame and Update on every frame.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Program
{
    public Camera camera;
    public Launcher player;
    public Grabber hand, hand1;
    public LaunchSlider meter;
    public GoToMouseOnDrag dragPoint;
    Collider2D wall;
    /// <summary>
    /// Holds the grabbers that have entered and not yet exited; because it is a set, a repeated
    /// enter still gives only one OnTriggerStay2D per frame.
    /// </summary>
    HashSet<Grabber> touching = new();
    bool started;

    public Program()
    {
        // The scene list is static, so without clearing it a new Program would also find the
        // objects of the previous one.
        GameObject.scene.Clear();
        camera = Add<Camera>();
        camera.transform.position = new(0, 0, -10);
        player = Add<Launcher>();
        hand = Add<Grabber>();
        hand1 = Add<Grabber>();
        meter = Add<LaunchSlider>();
        dragPoint = Add<GoToMouseOnDrag>();
        wall = Add<Collider2D>();
        // Main and the tests read the meter's Slider and the player's Rigidbody2D through
        // GetComponent, so these components must exist.
        meter.gameObject.AddComponent<Slider>();
        player.gameObject.AddComponent<Rigidbody2D>();
        hand.gameObject.AddComponent<Rigidbody2D>();
        hand1.gameObject.AddComponent<Rigidbody2D>();
        Set(camera.gameObject.AddComponent<FollowPlayer>(), "player", player);
        Set(player, "launchSlider", meter);
        Set(player, "hand", hand);
        Set(player, "hand1", hand1);
        Set(hand, "jumper", player);
        Set(hand1, "jumper", player);
        Set(meter, "player", player.gameObject);
    }

    static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    /// <summary>
    /// Throws NullReferenceException when GetField finds no such non-public instance field, because
    /// SetValue is then called on null.
    /// </summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

    /// <summary>
    /// The ?. skips a method that is absent or public, where Set would throw.
    /// </summary>
    static void Send(object target, string message, params object[] args) =>
        target.GetType().GetMethod(message, BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(target, args);

    public void Frame(string line)
    {
        // A fixed 0.02 s step keeps every run reproducible, at 50 frames per simulated second.
        Time.deltaTime = 0.02f;
        // Axis values last only one frame: an axis not named in this line reads 0 from GetAxis.
        Input.axes.Clear();
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // For example, "mouse=460,360" gives [mouse, 460, 360] and "Fire1=1" gives [Fire1, 1];
            // a word without '=' throws at pair[1].
            var pair = word.Split('=', ',');
            // Any name other than "hand" selects hand1.
            var grabber = pair[1] == "hand" ? hand : hand1;
            if (pair[0] == "enter")
            {
                touching.Add(grabber);
                Send(grabber, "OnTriggerEnter2D", wall);
            }
            else if (pair[0] == "exit")
            {
                touching.Remove(grabber);
                Send(grabber, "OnTriggerExit2D", wall);
            }
            else if (pair[0] == "mouse")
            {
                Input.mousePosition = new(float.Parse(pair[1]), float.Parse(pair[2]), 0);
                Send(dragPoint, "OnMouseDrag");
            }
            else
            {
                Input.axes[pair[0]] = float.Parse(pair[1]);
            }
        }
        // Runs after enter and exit, so a grabber that entered this frame also gets a stay, and
        // one that exited does not.
        foreach (var grabber in touching)
        {
            Send(grabber, "OnTriggerStay2D", wall);
        }
        // Positions move before Update, so a velocity set in Update shows only on the next frame;
        // for example, velocity (5, 0) moves x by 0.1. FreezeAll contains the FreezePosition bits,
        // but ~FreezeAll does not.
        foreach (var body in GameObject.FindObjectsOfType<Rigidbody2D>())
        {
            if (!body.constraints.HasFlag(RigidbodyConstraints2D.FreezePosition))
            {
                var p = body.transform.position;
                body.transform.position = p with { x = p.x + body.velocity.x * Time.deltaTime, y = p.y + body.velocity.y * Time.deltaTime };
            }
        }
        // The list is taken once, before Start, so a behaviour deactivated during Start still gets
        // this frame's Update.
        var behaviours = GameObject.FindObjectsOfType<MonoBehaviour>();
        foreach (var message in started ? new[] { "Update" } : new[] { "Start", "Update" })
        {
            foreach (var behaviour in behaviours)
            {
                Send(behaviour, message);
            }
        }
        started = true;
    }

    static string Show(Vector3 p) => $"({p.x:0.00}, {p.y:0.00})";

    static void Main()
    {
        var game = new Program();
        string line;
        // An empty line still runs a frame, and the end of input ends the loop.
        while ((line = Console.ReadLine()) != null)
        {
            game.Frame(line);
            var velocity = game.player.GetComponent<Rigidbody2D>().velocity;
            Console.WriteLine($"player {Show(game.player.transform.position)} velocity ({velocity.x:0.00}, {velocity.y:0.00}) grabbing {game.player.grabbing} meter {game.meter.gameObject.activeSelf} {game.meter.GetComponent<Slider>().value:0.00} camera {Show(game.camera.transform.position)} drag {Show(game.dragPoint.transform.position)}");
        }
    }
}

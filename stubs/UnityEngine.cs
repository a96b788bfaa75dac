// Stand-in for the Unity engine: only the members that the scripts and the example call; no physics, rendering or devices.
global using Mathf = System.MathF;
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class SerializeField : Attribute
{
}

public enum Space
{
    Self
}

public enum RigidbodyConstraints2D
{
    FreezePosition = 3,
    FreezeAll = 7
}

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 forward => new(0, 0, 1);
}

public record struct Quaternion(float z, float w);

public static class Time
{
    public static float deltaTime;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static Vector3 mousePosition;

    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public class Object
{
    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();

    public static T[] FindObjectsOfType<T>() => GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public List<Component> components = new();
    public Transform transform;
    public bool activeSelf = true;

    public GameObject()
    {
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Vector3 position;
    float degrees;

    public Quaternion rotation => new(Mathf.Sin(degrees * Mathf.PI / 360f), Mathf.Cos(degrees * Mathf.PI / 360f));

    /// <summary>
    /// xAngle, yAngle and relativeTo are ignored here, unlike Unity, which rotates by all three
    /// angles in the given space.
    /// </summary>
    public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
    {
        degrees += zAngle;
    }

    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        float a = angle * axis.z * Mathf.PI / 180f, x = position.x - point.x, y = position.y - point.y;
        position = new(point.x + x * Mathf.Cos(a) - y * Mathf.Sin(a), point.y + x * Mathf.Sin(a) + y * Mathf.Cos(a), position.z);
        Rotate(0, 0, angle * axis.z);
    }
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public RigidbodyConstraints2D constraints;
}

public class Collider2D : Component
{
}

public class Camera : Component
{
    public static Camera main => FindObjectOfType<Camera>();

    public Vector3 ScreenToWorldPoint(Vector3 position)
    {
        var p = transform.position;
        // Uses a fixed 60 pixels per unit around screen point (400, 300), unlike Unity, which uses
        // the camera's projection and the screen size.
        return new(p.x + (position.x - 400f) / 60f, p.y + (position.y - 300f) / 60f, p.z + position.z);
    }
}

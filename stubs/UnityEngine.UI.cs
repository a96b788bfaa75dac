// Stand-in for Unity's UI Slider, keeping its value within minValue and maxValue.
using System;

namespace UnityEngine.UI;

public class Slider : MonoBehaviour
{
    public float minValue;
    public float maxValue = 1f;

    public float value { get; set => field = Math.Clamp(value, minValue, maxValue); }
}

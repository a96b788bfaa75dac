/*
 * Drives the launch controls: each frame it tilts itself with the Horizontal axis, sweeps its
 * Slider value back and forth between min and max, and fires while Fire1 reads exactly 1. Firing
 * passes the slider value as power and its z rotation to the player's Launcher. Launcher hides
 * this object when it launches and shows it again once the player's velocity is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class LaunchSlider : MonoBehaviour
{
    [SerializeField]
    GameObject player;

    float sliderSpeed = 1f;

    bool oscillating = true;

    bool direction = true;

    // Start is called before the first frame update
    void Start()
    {
        transform.position = player.transform.position;
        oscillating = true;
    }

    // Update is called once per frame
    void Update()
    {
        Rotate();
        Oscillate();
        Fire();
    }

    void Rotate()
    {
        transform.Rotate(0f, 0f, -Input.GetAxis("Horizontal"), Space.Self);
    }

    void Fire()
    {
        if (Input.GetAxis("Fire1") == 1)
        {
            Debug.Log("Launching 0");
            // Atan2 of the quaternion's z and w gives half the z rotation angle in radians, and
            // Launch doubles it back.
            player.GetComponent<Launcher>().Launch(GetComponent<Slider>().value, Mathf.Atan2(transform.rotation.z, transform.rotation.w));
            Debug.Log("Launching 1");
            FindObjectOfType<Launcher>().launching = true;
            Debug.Log("Launching 2");
        }
    }

    void Oscillate()
    {
        var slider = GetComponent<Slider>();
        {
            if (oscillating)
            {
                if (direction)
                {
                    if (slider.value < slider.maxValue)
                    {
                        slider.value += sliderSpeed * Time.deltaTime;
                    }
                    else
                    {
                        Debug.Log("Switching dirrections");
                        direction = false;
                    }
                }

                // This is a separate check rather than an else, so on the frame that flips
                // direction at max the value also starts stepping down.
                if (!direction)
                {
                    if (slider.value > slider.minValue)
                    {
                        slider.value -= sliderSpeed * Time.deltaTime;
                    }
                    else
                    {
                        direction = true;
                    }
                }
            }
        }
    }
}

/*
 * Moves the player. Launch sets a velocity from slider power and angle, then frees the hands.
 * While airborne, the body spins with the Horizontal axis. When both Grabbers touch something, it
 * freezes them and stops the body. While grabbing, it swings around the grabbing hand unless both
 * hands touch, and a zero velocity counts as landed and re-enables the slider.
 */
using UnityEngine;

public class Launcher : MonoBehaviour
{
    [SerializeField]
    float powerMultiplier = 10f;

    [SerializeField]
    LaunchSlider launchSlider;

    [SerializeField]
    Grabber hand;
    [SerializeField]
    Grabber hand1;

    public bool launching = false;
    public bool grabbing = false;
    Grabber grabHand;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Rotate();
        CheckForGround();
    }

    public void Grab(GameObject hand)
    {
        Debug.Log("Succesfully grabbing");
        hand.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;
        grabHand = hand.GetComponent<Grabber>();
        grabbing = true;
    }

    void Rotate()

    {
        
        if (launching && !grabbing)
        {
            if (Input.GetAxis("Horizontal") > 0)
            {
                transform.Rotate(0, 0, -1);
            }
            else if (Input.GetAxis("Horizontal") < 0)
            {
                transform.Rotate(0, 0, 1);
            }
        }
        else
        {
            if (launching && grabbing)
            {
                // Swinging happens while at most one hand touches, and the early return skips the
                // two-hand latch below.
                if (!hand.collidingWithWall || !hand1.collidingWithWall)
                {
                    if (Input.GetAxis("Horizontal") > 0)
                    {
                        transform.RotateAround(grabHand.transform.position, Vector3.forward, 1f);
                    }
                    else if (Input.GetAxis("Horizontal") < 0)
                    {
                        transform.RotateAround(grabHand.transform.position, Vector3.forward, -1f);
                    }
                    return;
                }
            }

            if (hand.collidingWithWall && hand1.collidingWithWall)
            {
                Grab(hand.gameObject);
                Grab(hand1.gameObject);
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                
            }
        }

    }

    void CheckForGround()
    {
        // This runs after Rotate, so a two-hand latch that zeroed the velocity this frame also
        // ends launching and shows the slider.
        if (GetComponent<Rigidbody2D>().velocity == new Vector2(0, 0))
        {
            launchSlider.gameObject.SetActive(true);
            launching = false;
        }
    }

    public void Launch(float power, float halfAngle)
    {
        Debug.Log(halfAngle);
        // Using 2*halfAngle+π/2 makes zero rotation point straight up: halfAngle 0 and power 0.5
        // give velocity (0, 5) with the default multiplier 10.
        GetComponent<Rigidbody2D>().velocity = new Vector2(power * powerMultiplier * Mathf.Cos(2 * halfAngle + Mathf.PI / 2), power * powerMultiplier * Mathf.Sin(2 * halfAngle + Mathf.PI / 2));
        launchSlider.gameObject.SetActive(false);
        Ungrab();
    }

    void Ungrab()
    {
        foreach (var hand in FindObjectsOfType<Grabber>())
        {
            // ~FreezeAll leaves none of the freeze flags set, releasing every Grabber in the
            // scene, not only this object's two hands.
            hand.GetComponent<Rigidbody2D>().constraints = ~RigidbodyConstraints2D.FreezeAll;
        }
        grabbing = false;
    }
}

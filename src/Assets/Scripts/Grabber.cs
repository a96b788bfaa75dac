/*
 * Records whether this hand's trigger overlaps any collider, and while the Grab axis is positive
 * inside a trigger, asks the Launcher to pin this hand.
 */
using UnityEngine;

public class Grabber : MonoBehaviour
{

    [SerializeField]
    Launcher jumper;

    public bool collidingWithWall;


    void OnTriggerStay2D(Collider2D collision)
    {
        if (Input.GetAxis("Grab") > 0)
        {
            
            jumper.Grab(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        collidingWithWall = true;
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        collidingWithWall = false;
    }
}

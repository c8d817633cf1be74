/*
 * Stores UI throttle, brake and steering values in static fields, flips between forward and
 * reverse gear with a matching sprite, and plays brake or horn sounds through the level's
 * GameManager. Start must run first, since it finds the vehicle controller and manager that Brake
 * and Horn use.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleInput : MonoBehaviour
{
    public Sprite[] gear_images;
    public Image gear_img_position;

    public static int velocity;
    public static int brake;
    public static float steer_input = 0;

    private int gear_mode;

    private EVP.VehicleController vc;

    public SteeringWheel steer_wheel;

    private GameManager manager;

    private GameObject light;

    void Start()
    {
        vc = GameObject.FindGameObjectWithTag("Player").GetComponent<EVP.VehicleController>();
        manager = GameObject.Find("LevelManager").GetComponent<GameManager>();
        light = GameObject.FindGameObjectWithTag("Light");
        
        steer_input = 0;
        velocity = 0;        
        brake = 0;
        gear_mode = 1;        
    }

    public void GearMode()
    {
        // gear_mode is always 1 or -1, so negating it toggles the gear.
        gear_mode = -gear_mode;

        if (gear_mode == 1)
        {
            gear_img_position.sprite = gear_images[0];
        } else
        {
            gear_img_position.sprite = gear_images[1];
        }
    }

    public void Velocity(int value)
    {
        // In reverse, throttle is stored negated, e.g. value 1 gives -1.
        velocity = value * gear_mode;           
    }

    public void Brake(int value)
    {
        brake = value;

        // Only a press checks speed: magnitude 25 or more plays sound 4, forward 6 or more or
        // backward beyond 6 plays sound 3, and anything slower plays nothing.
        if (value == 1)
        {
            if (vc.speed >= 25)
            {
                manager.PlaySound(4);
                Debug.Log(" 1 " + vc.speed);
            }
            else if (vc.speed <= -25)
            {
                manager.PlaySound(4);
                Debug.Log(" 2 " + vc.speed);
            }
            else if (vc.speed >= 6)
            {
                manager.PlaySound(3);
                Debug.Log(" 3 " + vc.speed);
            }
            else if (vc.speed < -6)
            {
                manager.PlaySound(3);
                Debug.Log(" 4 " + vc.speed);
            }

            Debug.Log(" speed " + vc.speed);
        }        
    }

    public void TurnInput(int value)
    {
        steer_input = value;
    }
    public void Horn()
    {
        manager.PlaySound(5);
    }
}

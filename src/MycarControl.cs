using UnityEngine;
[System.Serializable]
public class MycarControl : MonoBehaviour
{
    // Written by the touch buttons and arrow keys: throttle 1 gas, -1 brake; Steer -2 left, 2 right.
    public static int throttle;
    public static int Steer;
    public float acceleration = 5;
    public float turnSpeed = 30;
    public float speed;

    public MycarControl()
    {
    }

    /// <summary>
    /// Braking stops the car but does not reverse it, and it turns only while it moves.
    /// </summary>
    public void Update()
    {
        speed += throttle * acceleration * Time.deltaTime;
        if (speed < 0)
        {
            speed = 0;
        }
        if (speed > 0)
        {
            transform.Rotate(0, Steer * turnSpeed * Time.deltaTime, 0);
        }
        transform.position += transform.forward * speed * Time.deltaTime;
    }


}

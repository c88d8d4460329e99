/*
 * Every frame, the first object turns about Z and the second about Y the opposite way, at speed
 * degrees per second.
 */
using UnityEngine;

public class X_rot : MonoBehaviour
{
    public GameObject gameObject;
    public GameObject gameObject2;
    public float speed = 20.0f;

    void Start()
    {
        // Do Nothing
    }
    void Update()
    {
        gameObject.transform.Rotate(0, 0, speed * Time.deltaTime);
        gameObject2.transform.Rotate(0, -speed * Time.deltaTime, 0);
    }
}

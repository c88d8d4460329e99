using UnityEngine;
using UnityEngine.UI;

public class target_rotate : MonoBehaviour
{
    public Transform target;
    public float  speed = 10.0f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The axis is the object's own up in world space, so it tilts with the object.
        var axis = transform.TransformDirection (Vector3.up);
		transform.RotateAround(target.position, axis, speed * Time.deltaTime);
    }
}

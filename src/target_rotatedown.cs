using UnityEngine;
using UnityEngine.UI;

public class target_rotatedown : MonoBehaviour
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
        // Using the local down axis reverses the orbit direction compared with target_rotate.
        var axis = transform.TransformDirection (Vector3.down);
		transform.RotateAround(target.position, axis, speed * Time.deltaTime);
    }
}

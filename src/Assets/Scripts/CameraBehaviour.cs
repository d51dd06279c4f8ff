/*
 * On start, moves the camera to the target's x while keeping its own y and z.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour {

    public Transform target;
    
	void Start () {
        transform.position = new Vector3(target.transform.position.x, transform.position.y, transform.position.z);
    }
	
	void Update ()
    {

  
    }
}

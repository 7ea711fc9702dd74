/*
 * Tilts this object around its z axis to follow the device's roll, computed from the
 * accelerometer, and eases toward that angle with LerpAngle so the 0/360 wrap takes the short way.
 */
using UnityEngine;

public class gyroCamera : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		 
		float xymag = Mathf.Sqrt ( Mathf.Pow (Input.acceleration.y,2) + 
						Mathf.Pow (Input.acceleration.z,2) ); 
		float roll = Mathf.Atan2 ( Input.acceleration.x, xymag ); 
 
		float rollDeg = -roll * Mathf.Rad2Deg;

 
		float z_rot = Mathf.LerpAngle(transform.eulerAngles.z,rollDeg,Time.deltaTime * 2.5f);


		Vector3 newRot = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,z_rot);
		transform.eulerAngles  = newRot;
 

	}
}

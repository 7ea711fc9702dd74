using UnityEngine;

/// <summary>
/// Follows the car (the object tagged "car"): sits distance behind and height above it, turned
/// leftright degrees around it, and looks at it, easing towards that place each frame.
/// </summary>
public class CarSmoothFollow : MonoBehaviour {

	public float distance = 7f;
	public float height = 16.4f;
	public float leftright = 0f;
	private float damping = 3f;

	private Transform target;

	void LateUpdate () {
		if (target == null) {
			GameObject car = GameObject.FindWithTag("car");
			if (car == null) {
				return;
			}
			target = car.transform;
		}

		Quaternion around = Quaternion.Euler(0, target.eulerAngles.y + leftright, 0);
		Vector3 wanted = target.position + around * new Vector3(0, height, -distance);
		transform.position = Vector3.Lerp(transform.position, wanted, Time.deltaTime * damping);
		transform.LookAt(target);
	}
}

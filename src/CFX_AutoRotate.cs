/*
 * Spins the object each frame by rotation degrees per second, about local or world axes as chosen
 * by space.
 */
using UnityEngine;

public class CFX_AutoRotate : MonoBehaviour {
	public Vector3 rotation;
	public Space space = Space.Self;

	void Update () {
		transform.Rotate(rotation * Time.deltaTime, space);
	}
}

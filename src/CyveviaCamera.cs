/*
 * Each frame aims the camera at target and, if orbitY is set, circles it about world up at one
 * degree per second.
 */
using UnityEngine;

public class CyveviaCamera : MonoBehaviour
{
	public GameObject target;

	public bool orbitY = true;

	private void Update()
	{
		if (target != null)
		{
			transform.LookAt(target.transform);
			if (orbitY)
			{
				transform.RotateAround(target.transform.position, Vector3.up, Time.deltaTime);
			}
		}
	}
}

using UnityEngine;

/// <summary>
/// Chase camera that eases toward a point offset from the target in the target's local space and
/// turns to face it.
/// </summary>
public class SmoothFollow2 : MonoBehaviour
{
	// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 3.0f;
	// the height we want the camera to be above the target
	public float height = 3.0f;
	public float damping = 5.0f;
	public bool smoothRotation = true;
	public bool followBehind = true;
	public float rotationDamping = 10.0f;

	// Update is called once per frame
	void Update ()
	{
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		if(followBehind==true) 
		{
			Vector3 mudaPos=target.TransformPoint(0,height,-distance);
			// Lerp with deltaTime times damping is frame-rate dependent easing; damping 5 at 60
			// fps closes about 8% of the gap per frame.
			transform.position = Vector3.Lerp(transform.position,mudaPos, Time.deltaTime * damping);
		}
		else
		{
			// Positive distance places the camera in front of the target, looking back at it.
			Vector3 mudaPos=target.TransformPoint(0,height,distance);
			transform.position = Vector3.Lerp(transform.position,mudaPos, Time.deltaTime * damping);	
		}
		
		if(smoothRotation==true)
		{
			// Uses the target's up so the camera rolls with the target instead of staying level.
			Quaternion wantedRotation=Quaternion.LookRotation(target.position - transform.position, target.up);
			transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		}
		else  transform.LookAt (target, target.up);
		
	}
}

using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look & Camera Move")] 

public class CombinedMouseLookAndCameraMove : MonoBehaviour {

	/// <summary>
	/// Mouse motion summed since start; x is yaw and y is pitch, both in degrees.
	/// </summary>
	Vector2 _mouseAbsolute;
	Vector2 _smoothMouse;

	public bool lockCursor;
	public Vector2 targetDirection;
	public Vector2 targetCharacterDirection;
	public GameObject characterBody;
    public Transform[] posicoesDaCam;
    private int posicaoAtualDaCam = 0;

	////////////////////////////////

	[Header("Mouse Look Settings :")]
	[Space(20)]
	public Vector2 clampInDegrees = new Vector2(360, 180);
	/// <summary>
	/// Each raw mouse delta is multiplied by sensitivity times smoothing, then blended in at
	/// 1/smoothing per frame. With 2 and 3, a delta of 1 becomes 6, and the first frame adds 6/3 =
	/// 2.
	/// </summary>
	public Vector2 sensitivity = new Vector2(2, 2);
	public Vector2 smoothing = new Vector2(3, 3);

	///////////////////////////////

	[Header("Camera Move Settings :")]
	[Space(20)]
	public float speed = 5.0f;
	public KeyCode fwdKey = KeyCode.Alpha1;
	public KeyCode leftKey = KeyCode.Alpha2;
	public KeyCode backKey = KeyCode.Alpha3;
	public KeyCode rightKey = KeyCode.Alpha4;

	// Use this for initialization
	void  Start (){

		// Set target direction to the camera's initial orientation.
		targetDirection = transform.localRotation.eulerAngles;

		// Set target direction for the character body to its inital state.
		if(characterBody){
			targetCharacterDirection = characterBody.transform.localRotation.eulerAngles;
		}
	}

	// Update is called once per frame
	void  Update(){
		
		// Lock or unlock the cursor.
		Screen.lockCursor = lockCursor;

		// Ensure the rotations are in quaternion form.
		Quaternion targetOrientation= Quaternion.Euler(targetDirection);
		// Euler angles read at Start act as the base orientation that the mouse offsets are
		// applied on top of.
		Quaternion targetCharacterOrientation = Quaternion.Euler(targetCharacterDirection);

		// Get raw mouse input for a cleaner reading on more sensitive mice.
		Vector2 mouseDelta = new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"));

		// Scale input against the sensitivity setting and multiply that against the smoothing value.
		mouseDelta = Vector2.Scale(mouseDelta, new Vector2(sensitivity.x * smoothing.x, sensitivity.y * smoothing.y));

		// Interpolate mouse movement over time to apply smoothing delta.
		_smoothMouse.x = Mathf.Lerp (_smoothMouse.x, mouseDelta.x, 1f / smoothing.x);
		// The blend is per frame and does not use deltaTime, so the smoothing feels different at
		// different frame rates; a smoothing value of 0 divides by zero.
		_smoothMouse.y = Mathf.Lerp (_smoothMouse.y, mouseDelta.y, 1f / smoothing.y);

		// Find the absolute mouse movement value from point zero.
		_mouseAbsolute += _smoothMouse;

		// Clamp and apply the local x value first, so as not to be affected by world transforms.
		if (clampInDegrees.x < 360){
			// A clamp of 360 or more leaves the axis unlimited; otherwise it is limited to plus or
			// minus half, so 180 gives -90..90.
			_mouseAbsolute.x = Mathf.Clamp(_mouseAbsolute.x, -clampInDegrees.x * 0.5f, clampInDegrees.x * 0.5f);
		}

		// Then clamp and apply the global y value.
		Quaternion xRotation = Quaternion.AngleAxis(-_mouseAbsolute.y, targetOrientation * Vector3.right);
		transform.localRotation = xRotation;
		if (clampInDegrees.y < 360){
			// Pitch is clamped only after it has been used for this frame's rotation, so the limit
			// takes effect from the next frame.
			_mouseAbsolute.y = Mathf.Clamp(_mouseAbsolute.y, -clampInDegrees.y * 0.5f, clampInDegrees.y * 0.5f);
		}
		transform.localRotation *= targetOrientation;

		// If there's a character body that acts as a parent to the camera
		if (characterBody){
			Quaternion yRotation = Quaternion.AngleAxis(_mouseAbsolute.x, characterBody.transform.up);
			characterBody.transform.localRotation = yRotation;
			characterBody.transform.localRotation *= targetCharacterOrientation;
		}else{
			// With no body, yaw turns about world up expressed in the camera's local space.
			Quaternion yRotation = Quaternion.AngleAxis(_mouseAbsolute.x, transform.InverseTransformDirection(Vector3.up));
			transform.localRotation *= yRotation;
		}

		// Camera move.
		if (Input.GetKey (rightKey)) 
		{
            // Movement goes along the camera's own axes in units per second; the number keys are
            // the defaults rather than WASD.
            transform.Translate(new Vector3(speed * Time.deltaTime, 0, 0));
        }
			
		if (Input.GetKey (leftKey)) 
		{
            transform.Translate(new Vector3 (-speed * Time.deltaTime, 0, 0));
		}
		if (Input.GetKey (backKey)) 
		{
			transform.Translate (new Vector3(0, 0, -speed * Time.deltaTime));
		}
		if (Input.GetKey (fwdKey))
		{
            transform.Translate(new Vector3(0, 0, speed * Time.deltaTime));
		}
	}
}

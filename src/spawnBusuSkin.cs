using UnityEngine;

public class spawnBusuSkin : MonoBehaviour {

	// Update is called once per frame
	void Update ()
	{
		// Spins the object in place around its own up axis at 15 degrees per second.
		transform.RotateAround(transform.position,transform.up,Time.deltaTime*15f);
	}
	
}

/*
 * Spins the object about the world X axis through the origin at 100 degrees per second, only when
 * its private flag is true.
 */
using UnityEngine;

public class SolELua : MonoBehaviour {

	private bool rodarSolELua=false;
	
	void AlteraSolELua()
	{
		if(rodarSolELua==true)
		{
			transform.RotateAround(Vector3.zero,Vector3.right,100f*Time.deltaTime);
		} 
	}
	
}

/*
 * Points this object at the traffic controller's camera once every 5 to 12 frames, with the
 * interval chosen per instance, only while it is visible.
 */
using UnityEngine;

public class FlareLookAt : MonoBehaviour 
{

	bool								canCompute;
	int 								frames;
	int 								qtdeFramesAguardar = 10;



	void Awake()
	{
		qtdeFramesAguardar = Random.Range(5,13);
	}



	void OnBecameVisible()
	{
		canCompute = true;
	}



	void Update()
	{
		if (canCompute)
		{
			frames++;
			if (frames >= qtdeFramesAguardar)
			{
				frames = 0;
				transform.LookAt(MEPAI_Traffic_System_Controller.transformCamera);
			}
		}
		else
		{
			// While hidden, the counter sits at the threshold, so the first visible Update turns
			// the object at once.
			frames = qtdeFramesAguardar;
		}
	}
	


	void OnBecameInvisible()
	{
		canCompute = false;
	}
}

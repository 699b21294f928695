/*
 * Places a seated pedestrian model under this object at start. It loads one from Resources when
 * none is assigned, then clears its tag and removes its Rigidbody.
 */
using UnityEngine;

public class spawnMotorista : MonoBehaviour
{
	public GameObject cloneAI;
	
	void Start ()
	{
		if(cloneAI==null)
		{
			cloneAI=Instantiate(Resources.Load("pedsAI/Model_M_Salesman"), transform.position , Quaternion.identity) as GameObject;
		}
		
		if(cloneAI!=null)
		{
			// Both lines assume the model carries PedsCYVEVIASegueWayPoint; otherwise they throw.
			cloneAI.GetComponent<PedsCYVEVIASegueWayPoint>().tipoMovimento=0;
			cloneAI.GetComponent<PedsCYVEVIASegueWayPoint>().tahSentado=true;
			// Parenting makes the model move with this object, and removing the Rigidbody keeps
			// physics from moving it independently.
			cloneAI.transform.SetParent(transform);
			cloneAI.tag="Untagged";
			Destroy(cloneAI.GetComponent<Rigidbody>());
		}
	}
}

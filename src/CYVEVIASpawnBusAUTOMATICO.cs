using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CYVEVIASpawnBusAUTOMATICO : MonoBehaviour {


	public GameObject carrosPraSpawn; 





	/// <summary>
	/// Places the bus at this marker's world position.
	/// </summary>
	public void SpawnAgora(){
	
	//Spawna Carro gerado
	Instantiate(carrosPraSpawn,transform.position,transform.rotation);

	
	}
	
	void OnTriggerEnter(Collider carroQueEntrou){
		
	}
	
	/// <summary>
	/// Hides the marker mesh so it shows only as a gizmo. This needs a Renderer on the same object.
	/// </summary>
	void Awake () 
	{

	//desliga mesh do spawner
	GetComponent<Renderer>().enabled=false;



	}
	
	IEnumerator SpawnAutomatico(float waitTime) {
		
		
		SpawnAgora();
		
		yield return new WaitForSeconds(waitTime);
		
	}
	
	
	
	void Start () { 
	
		// The coroutine spawns one bus at once; nothing repeats after the wait.
		StartCoroutine(SpawnAutomatico(3));
	
	}

	
	void OnDrawGizmos() {
		
		// Draws a blue cube at this transform's position
		Gizmos.color = Color.blue;
		Gizmos.DrawCube(transform.position,new Vector3(2,2,2));
		
		
	}
}

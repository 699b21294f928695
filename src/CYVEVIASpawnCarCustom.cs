/*
 * Spawns buses at this point through the traffic controller, using the same camera distance band
 * as the car spawners. Awake removes the spawner when no buses are allowed, and otherwise spawns
 * once if the camera is within the maximum distance. Start scales the interval and repeats
 * SpawnAgora every that many seconds, starting after five.
 */
using UnityEngine;

public class CYVEVIASpawnCarCustom : MonoBehaviour {

	public Transform proximoPathProAI;

	private SphereCollider spawnerCollider;

	private int intervaloPraSpawn = 20;

	public void SpawnAgora(){

		try{
			float distanciaDoPlayer = Vector3.Distance (transform.position, MEPAI_Traffic_System_Controller.transformCamera.position);

			if (distanciaDoPlayer < MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawn && distanciaDoPlayer > MEPAI_Traffic_System_Controller.minDistanciaDoPlayerPraSpawn) {
				SpawnCarrosAgora ();
			}
		} catch{

		}
	}

	void Awake(){

		// Int Range excludes its upper bound, so 20 becomes 15 to 24 before Start multiplies it by
		// the controller factor and truncates.
		intervaloPraSpawn = UnityEngine.Random.Range (intervaloPraSpawn - 5, intervaloPraSpawn + 5);  

		// Se nao tiver carros esse startpoint é destruido
		if (MEPAI_Traffic_System_Controller.maxBuses == 0) {
			Destroy (gameObject);
			return;
		}

		try{
			Destroy (GetComponent<Renderer> ());
		} catch{

		}

		float distanciaDoPlayer = Vector3.Distance (transform.position, MEPAI_Traffic_System_Controller.transformCamera.position);

		if (distanciaDoPlayer < MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawn) {
			SpawnCarrosAgora ();
		}

	}

	void SpawnCarrosAgora(){

		Vector3 posicaoDoQNodoAtual = transform.position;

		if(MEPAI_Traffic_System_Controller.useRealisticMovement){
			// With physics movement the bus appears one unit higher.
			posicaoDoQNodoAtual = new Vector3 (transform.position.x, transform.position.y + 1, transform.position.z); 	
		}

		MEPAI_Traffic_System_Controller.CYVEVIASpawnBusaoAgora (posicaoDoQNodoAtual, transform.rotation, proximoPathProAI, "TESTE");
	}

	void Start(){

		intervaloPraSpawn = (int)(MEPAI_Traffic_System_Controller.intervaloPraSpawnFator * intervaloPraSpawn);

		InvokeRepeating ("SpawnAgora", 5, intervaloPraSpawn);
	}

	void OnDrawGizmos(){

		Gizmos.color = Color.blue;
		Gizmos.DrawCube (transform.position, new Vector3 (2f, 2f, 2f));

	}
}

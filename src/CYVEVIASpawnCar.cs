/*
 * Places traffic cars at this point by passing its position, rotation and first path target to the
 * traffic controller. Awake randomizes the interval, removes the spawner when no cars are allowed,
 * and spawns once if the camera is near. Start then scales the interval and repeats SpawnAgora on
 * it.
 */
using UnityEngine;

public class CYVEVIASpawnCar : MonoBehaviour {

	public Transform proximoPathProAI;

	private SphereCollider spawnerCollider;

	public int intervaloPraSpawn = 5;

	public void SpawnAgora(){

		try{
			// Repeated spawns need the camera strictly inside the min–max band, so cars do not
			// appear right beside it.
			float distanciaDoPlayer = Vector3.Distance (transform.position, MEPAI_Traffic_System_Controller.transformCamera.position);

			if (distanciaDoPlayer < MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawn && distanciaDoPlayer > MEPAI_Traffic_System_Controller.minDistanciaDoPlayerPraSpawn) {
				SpawnCarrosAgora ();
			}
		} catch{

		}
	}
		
	void Awake(){

		// Int Range excludes its upper bound, so the default 5 becomes 4 to 8 before Start scales
		// it.
		intervaloPraSpawn = UnityEngine.Random.Range (intervaloPraSpawn - 1, intervaloPraSpawn + 4);  

		// Se nao tiver carros esse startpoint é destruido
		if (MEPAI_Traffic_System_Controller.maxCars == 0) {
			Destroy (gameObject);
			return;
		}
			
		try{
			Destroy (GetComponent<Renderer> ());
		} catch{

		}

		float distanciaDoPlayer = Vector3.Distance (transform.position, MEPAI_Traffic_System_Controller.transformCamera.position);

		// Only the upper limit applies here, so the first spawn at load may be close to the
		// camera.
		if (distanciaDoPlayer < MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawn) {
			SpawnCarrosAgora ();
		}

	}

	void SpawnCarrosAgora(){

		Vector3 posicaoDoQNodoAtual = transform.position;

		if(MEPAI_Traffic_System_Controller.useRealisticMovement){
			posicaoDoQNodoAtual = new Vector3 (transform.position.x, transform.position.y + 1, transform.position.z); 	
		}

		MEPAI_Traffic_System_Controller.CYVEVIASpawnCarroAgora (posicaoDoQNodoAtual, transform.rotation, proximoPathProAI);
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

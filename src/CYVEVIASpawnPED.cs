/*
 * Spawns pedestrians at this point through the traffic controller while the camera is within the
 * pedestrian distance band, skipping some attempts at random. Awake removes the spawner when no
 * pedestrians are allowed and picks its skip chance. Start scales the interval and calls
 * SpawnAgora at once, then repeatedly.
 */
using UnityEngine;

public class CYVEVIASpawnPED : MonoBehaviour {

	public Transform proximoPathProAI;

	public int intervaloPraSpawn = 5;

	private float chanceDePular = 20f;

	public void SpawnAgora(){

		try{
			float distanciaDoPlayer = Vector3.Distance (transform.position, MEPAI_Traffic_System_Controller.transformCamera.position);

			if (distanciaDoPlayer < MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawnPED && distanciaDoPlayer > MEPAI_Traffic_System_Controller.minDistanciaDoPlayerPraSpawnPED) {
				SpawnPedsAgora ();
			}
		} catch{

		}
	}
		
	void SpawnPedsAgora(){
		// Int Range gives 0 to 99, so a chance of 25.3 skips values 0 to 25, which is 26 attempts
		// in 100.
		bool pularEsseSpawn = UnityEngine.Random.Range (0, 100) < chanceDePular;

		if (!pularEsseSpawn) {
			MEPAI_Traffic_System_Controller.CYVEVIASpawnPedAgora (transform.position, transform.rotation, ref proximoPathProAI);
		}
	}

	void Awake(){
		if (MEPAI_Traffic_System_Controller.maxPeds == 0) {
			Destroy (gameObject);
			return;
		}

		chanceDePular = UnityEngine.Random.Range (10f, 60f);
		try{
			Destroy (GetComponent<Renderer> ());
		} catch{

		}
	}

	void Start(){

		intervaloPraSpawn = (int)(MEPAI_Traffic_System_Controller.intervaloPraSpawnFator * intervaloPraSpawn);

		InvokeRepeating ("SpawnAgora", 0, intervaloPraSpawn);
	}

	void OnDrawGizmos(){

		Gizmos.color = Color.magenta;
		Gizmos.DrawCube (transform.position, new Vector3 (2f, 2f, 2f));

	}
}

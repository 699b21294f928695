/*
 * Moves this object onto the main camera every frame and turns on at most one of three rain
 * objects to match MEPCONTROL's rain flag and type. Ambient sound objects are destroyed once at
 * start when MEPCONTROL.UsarEnviro reports true.
 */
using UnityEngine;

public class CyveviaChuva : MonoBehaviour {
	public GameObject chuvaLeve;
	public GameObject chuvaMedia;
	public GameObject chuvaPesada;
	public GameObject[] somDesativarComEnviro;
	private Transform targetASeguir;
	// Use this for initialization
	void Start () {
		targetASeguir = Camera.main.transform;
		// Any exception while checking or destroying is swallowed, leaving the sounds in place.
		try{
			if (MEPCONTROL.UsarEnviro()){
				foreach(GameObject somAtmosfera in somDesativarComEnviro){
					Destroy(somAtmosfera);
				}
			}
		}catch{
		}
	}
	// Update is called once per frame
	void Update () {
		transform.position = targetASeguir.position;
		if (MEPCONTROL.TahChovendo) {
			// Types other than 1, 2 or 3 leave whichever rain objects are active as they are.
			switch (MEPCONTROL.TipoChuva) {
			case 1:
				// Each change is guarded by activeInHierarchy so SetActive is called only when the
				// state differs.
				if (!chuvaLeve.activeInHierarchy) {
					chuvaLeve.SetActive (true);
				}
				if (chuvaMedia.activeInHierarchy) {
					chuvaMedia.SetActive (false);
				}
				if (chuvaPesada.activeInHierarchy) {
					chuvaPesada.SetActive (false);
				}
				break;
			case 2:
				if (chuvaLeve.activeInHierarchy) {
					chuvaLeve.SetActive (false);
				}
				if (!chuvaMedia.activeInHierarchy) {
					chuvaMedia.SetActive (true);
				}
				if (chuvaPesada.activeInHierarchy) {
					chuvaPesada.SetActive (false);
				}
				break;
			case 3:
				if (chuvaLeve.activeInHierarchy) {
					chuvaLeve.SetActive (false);
				}
				if (chuvaMedia.activeInHierarchy) {
					chuvaMedia.SetActive (false);
				}
				if (!chuvaPesada.activeInHierarchy) {
					chuvaPesada.SetActive (true);
				}
				break;
			}
		}else{
			// Not raining turns all three rain objects off.
			if (chuvaLeve.activeInHierarchy) {
				chuvaLeve.SetActive (false);
			}
			if (chuvaMedia.activeInHierarchy) {
				chuvaMedia.SetActive (false);
			}
			if (chuvaPesada.activeInHierarchy) {
				chuvaPesada.SetActive (false);
			}
		}
	}
}

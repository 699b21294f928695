using UnityEngine;

public class desativaBusaoEstacionado : MonoBehaviour {


	// Use this for initialization
	void Awake () {

		// A missing key counts as 0, so parked buses are removed unless the option was saved as
		// on.
		if (PlayerPrefs.GetInt ("onibusEstacionados", 0) == 0) {
			Destroy (gameObject);
		}
	}
}

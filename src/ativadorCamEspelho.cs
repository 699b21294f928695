using UnityEngine;

/// <summary>
/// Renders a mirror camera only on some frames to save work, and only when the mirror optimisation
/// setting is on.
/// </summary>
public class ativadorCamEspelho : MonoBehaviour {
public bool ehEspelhoImportante;
Camera cameraDoEspelhoAtual;
int contadorFrames;

void Awake () {
	cameraDoEspelhoAtual = GetComponent<Camera>();
	if(!cameraDoEspelhoAtual){
		Destroy (this);
	}
	
	// The setting defaults to 1, as on the options screen, so with no saved preference the
	// mirrors are optimised.
	if (PlayerPrefs.GetInt("otimizarEspelhos",1) == 0) {
		Destroy(this);
	}
	
}

// Update is called once per frame
void Update () {
	if(ehEspelhoImportante){
		// Important mirrors render every third frame, where the counter goes 0, 1, 2.
		if (contadorFrames >= 2 ) {
			contadorFrames = 0;
			cameraDoEspelhoAtual.enabled = true;
		} else {
			cameraDoEspelhoAtual.enabled = false;
		}
	}else{
		// Other mirrors render every fourth frame.
		if (contadorFrames >= 3 ) {
			contadorFrames = 0;
			cameraDoEspelhoAtual.enabled = true;
		} else {
			cameraDoEspelhoAtual.enabled = false;
		}
	}
	contadorFrames++;
}
}

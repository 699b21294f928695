/*
 * Turns a mirror camera on only while this object's renderer is visible to some camera; with no
 * camera assigned it logs an error and removes itself.
 */
using UnityEngine;

public class AtivaDesativaEspelhoAutomatico : MonoBehaviour {

public Camera cameraToDisable;

void Awake () {

	if (!cameraToDisable) {
		Debug.LogError ( "Faltou add a camera no espelho " + gameObject.name);
		Destroy (this);
	}
}

void OnBecameVisible () {

	cameraToDisable.enabled = true;
}

void OnBecameInvisible () {

	cameraToDisable.enabled = false;
}
}

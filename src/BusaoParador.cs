/*
 * Tracks whether this vehicle is inside a trigger tagged CYVEVIABusStop: entering records the
 * stop's component and sets the entered flag, while leaving or disabling clears the component and
 * resets the flags.
 */
using UnityEngine;

public class BusaoParador : MonoBehaviour {

public NovoAI_SegueWaypoint scriptAI;
bool entrouNoPonto, tahEsperando, saiuDoPonto;
CYVEVIABusStop scriptPonto;


void Awake () {
	// Falls back to a component on the same object when none was assigned in the inspector.
	if(scriptAI == null){
		scriptAI = GetComponent<NovoAI_SegueWaypoint>();
	}
}

void OnTriggerEnter (Collider c) {
	if (!c.CompareTag("CYVEVIABusStop")) {
        return;
    }
    entrouNoPonto = true;
    tahEsperando=false;
    saiuDoPonto = false;
    try{
        scriptPonto = c.GetComponent<CYVEVIABusStop>();
    }catch{}
}
void OnTriggerExit (Collider c) {
	if (!c.CompareTag("CYVEVIABusStop")) {
        return;
    }
    entrouNoPonto = false;
    tahEsperando=false;
    saiuDoPonto = true;
    scriptPonto = null;
}
void Update () {

}
void OnDisable () {
	entrouNoPonto = false;
    tahEsperando=false;
    saiuDoPonto = false;
    scriptPonto = null;
}

}

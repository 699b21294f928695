/*
 * Shows objPraDesativar while a Player-tagged collider is inside this trigger and hides it when it
 * leaves; Z and X grow or shrink the trigger sphere by 100.
 */
using UnityEngine;

public class AtivaDesativaObjetoViaTrigger : MonoBehaviour {
public GameObject objPraDesativar;
public float distanciaPraChecar;
public SphereCollider c;
const string strTagPlayer = "Player";
void Update () {
		if (Input.GetKeyUp(KeyCode.Z)) {
			// Both keys act on release, so each press changes the radius once.
			distanciaPraChecar += 100;
			c.radius = distanciaPraChecar;
		} else if (Input.GetKeyUp(KeyCode.X)) {
			distanciaPraChecar -= 100;
			c.radius = distanciaPraChecar;
		}
}
void AtivaObj(bool ativar){
	objPraDesativar.SetActive(ativar);
}
void OnTriggerEnter(Collider quemEntrou){
    if(quemEntrou.CompareTag(strTagPlayer)){
        AtivaObj(true);
    }
}
void OnTriggerExit(Collider quemEntrou){
	if(quemEntrou.CompareTag(strTagPlayer)){
	    AtivaObj(false);
    }
}

}

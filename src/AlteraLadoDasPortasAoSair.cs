/*
 * When a Player-tagged collider leaves this trigger, copies this object's proximoPontoEhEsquerda
 * flag onto that collider's CYVEVIAControlesBus; any exception there, such as a missing component,
 * is swallowed.
 */
using UnityEngine;

public class AlteraLadoDasPortasAoSair : MonoBehaviour {

public bool proximoPontoEhEsquerda;
CYVEVIAControlesBus scriptControlesBus;
void OnTriggerExit(Collider bus) {
		if (bus.CompareTag("Player")) {
			try{
                scriptControlesBus = bus.GetComponent<CYVEVIAControlesBus>();
                scriptControlesBus.proximoPontoEhEsquerda = proximoPontoEhEsquerda;
                Debug.Log("Alterou o proximo ponto para esquerda? " + proximoPontoEhEsquerda);
			}catch{}

		}
	}

}

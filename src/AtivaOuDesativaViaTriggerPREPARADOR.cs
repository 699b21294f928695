/*
 * At start, wraps this object in a new parent placed at its pose and attaches an
 * AtivaDesativaObjetoLonge there, feeding it this object's child mesh renderers and a 100-unit
 * distance.
 */
using UnityEngine;

public class AtivaOuDesativaViaTriggerPREPARADOR : MonoBehaviour {


float distanciaDoTrigger = 100f;

void Start () {
	GameObject goAtivador = new GameObject();
		goAtivador.layer = 30; //ignora raycast
       	goAtivador.transform.position = transform.position;
       	goAtivador.transform.rotation = transform.rotation;
       	goAtivador.transform.parent = transform.parent;
       	// The new parent already sits at this object's pose and in its old parent, so reparenting
       	// leaves the world position unchanged.
       	transform.parent = goAtivador.transform;
       	AtivaDesativaObjetoLonge scriptAtivaObjLonge = goAtivador.AddComponent<AtivaDesativaObjetoLonge>();
       scriptAtivaObjLonge.objPraDesativar = transform.gameObject;
       scriptAtivaObjLonge.listaDeRenderers = transform.GetComponentsInChildren<MeshRenderer>();
       scriptAtivaObjLonge.distanciaPraChecar = distanciaDoTrigger;
}
}

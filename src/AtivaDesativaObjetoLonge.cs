/*
 * At a random interval of 0.5 to 2 seconds, enables the listed mesh renderers when the main camera
 * is within distanciaPraChecar of this object and disables them otherwise.
 */
using UnityEngine;
using System.Collections;


public class AtivaDesativaObjetoLonge : MonoBehaviour {
public GameObject objPraDesativar;
public MeshRenderer[] listaDeRenderers;
public float distanciaPraChecar;
const string strfuncaoDeAtivar = "AtivaOuDesativa";

void AtivaOuDesativa(){
    // Strict less-than: a camera exactly at the distance counts as far.
    bool mudarEnabled = Vector3.Distance(transform.position,Camera.main.transform.position)<distanciaPraChecar;
    int i;
    for(i = 0; i < listaDeRenderers.Length; i++){
        try{ listaDeRenderers[i].enabled = mudarEnabled;  }
        catch{}
    }
}

void Start () {
    StartCoroutine(ProcessaAtivacao());
}

IEnumerator ProcessaAtivacao () {
    //Eu sei q eh feio, mas assim evita q funcaoDeAtivar fique open()
    for(;;){
        AtivaOuDesativa();
        yield return new WaitForSeconds(Random.Range(0.5f,2.0f));
    }
}




}

/*
 * Keeps its object only if a random draw from 0 to numeroMaximo-1 is at most soFicaSeForMenorQue:
 * with the defaults, 101 of 10000 draws keep it.
 */
using UnityEngine;

public class ApareceDeVezEmNunca : MonoBehaviour {
public int numeroMaximo=10000;
public int soFicaSeForMenorQue=100;
// Use this for initialization
void Awake () {

	int sorteio = Random.Range(0,numeroMaximo);
	Debug.Log(gameObject.name + " sorteio: "+sorteio);
	if( soFicaSeForMenorQue < sorteio){
		Destroy(gameObject);
	}
		
}

}

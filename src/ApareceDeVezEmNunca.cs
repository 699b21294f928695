using UnityEngine;

/// <summary>
/// Keeps the object only on a rare random draw.
/// </summary>
public class ApareceDeVezEmNunca : MonoBehaviour {
public int numeroMaximo=10000;
public int soFicaSeForMenorQue=100;
// Use this for initialization
void Awake () {

	int n = Random.Range(0,numeroMaximo);
	Debug.Log(gameObject.name + " sorteio: "+n);
	// With the defaults, draws from 0 to 9999 survive only when 100 or less, about 1 percent.
	if( soFicaSeForMenorQue < n){
		Destroy(gameObject);
	}
		
}

}

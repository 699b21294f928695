/*
 * At load, turns each group of traffic objects on or off according to whether the saved maximum
 * count for cars, pedestrians or buses is above zero.
 */
using UnityEngine;

public class AtivaTrafegoStart : MonoBehaviour {

public GameObject[] objsDoTrafegoCarros;
public GameObject[] objsDoTrafegoPeds;
public GameObject[] objsDoTrafegoOnibus;
bool trafegoCarrosAtivo;
bool trafegoPedsAtivo;
bool trafegoOnibusAtivo;

// Use this for initialization
void Awake () {
// PlayerPrefs.GetInt returns 0 for a missing key, so a group stays off until a positive maximum
// has been saved.
trafegoCarrosAtivo = PlayerPrefs.GetInt(MEPAI_Traffic_System_Controller.playerMaxCars)>0;
trafegoPedsAtivo = PlayerPrefs.GetInt(MEPAI_Traffic_System_Controller.playerMaxPeds)>0;
trafegoOnibusAtivo = PlayerPrefs.GetInt(MEPAI_Traffic_System_Controller.playerMaxBuses)>0;


foreach(GameObject o in objsDoTrafegoCarros){
try{
	o.SetActive(trafegoCarrosAtivo);
}catch{}	
}
foreach(GameObject o in objsDoTrafegoPeds){
try{
	o.SetActive(trafegoPedsAtivo);
}catch{}	
}
foreach(GameObject o in objsDoTrafegoOnibus){
try{
	o.SetActive(trafegoOnibusAtivo);
}catch{}	
}
}

}

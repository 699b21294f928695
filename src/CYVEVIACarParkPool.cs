/*
 * Keeps a static, shared pool of inactive parked-car objects built from Resources prefabs. Awake
 * reads the player's stored parked-car percentage, scales the hard cap into maxParkedCars and
 * fills the pool. The static methods then hand out cars from the front of the list and take them
 * back at the end, deactivated. When the percentage is zero the list is never created, so each
 * pool method first returns early on maxParkedCars being zero to stay off the null list. Awake
 * must run before any other pool call.
 */
using UnityEngine;
using System.Collections.Generic;

public class CYVEVIACarParkPool : MonoBehaviour {
	/// <summary>
	/// Upper bound that Awake scales by the stored percentage; at 100 percent it gives 300 cars.
	/// </summary>
	private const int maxParkedCarsHardCoded = 300;
	/// <summary>
	/// Replaced in Awake before the pool is built; zero means parked cars are turned off.
	/// </summary>
	public static int maxParkedCars = 200;
	public static float porcentagemParkedCars = 100f;
	public static float minDistFromCameraParkedCar = 300f;
	public static float maxDistFromCameraParkedCar = 600f;
	public static float timeToCheckDistParkedCar = 5f;
	public static bool podeSpawnarPertoPqReposicionouOBus = false;
	public static Transform curCamera;

	public static List<GameObject> poolParkedCars;

	public static GameObject ReturnRandomParkedCar(){
		GameObject objTemp = null;
		// Integer Random.Range excludes the upper bound, so 0 to 16 selects one of the seventeen
		// cases.
		int tipoCarro = Random.Range (0, 17);
		switch (tipoCarro) {
		case 0:
			objTemp = Instantiate (Resources.Load("parkedCars/Compact_1A"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 1:
			objTemp = Instantiate (Resources.Load("parkedCars/Compact_2A"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 2:
			objTemp = Instantiate (Resources.Load("parkedCars/Compact_2B"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 3:
			objTemp = Instantiate (Resources.Load("parkedCars/Coupe_1A"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 4:
			objTemp = Instantiate (Resources.Load("parkedCars/Coupe_1B"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 5:
			objTemp = Instantiate (Resources.Load("parkedCars/Coupe_1C"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 6:
			objTemp = Instantiate (Resources.Load("parkedCars/Coupe_2A"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 7:
			objTemp = Instantiate (Resources.Load("parkedCars/Interceptor_1A"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 8:
			objTemp = Instantiate (Resources.Load("parkedCars/Interceptor_2A"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 9:
			objTemp = Instantiate (Resources.Load("parkedCars/Compact_1A"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 10:
			objTemp = Instantiate (Resources.Load("parkedCars/Van_1A"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 11:
			objTemp = Instantiate (Resources.Load("parkedCars/Sedan_1A"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 12:
			objTemp = Instantiate (Resources.Load("parkedCars/Sedan_2A"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 13:
			objTemp = Instantiate (Resources.Load("parkedCars/Sedan_3A"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 14:
			objTemp = Instantiate (Resources.Load("parkedCars/Sedan_4A"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 15:
			objTemp = Instantiate (Resources.Load("parkedCars/Sedan_4B"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		case 16:
			objTemp = Instantiate (Resources.Load("parkedCars/Taxi_1B"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		}
		// If loading or instantiating gave null, SetActive throws and the catch lets null be
		// returned, which the pool builder skips.
		try{
			objTemp.SetActive (false);
		}catch{}
		return objTemp;
	}

	public static void CreateRandomParkedCarsPool(){//quantidade maxima de parked cars
		poolParkedCars = new List<GameObject> ();
		for (int i = 0; i < maxParkedCars; i++) {
			GameObject objTemp = CYVEVIACarParkPool.ReturnRandomParkedCar ();
			// Failed loads are dropped, so the pool can end up smaller than maxParkedCars.
			if (objTemp != null) {
				poolParkedCars.Add (objTemp);
			}
		}
	}

	public static GameObject GetParkedCarFromPool(){
		if (maxParkedCars == 0) {
			return null;
		}
		// Takes from the front while returned cars go to the back, so reuse cycles through the
		// list.
		if (poolParkedCars.Count > 0) {
			GameObject obj = poolParkedCars [0];
			poolParkedCars.RemoveAt (0);
			return obj;
		}
		return null;
	}
	public static void PutParkedCarIntoPool (GameObject obj){
		if (maxParkedCars == 0) {
			return;
		}
		poolParkedCars.Add (obj);
		try{
			obj.SetActive(false);
		}catch{}
	}
	public static void ClearParkedCarPool(){
		if (maxParkedCars == 0) {
			return;
		}
		// Walks backwards so RemoveAt never shifts an index still to be visited.
		for (int i = (poolParkedCars.Count - 1); i >= 0; i--) {
			GameObject obj = poolParkedCars [i];
			poolParkedCars.RemoveAt(i);
			Destroy (obj);
		}
		poolParkedCars = null;
	}

	void Awake(){
		CYVEVIACarParkPool.curCamera = Camera.main.transform;
		// The stored value is a whole percent turned into a fraction, 1 when unset; a stored 50
		// gives 0.5 and a cap of 150.
		CYVEVIACarParkPool.porcentagemParkedCars = (PlayerPrefs.GetInt ("porcentagemCarrosEstacionados", 100) * 0.01f);
		if (CYVEVIACarParkPool.porcentagemParkedCars == 0f) {
			CYVEVIACarParkPool.maxParkedCars = 0;
			// Leaves the pool list unbuilt, which is why the other methods test for zero first.
			return;
		} else {
			CYVEVIACarParkPool.maxParkedCars = (int)(maxParkedCarsHardCoded * CYVEVIACarParkPool.porcentagemParkedCars);
			CYVEVIACarParkPool.CreateRandomParkedCarsPool ();
		}
	}

	public static void RemoveParkedCar(GameObject carro){
		if (CYVEVIACarParkPool.maxParkedCars == 0) {
			return;
		}
		CYVEVIACarParkPool.PutParkedCarIntoPool (carro);
	}

}

/*
 * Parking spot that shows a pooled parked car while the camera is within CYVEVIACarParkPool's
 * distance band. It returns the car to the pool when the camera leaves or the spot is disabled.
 * Awake thins out spots at random, and each surviving spot then polls the camera distance. On
 * continuous maps a car appears only once the spot's parent tile reports it has snapped into
 * place.
 */
using UnityEngine;

public class CYVEVIACarPark : MonoBehaviour
{
	private GameObject carObj;

	private bool hasInstantiated;

	private Transform cenaPai;

	private CYVEVIATile scriptCyveviaTileCenaPai;

	private bool jaProcurouORoot;

	private bool podeSpawnarNoInicio = true;

	private void Awake()
	{
		if (CYVEVIACarParkPool.maxParkedCars == 0)
		{
			Destroy(gameObject);
		}
		else if (Random.Range(0.01f, 1f) > CYVEVIACarParkPool.porcentagemParkedCars)
		{
			Destroy(gameObject);
		}
		else
		{
			// The interval is timeToCheckDistParkedCar ±30%; e.g. 2 s gives 1.6–2.6 s, so spots do
			// not poll together.
			InvokeRepeating("CheckDistFromCamera", Random.Range(0.8f, 1.3f), Random.Range(CYVEVIACarParkPool.timeToCheckDistParkedCar * 0.8f, CYVEVIACarParkPool.timeToCheckDistParkedCar * 1.3f));
		}
	}

	private void OnDisable()
	{
		EscondeCarro();
	}

	private void CheckDistFromCamera()
	{
		if (Vector3.Distance(CYVEVIACarParkPool.curCamera.position, transform.position) < CYVEVIACarParkPool.maxDistFromCameraParkedCar)
		{
			// Inside the minimum distance, a car is shown only on the first check or while the
			// bus-reposition flag is set, so cars do not appear in plain view.
			if (Vector3.Distance(CYVEVIACarParkPool.curCamera.position, transform.position) > CYVEVIACarParkPool.minDistFromCameraParkedCar || podeSpawnarNoInicio || CYVEVIACarParkPool.podeSpawnarPertoPqReposicionouOBus)
			{
				MostraCarro();
			}
		}
		else
		{
			EscondeCarro();
		}
		// Cleared after the first check, whatever its result.
		podeSpawnarNoInicio = false;
	}

	/// <summary>
	/// Searches up to four parents for the CYVEVIATile; marks the search done even when none is found,
	/// so it is not repeated.
	/// </summary>
	private void ProcuraORoot()
	{
		cenaPai = transform.parent;
		scriptCyveviaTileCenaPai = cenaPai.GetComponent<CYVEVIATile>();
		if (scriptCyveviaTileCenaPai != null)
		{
			jaProcurouORoot = true;
			return;
		}
		cenaPai = transform.parent.parent;
		scriptCyveviaTileCenaPai = cenaPai.GetComponent<CYVEVIATile>();
		if (scriptCyveviaTileCenaPai != null)
		{
			jaProcurouORoot = true;
			return;
		}
		cenaPai = transform.parent.parent.parent;
		scriptCyveviaTileCenaPai = cenaPai.GetComponent<CYVEVIATile>();
		if (scriptCyveviaTileCenaPai != null)
		{
			jaProcurouORoot = true;
			return;
		}
		cenaPai = transform.parent.parent.parent.parent;
		scriptCyveviaTileCenaPai = cenaPai.GetComponent<CYVEVIATile>();
		if (scriptCyveviaTileCenaPai != null)
		{
			jaProcurouORoot = true;
		}
		else
		{
			jaProcurouORoot = true;
		}
	}

	private void MostraCarro()
	{
		if (hasInstantiated)
		{
			return;
		}
		if (MEPCONTROL.ehMapaContinuo)
		{
			if (!jaProcurouORoot)
			{
				ProcuraORoot();
			}
			try
			{
				if (!scriptCyveviaTileCenaPai.jaEncaixouOTile)
				{
					return;
				}
			}
			catch
			{
				// With no tile found the reference is null, so this throws and the spot stays
				// empty.
				return;
			}
		}
		carObj = CYVEVIACarParkPool.GetParkedCarFromPool();
		if (carObj)
		{
			carObj.transform.position = transform.position;
			carObj.transform.rotation = transform.rotation;
			carObj.SetActive(true);
			hasInstantiated = true;
			if (podeSpawnarNoInicio || CYVEVIACarParkPool.podeSpawnarPertoPqReposicionouOBus)
			{
				// Five seconds later the shared reposition flag is cleared for every spot.
				Invoke("ResetaVariavelSpawnPerto", 5f);
			}
		}
	}

	private void ResetaVariavelSpawnPerto()
	{
		CYVEVIACarParkPool.podeSpawnarPertoPqReposicionouOBus = false;
	}

	private void EscondeCarro()
	{
		if (hasInstantiated && carObj)
		{
			// Hands the car back to the pool; clearing hasInstantiated lets MostraCarro fetch a
			// new one later.
			CYVEVIACarParkPool.RemoveParkedCar(carObj);
			carObj = null;
			hasInstantiated = false;
		}
	}
}

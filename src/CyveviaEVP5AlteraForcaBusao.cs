/*
 * Sets per-gear limits on an EVP VehicleController from the gear that VehicleAudioCyvevia reports.
 * Start saves the controller's drive force, top speed and curve shape as defaults, optionally
 * builds per-gear tables from gear ratios, and applies the first gear. Each Update indexes the
 * tables with m_gear minus one and falls back to the saved defaults when that throws.
 */
using UnityEngine;
using EVP;

public class CyveviaEVP5AlteraForcaBusao : MonoBehaviour
{
	public VehicleController scriptController;
	public VehicleAudioCyvevia scriptAudio;

	float defMaxDriveForce;
	float defMaxSpeedForward;
	float defForceCurveShape;

	public float [] gearRatios;
	public float [] maxDriveForces;
	public float [] maxSpeedForwards;
	[Range(0.0001f, 0.9999f)]
	public float [] forceCurveShapes;

	public bool autoGenerateRatios = true;


	void Awake()
	{
		if(scriptController == null)
		{
			scriptController = GetComponent<VehicleController>();
		}

		if(scriptAudio == null)
		{
			scriptAudio = GetComponent<VehicleAudioCyvevia>();
		}
	}


	void Start ()
	{
		defMaxDriveForce = scriptController.maxDriveForce;
		defMaxSpeedForward = scriptController.maxSpeedForward;
		defForceCurveShape = scriptController.forceCurveShape;

		if(autoGenerateRatios == true)
		{
			// Only an empty array gets the six built-in ratios; a filled one from the inspector is
			// kept.
			if(gearRatios.Length == 0) //se estiver zero, é pq não foi setada nenhuma ratio
			{
				gearRatios = new float[6];

				gearRatios[0] = 3.0f;
				gearRatios[1] = 2.0f;
				gearRatios[2] = 1.5f;
				gearRatios[3] = 1.1f;
				gearRatios[4] = 0.84f;
				gearRatios[5] = 0.7f;
			}

			if(forceCurveShapes.Length == 0) //se estiver zero, é pq não foi setada nenhuma ratio
			{
				forceCurveShapes = new float[6];

				forceCurveShapes[0] = 0.02f;
				forceCurveShapes[1] = 0.08f;
				forceCurveShapes[2] = 0.1f;
				forceCurveShapes[3] = 0.2f;
				forceCurveShapes[4] = 0.2f;
				forceCurveShapes[5] = 0.2f;
			}





			// Force scales up and top speed down by each ratio. Example: a default force of 10000
			// and top speed of 30 give 30000 and 10 for ratio 3.0, and 7000 and about 42.9 for
			// ratio 0.7.
			maxDriveForces = new float [gearRatios.Length];
			maxSpeedForwards = new float [gearRatios.Length];

			for (int i = 0; i < gearRatios.Length; i++)
			{
				maxDriveForces[i] = defMaxDriveForce * gearRatios[i];
				maxSpeedForwards[i] = defMaxSpeedForward / gearRatios[i];
			}
		}


		// With autoGenerateRatios off, these arrays must already have entries, or index 0 throws
		// here in Start.
		scriptController.maxDriveForce = maxDriveForces[0];
		scriptController.maxSpeedForward = maxSpeedForwards[0];
		scriptController.forceCurveShape = forceCurveShapes[0];
	}

	void Update ()
	{
		try
		{
			// m_gear 1 maps to index 0. A gear of 0, or one beyond any table's length, throws and
			// the catch restores the saved defaults; forceCurveShapes is not resized, so it can be
			// shorter than the other two tables.
			int marchaAtual = scriptAudio.m_gear-1;

			scriptController.maxDriveForce = maxDriveForces[marchaAtual];
			scriptController.maxSpeedForward = maxSpeedForwards[marchaAtual];
			scriptController.forceCurveShape = forceCurveShapes[marchaAtual];

		}
		catch
		{
			scriptController.maxDriveForce = defMaxDriveForce;
			scriptController.maxSpeedForward = defMaxSpeedForward;
			scriptController.forceCurveShape = defForceCurveShape;
		}
	}
}

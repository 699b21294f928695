/*
 * Two-gear form of the per-gear limit script. Start saves the controller's drive force and top
 * speed and, when useAutomatedLimits is set, derives the gear 1 and gear 2 limits as fractions of
 * them. Update picks limits by m_gear: gear 1, gear 2, or the saved defaults for any other value.
 */
using UnityEngine;
using EVP;

/// <summary>
/// Versão rápida e sem otimização de CyveviaEVP5AlteraForcaBusao.
/// </summary>
public class CyveviaEVP5AlteraForcaBusao2 : MonoBehaviour
{
	public VehicleController scriptController;
	public VehicleAudioCyvevia scriptAudio;

	float defMaxDriveForce;
	float defMaxSpeedForward;
	float defForceCurveShape;

	public float maxDriveForceGear1, maxSpeedForwardGear1;
	public float forceCurveShape1;

	public float maxDriveForceGear2, maxSpeedForwardGear2;
	public float forceCurveShape2;

	public bool useAutomatedLimits = true;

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

		if(useAutomatedLimits)
		{
			// Example: a default force of 10000 and top speed of 30 give 7000 and 24 for gear 1,
			// and 8000 and 27 for gear 2.
			maxDriveForceGear1 = defMaxDriveForce * 0.7f;
			maxSpeedForwardGear1 = defMaxSpeedForward * 0.8f;
			forceCurveShape1 = defForceCurveShape * 0.5f;

			maxDriveForceGear2 = defMaxDriveForce * 0.8f;
			maxSpeedForwardGear2 = defMaxSpeedForward * 0.9f;
			forceCurveShape2 = defForceCurveShape * 0.75f;
		}
	}

	void Update ()
	{
		switch(scriptAudio.m_gear)
		{
			case 1:
				scriptController.maxDriveForce = maxDriveForceGear1;
				scriptController.maxSpeedForward = maxSpeedForwardGear1;
				break;

			case 2:
				scriptController.maxDriveForce = maxDriveForceGear2;
				scriptController.maxSpeedForward = maxSpeedForwardGear2;
				break;

			// Any gear other than 1 or 2, including 0, restores the values saved in Start.
			default:
				scriptController.maxDriveForce = defMaxDriveForce;
				scriptController.maxSpeedForward = defMaxSpeedForward;
				break;
		}
	}
}

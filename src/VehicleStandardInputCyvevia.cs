using UnityEngine;

namespace EVP
{
	/// <summary>
	/// Entrada do ônibus EVP: a cada quadro passa ao VehicleController os comandos que
	/// CyveviaMobileControls calculou. O acelerador só age com o ônibus ligado e engatado: em D
	/// (NDR 1) para a frente, em R (NDR 2) para trás; o freio de mão vem do ônibus.
	/// </summary>
	public class VehicleStandardInputCyvevia : MonoBehaviour
	{
		public VehicleController target;
		private CYVEVIAControlesBus scriptControlesBus;

		void OnEnable()
		{
			if (target == null)
				target = GetComponent<VehicleController>();
			scriptControlesBus = GetComponent<CYVEVIAControlesBus>();
		}

		void FixedUpdate()
		{
			if (target == null || scriptControlesBus != null && !scriptControlesBus.enabled)
				return;
			float sentido = 1f;
			if (scriptControlesBus != null)
				sentido = !scriptControlesBus.onibusLigado ? 0f : scriptControlesBus.NDR == 1 ? 1f : scriptControlesBus.NDR == 2 ? -1f : 0f;

			target.steerInput = Mathf.Clamp(CyveviaMobileControls.inputVolante, -1f, 1f);
			target.throttleInput = Mathf.Clamp01(CyveviaMobileControls.inputAcelerador) * sentido;
			target.brakeInput = Mathf.Clamp01(CyveviaMobileControls.inputFreio);
			target.handbrakeInput = scriptControlesBus != null && scriptControlesBus.freioDeMaoAtivado ? 1f : 0f;
		}
	}
}

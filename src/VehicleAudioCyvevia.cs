using UnityEngine;

namespace EVP
{
	/// <summary>
	/// Som do motor do ônibus EVP. Simula a marcha e a rotação pela velocidade: cada marcha cobre
	/// uma faixa igual até velocidadeMaxima (m/s), e a rotação sobe da marcha lenta até maxRpm
	/// dentro da faixa. m_gear vale -1 em ré, 0 parado e 1 em diante nas marchas à frente.
	/// </summary>
	public class VehicleAudioCyvevia : MonoBehaviour
	{
		[System.Serializable]
		public class Motor
		{
			public float idleRpm = 600f;
			public float maxRpm = 2500f;
			public int marchas = 6;
			public float velocidadeMaxima = 25f;
			public AudioClip somMotor;
			public float pitchMinimo = 0.6f;
			public float pitchMaximo = 1.6f;
		}

		public Motor engine = new Motor();
		public int m_gear;
		public float simulatedEngineRpm;

		private VehicleController vehicle;
		private CYVEVIAControlesBus onibus;
		private AudioSource fonteMotor;

		void OnEnable()
		{
			vehicle = GetComponent<VehicleController>();
			onibus = GetComponent<CYVEVIAControlesBus>();
			if (engine.somMotor != null && fonteMotor == null)
			{
				fonteMotor = gameObject.AddComponent<AudioSource>();
				fonteMotor.clip = engine.somMotor;
				fonteMotor.loop = true;
			}
		}

		void Update()
		{
			if (vehicle == null)
				return;
			float velocidade = vehicle.speed;
			float faixa = engine.velocidadeMaxima / engine.marchas;
			float naMarcha;
			if (velocidade < -0.1f)
			{
				m_gear = -1;
				naMarcha = Mathf.Clamp01(-velocidade / faixa);
			}
			else if (velocidade < 0.1f && vehicle.throttleInput <= 0f)
			{
				m_gear = 0;
				naMarcha = 0f;
			}
			else
			{
				m_gear = Mathf.Clamp(Mathf.FloorToInt(velocidade / faixa) + 1, 1, engine.marchas);
				naMarcha = Mathf.Clamp01((velocidade - (m_gear - 1) * faixa) / faixa);
			}
			// Com o motor do ônibus desligado a rotação é 0 e o motor fica em silêncio.
			bool motorLigado = onibus == null || onibus.motorLigado;
			simulatedEngineRpm = motorLigado ? Mathf.Lerp(engine.idleRpm, engine.maxRpm, naMarcha) : 0f;

			if (fonteMotor == null)
				return;
			if (motorLigado != fonteMotor.isPlaying)
			{
				if (motorLigado) fonteMotor.Play(); else fonteMotor.Stop();
			}
			fonteMotor.pitch = Mathf.Lerp(engine.pitchMinimo, engine.pitchMaximo, simulatedEngineRpm / engine.maxRpm);
		}
	}
}

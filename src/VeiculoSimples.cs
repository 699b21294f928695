using UnityEngine;

/// <summary>
/// Ônibus de mod com quatro WheelColliders (0 dianteira esquerda, 1 dianteira direita, 2 traseira
/// esquerda, 3 traseira direita). Lê os comandos de CyveviaMobileControls: o torque vai para as
/// rodas traseiras, o volante esterça as dianteiras e o freio age nas quatro. A estabilidade
/// empurra o chassi para baixo com estabilidadeForca e corta a derrapagem lateral em proporção a
/// estabilidadeXvel. As rodas visíveis giram com a pose dos colisores em torno do pivô do centro
/// da roda, o pai de cada MeshRodas.
/// </summary>
public class VeiculoSimples : MonoBehaviour
{
	public int torque = 2500;
	public int estabilidadeForca = 1500;
	public int estabilidadeXvel = 1000;
	public float anguloMaximoVolante = 35f;
	public float torqueFreio = 6000f;
	public Transform[] MeshRodas = new Transform[4];
	public WheelCollider[] ColisorRodas = new WheelCollider[4];

	private Rigidbody corpoRigido;

	void Awake()
	{
		corpoRigido = GetComponent<Rigidbody>();
	}

	void FixedUpdate()
	{
		float volante = Mathf.Clamp(CyveviaMobileControls.inputVolante, -1f, 1f);
		float acelerador = Mathf.Clamp01(CyveviaMobileControls.inputAcelerador);
		float freio = Mathf.Clamp01(CyveviaMobileControls.inputFreio);

		for (int i = 0; i < ColisorRodas.Length; i++)
		{
			WheelCollider roda = ColisorRodas[i];
			if (roda == null)
				continue;
			if (i < 2)
				roda.steerAngle = volante * anguloMaximoVolante;
			else
				roda.motorTorque = acelerador * torque;
			roda.brakeTorque = freio * torqueFreio;

			if (i < MeshRodas.Length && MeshRodas[i] != null)
			{
				Vector3 posicao;
				Quaternion rotacao;
				roda.GetWorldPose(out posicao, out rotacao);
				MeshRodas[i].parent.rotation = rotacao;
			}
		}

		if (corpoRigido != null)
		{
			corpoRigido.AddForce(-transform.up * estabilidadeForca);
			Vector3 velocidadeLocal = transform.InverseTransformDirection(corpoRigido.velocity);
			float corte = Mathf.Clamp01(estabilidadeXvel * Time.fixedDeltaTime / Mathf.Max(corpoRigido.mass, 1f));
			corpoRigido.AddForce(transform.right * -velocidadeLocal.x * corte, ForceMode.VelocityChange);
		}
	}
}

using UnityEngine;

/// <summary>
/// Câmera principal. F1 é a do motorista, presa em PosicaoCamF1; a dos botões do painel fica no
/// mesmo lugar olhando para o painel; F2 é a do salão, dentro do ônibus; F3 orbita o ônibus (Target)
/// por fora. Com podeMoverCamera, o mouse (botão esquerdo segurado) gira a vista, e os botões de
/// girar viram a câmera de 45 em 45 graus.
/// </summary>
public class MouseOrbitCSHARP : MonoBehaviour
{
	public enum TipoCamera
	{
		camInterna,
		camBotoesPainel,
		camSalao,
		camExterna
	}
	public static TipoCamera CYVEVIA_SelCamera = TipoCamera.camInterna;

	public Transform Target;
	public Transform PosicaoCamF1;
	public bool podeMoverCamera = true;
	public Vector3 posicaoCamSalao = new Vector3(0f, 2.3f, -1f);
	public float distanciaExterna = 15f;
	public float alturaExterna = 3f;
	public float velocidadeMouse = 120f;
	public float anguloPainel = 35f;

	private float giroX;
	private float giroY;

	void Start()
	{
		CameraF1();
	}

	void LateUpdate()
	{
		if (Target == null)
			return;
		if (podeMoverCamera && Input.GetMouseButton(0))
		{
			giroX += Input.GetAxis("Mouse X") * velocidadeMouse * Time.deltaTime;
			giroY = Mathf.Clamp(giroY - Input.GetAxis("Mouse Y") * velocidadeMouse * Time.deltaTime, -60f, 60f);
		}
		Quaternion giro = Quaternion.Euler(giroY, giroX, 0f);
		switch (CYVEVIA_SelCamera)
		{
			case TipoCamera.camInterna:
			case TipoCamera.camBotoesPainel:
				if (PosicaoCamF1 != null)
				{
					transform.position = PosicaoCamF1.position;
					transform.rotation = PosicaoCamF1.rotation * giro;
				}
				break;
			case TipoCamera.camSalao:
				transform.position = Target.TransformPoint(posicaoCamSalao);
				transform.rotation = Target.rotation * giro;
				break;
			case TipoCamera.camExterna:
				Quaternion rotacao = Target.rotation * giro;
				transform.position = Target.position + rotacao * new Vector3(0f, alturaExterna, -distanciaExterna);
				transform.LookAt(Target.position + Vector3.up * alturaExterna);
				break;
		}
	}

	void Seleciona(TipoCamera camera, float anguloInicialY)
	{
		CYVEVIA_SelCamera = camera;
		MEPCONTROL.ehCameraInterna = camera != TipoCamera.camExterna;
		giroX = 0f;
		giroY = anguloInicialY;
		Camera cam = GetComponent<Camera>();
		if (cam != null)
			cam.fieldOfView = MEPCONTROL.ehCameraInterna ? MEPCONTROL.tempFOVinterior : MEPCONTROL.tempFOVexterior;
	}

	public void CameraF1()
	{
		Seleciona(TipoCamera.camInterna, 0f);
	}

	public void CameraF2()
	{
		Seleciona(TipoCamera.camSalao, 0f);
	}

	public void CameraF3()
	{
		Seleciona(TipoCamera.camExterna, 10f);
	}

	/// <summary>
	/// Alterna entre a câmera do motorista e a dos botões do painel.
	/// </summary>
	public void CamerasBotoesPainelAlterna()
	{
		if (CYVEVIA_SelCamera == TipoCamera.camBotoesPainel)
			CameraF1();
		else
			Seleciona(TipoCamera.camBotoesPainel, anguloPainel);
	}

	public void RotacionaPraEsquerda()
	{
		giroX -= 45f;
	}

	public void RotacionaPraDireita()
	{
		giroX += 45f;
	}
}

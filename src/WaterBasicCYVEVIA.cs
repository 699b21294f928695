using UnityEngine;

/// <summary>
/// Água simples: desliza a textura do material da água com o tempo, para a superfície parecer
/// correr. CyveviaDesativaAguaSimples a remove conforme a opção "agua".
/// </summary>
public class WaterBasicCYVEVIA : MonoBehaviour
{
	public Vector2 velocidadeOnda = new Vector2(0.02f, 0.01f);
	private Renderer rendererAgua;

	void Awake()
	{
		rendererAgua = GetComponent<Renderer>();
	}

	void Update()
	{
		if (rendererAgua == null || rendererAgua.sharedMaterial == null)
			return;
		rendererAgua.sharedMaterial.mainTextureOffset = velocidadeOnda * Time.time;
	}
}

using UnityEngine;

/// <summary>
/// Fica no objeto "Entrypoints" do mapa: cada filho é um ponto de partida do ônibus.
/// </summary>
public class rootEntrypoints : MonoBehaviour
{
	public GameObject[] entrypointsFilhos;

	void Awake()
	{
		entrypointsFilhos = new GameObject[transform.childCount];
		for (int i = 0; i < transform.childCount; i++)
		{
			entrypointsFilhos[i] = transform.GetChild(i).gameObject;
		}
	}
}

using UnityEngine;

/// <summary>
/// Marca um carro da IA como ônibus, com o destino do letreiro que o controlador de tráfego dá a
/// ele ao sair do pool.
/// </summary>
public class MEPAI_Bus : MonoBehaviour
{
	public string destinoLetreiro;
}

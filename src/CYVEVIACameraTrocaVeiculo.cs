/*
 * Cycles the camera through ListaDeOnibus on Backspace. It hides every bus and extra part, then
 * advances and wraps the index. It then attaches the camera to the chosen bus's driver head and
 * enables that bus's controls and input.
 */
using UnityEngine;

public class CYVEVIACameraTrocaVeiculo : MonoBehaviour
{
	public GameObject[] ListaDeOnibus;

	public GameObject[] ListaDePartesExtras;

	public int veicAtual = -1;

	private MouseOrbitCSHARP scriptCam;

	private bool desativarOsOutros = true;

	private void Start()
	{
		scriptCam = GetComponent<MouseOrbitCSHARP>();
		TrocaVeiculo();
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Backspace))
		{
			TrocaVeiculo();
		}
	}

	private void TrocaVeiculo(bool incrementar = true)
	{
		// Detached first so that hiding the current bus does not also deactivate the camera.
		transform.parent = null;
		try
		{
			// On the first call veicAtual is -1, so this throws and is caught, and the increment
			// below makes it 0.
			ListaDeOnibus[veicAtual].transform.GetComponent<CYVEVIAControlesBus>().enabled = false;
			ListaDeOnibus[veicAtual].transform.GetComponent<EVP.VehicleStandardInputCyvevia>().enabled = false;
		}
		catch
		{
		}
		foreach (GameObject onibus in ListaDeOnibus)
		{
			try
			{
				onibus.SetActive(false);
			}
			catch
			{
			}
		}
		foreach (GameObject parteExtra in ListaDePartesExtras)
		{
			try
			{
				if (parteExtra != null)
				{
					parteExtra.SetActive(false);
				}
			}
			catch
			{
			}
		}
		if (incrementar)
		{
			veicAtual++;
		}
		if (veicAtual >= ListaDeOnibus.Length || veicAtual < 0)
		{
			veicAtual = 0;
		}
		scriptCam.Target = ListaDeOnibus[veicAtual].transform;
		// Each bus needs a CamPos/CabecaMotorista/Motorista child; otherwise Find returns null and
		// the next access throws outside any try.
		scriptCam.PosicaoCamF1 = ListaDeOnibus[veicAtual].transform.Find("CamPos/CabecaMotorista/Motorista").transform;
		transform.parent = scriptCam.PosicaoCamF1.transform;
		try
		{
			ListaDeOnibus[veicAtual].transform.GetComponent<EVP.VehicleStandardInputCyvevia>().enabled = true;
			ListaDeOnibus[veicAtual].transform.GetComponent<CYVEVIAControlesBus>().enabled = true;
		}
		catch
		{
		}
		ListaDeOnibus[veicAtual].SetActive(true);
		// Indexed by bus index, so ListaDePartesExtras must be at least as long as ListaDeOnibus;
		// a null entry means no extra part.
		if (ListaDePartesExtras[veicAtual] != null)
		{
			ListaDePartesExtras[veicAtual].SetActive(true);
		}
	}
}

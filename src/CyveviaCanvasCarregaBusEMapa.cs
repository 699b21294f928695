using UnityEngine;

public class CyveviaCanvasCarregaBusEMapa : MonoBehaviour
{
	public static string bus = string.Empty;

	public static string pastaBusSkin = string.Empty;

	public static string arquivoSkin = string.Empty;

	public static string mapa = string.Empty;

	public static string entrypoint = string.Empty;

	/// <summary>
	/// Loads selection from PlayerPrefs; the skin file is always himalaia.png inside the saved
	/// folder.
	/// </summary>
	private void Start()
	{
		bus = PlayerPrefs.GetString("bus", "pbc");
		pastaBusSkin = PlayerPrefs.GetString("pastaBusSkin", "onibus/pbc/skins/");
		arquivoSkin = pastaBusSkin + "himalaia.png";
		mapa = PlayerPrefs.GetString("mapa", "CORREDORSP1");
		entrypoint = PlayerPrefs.GetString("entrypoint", string.Empty);
	}

	public void TrocaBus()
	{
	}

	public void PopulateSkinList()
	{
	}

	public void TrocaSkin()
	{
	}

	public void TrocaMapa()
	{
	}

	public void PopulateEntryPointList()
	{
	}
}

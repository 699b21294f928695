using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class CyveviaCanvasCarregaBusEMapa : MonoBehaviour
{
	public Dropdown dropOnibus, dropSkins, dropMapas, dropEntrypoints;

	public static string bus = string.Empty;

	public static string pastaBusSkin = string.Empty;

	public static string arquivoSkin = string.Empty;

	public static string mapa = string.Empty;

	public static string entrypoint = string.Empty;

	/// <summary>
	/// Saves what the lists show, as if each shown option had been picked.
	/// </summary>
	private void Start()
	{
		TrocaBus();
		TrocaSkin();
		TrocaMapa();
	}

	static string Escolhido(Dropdown lista)
	{
		return lista.options[lista.value].text;
	}

	/// <summary>
	/// The bus chosen in its list; its bundled skins are in Resources under onibus/bus/skins/.
	/// </summary>
	public void TrocaBus()
	{
		bus = Escolhido(dropOnibus);
		pastaBusSkin = "onibus/" + bus + "/skins/";
		PlayerPrefs.SetString("bus", bus);
		PlayerPrefs.SetString("pastaBusSkin", pastaBusSkin);
		PopulateSkinList();
	}

	/// <summary>
	/// Lists the bus's bundled skins, then the player's image files in skins/bus/ under the
	/// persistent data path.
	/// </summary>
	public void PopulateSkinList()
	{
		List<string> skins = new List<string>();
		foreach (Texture skin in Resources.LoadAll<Texture>(pastaBusSkin))
			skins.Add(skin.name);
		string pastaDoAparelho = Application.persistentDataPath + "/skins/" + bus + "/";
		if (Directory.Exists(pastaDoAparelho))
			foreach (string arquivo in Directory.GetFiles(pastaDoAparelho))
				skins.Add(Path.GetFileName(arquivo));
		dropSkins.ClearOptions();
		dropSkins.AddOptions(skins);
	}

	/// <summary>
	/// A skin from the player's folder is saved as skinDaPasta, a bundled one as skin; usarSkinEmbutida
	/// tells the buses which of the two to load.
	/// </summary>
	public void TrocaSkin()
	{
		string skin = Escolhido(dropSkins);
		bool daPasta = File.Exists(Application.persistentDataPath + "/skins/" + bus + "/" + skin);
		PlayerPrefs.SetString(daPasta ? "skinDaPasta" : "skin", skin);
		PlayerPrefs.SetInt("usarSkinEmbutida", daPasta ? 0 : 1);
		arquivoSkin = pastaBusSkin + skin;
	}

	public void TrocaMapa()
	{
		mapa = Escolhido(dropMapas);
		PlayerPrefs.SetString("mapa", mapa);
		PopulateEntryPointList();
	}

	/// <summary>
	/// Lists the entry points under the scene's "Entrypoints" object and saves the one shown as
	/// the start.
	/// </summary>
	public void PopulateEntryPointList()
	{
		int escolhido = dropEntrypoints.value;
		List<string> nomes = new List<string>();
		foreach (GameObject entrypointFilho in GameObject.Find("Entrypoints").GetComponent<rootEntrypoints>().entrypointsFilhos)
			nomes.Add(entrypointFilho.name);
		dropEntrypoints.ClearOptions();
		dropEntrypoints.AddOptions(nomes);
		dropEntrypoints.SetValueWithoutNotify(escolhido);
		entrypoint = Escolhido(dropEntrypoints);
		PlayerPrefs.SetString("entrypoint", entrypoint);
	}
}

/*
 * Puts English text on the extras screen, covering the label captions and the option lists of two
 * dropdowns. Awake reads the saved language once, with en-US as the default. For any other code,
 * both the labels and the dropdown entries stay as they were built in the scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TraduzCenaExtras : MonoBehaviour 
{
	public Text btVoltar;
	public Text textoPassageiros;
	public Dropdown dropPassageiros;
	public Dropdown dropTipoAmbiente;
	public Text usarEfeitos;
	public Text usarEfeitosAviso;
	public Text usarIluminacaoDoCeu;
	public Text usarIluminacaoDoCeuAviso;
	public Text tipoAmbiente;
	public Text usarDetalhesExtras;
	public Text usarDetalhesExtrasAviso;
	public Text aceleradorProgressivo;
	public Text freioProgressivo;
	public Text suavizarAceleracao;
	
	void Awake () 
	{
		string idioma=PlayerPrefs.GetString("idioma","en-US");
		
		AplicaTraducao(idioma);
	}
	
	void AplicaTraducao(string lang)
	{
		if(lang.Equals("en-US"))
		{	
			// If any label or either dropdown is unassigned, the exception silently ends this
			// block. Every later step, including rebuilding the dropdown lists, is then skipped.
			try
			{	
				btVoltar.text="Back";
				
				textoPassageiros.text="Passengers and pedestrians models";
				
				usarEfeitos.text="Apply post-processing image effects";
				usarEfeitosAviso.text="This option provides better graphics and effects like bloom. It is designed for PC. On mobile the screen may be all white.";
				
				usarIluminacaoDoCeu.text="Use ambient color based on sky";
				usarIluminacaoDoCeuAviso.text="This option may render black textures on the roads and scenery on many devices. If it doesn't work, leave it unchecked!";
				
				tipoAmbiente.text="Ambient type and day-night cycle (PC)";
				
				usarDetalhesExtras.text="Load extra details in some maps";
				usarDetalhesExtrasAviso.text="Scenery will be more complete, but this needs more memory. It is recommended for high end devices, with lots of RAM. Older devices may make the game crash.";
				
				aceleradorProgressivo.text="Progressive accelerator (A)";
				
				freioProgressivo.text="Progressive brake (A)";
				
				suavizarAceleracao.text="Smooth throttle (A)";
				
				// Each entry's position sets its index in the dropdown, so reordering these
				// entries changes which index a given choice produces.
				List<string> listaPassageiros = new List<string>();
				listaPassageiros.Add("Old (medium)");
				listaPassageiros.Add("Complete for PC (better models)");
				listaPassageiros.Add("Low poly (ugly and lightweight)");
				
				// Clearing first replaces the scene's options; otherwise the English entries would
				// be appended after the existing ones.
				dropPassageiros.ClearOptions();
				dropPassageiros.AddOptions(listaPassageiros);
				
				List<string> listaAmbientes = new List<string>();
				listaAmbientes.Add("Simple sky with a picture");
				listaAmbientes.Add("Day-night cycle for Gaming PCs");
				listaAmbientes.Add("Day-night cycle for simpler PCs");
				
				dropTipoAmbiente.ClearOptions();
				dropTipoAmbiente.AddOptions(listaAmbientes);
				
			}
			catch
			{
			}
		}
	}
}

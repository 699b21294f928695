/*
 * Picks the game's language and puts English captions on the entry screen. Awake reads the saved
 * "idioma" preference. If none is stored, it derives a language from the system setting and saves
 * it, so later scenes reading that key find a value. The choice is also kept in the static
 * linguagemDoJogo for other code. AplicaTraducao changes labels only for en-US; any other code
 * leaves them as built in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CYVEVIACanvasEntrada_Translate : MonoBehaviour {

	public static string linguagemDoJogo=string.Empty;
	
	public Text jogarANoite;
	public Text jogarTempoLocal;
	public Text continuarJogo;
	public Text iniciarJogo;
	public Text iniciarJogo2;
	public Text iniciarJogoMod;
	public Text botaoMods;
	public Text btPatrocine;
	public Text opcoesSom;
	public Text opcoesJogo;
	public Text opcoesGraficas;
	public Text opcoesExtras;
	public Text opcoesExtras2;
	public Text opcoesConfigBaixas;
	public Text opcoesConfigMedias;
	public Text opcoesConfigAltas;
	public Text downloadPC;
	public Text chuva;
	
	void Awake () 
	{
		string sLang = Application.systemLanguage.ToString();
		
		 
		// "vazia" is a sentinel default that marks a missing preference, because it matches no
		// real language code.
		linguagemDoJogo=PlayerPrefs.GetString("idioma","vazia");
		
		if(linguagemDoJogo.Equals("vazia"))
		{
			// Only Portuguese maps to pt-BR; English and every other system language end up as
			// en-US.
			if(sLang.Equals("Portuguese"))
			{
				linguagemDoJogo="pt-BR";
			}
			else if(sLang.Equals("English"))
			{
				linguagemDoJogo="en-US";
			}
			else
			{
				linguagemDoJogo="en-US";
			}
			
			PlayerPrefs.SetString("idioma",linguagemDoJogo);
		}
		
		AplicaTraducao(linguagemDoJogo);
	}
	
	public void AplicaTraducao(string lang)
	{
		if(lang.Equals("en-US"))
		{	
			// A null Text throws, and the empty catch swallows it, so the labels after it keep
			// their scene text.
			try
			{
				jogarANoite.text="Play at Night";
				
				jogarTempoLocal.text="Local Time";
				
				continuarJogo.text="Continue Game";

				iniciarJogo.text="New\nGame...";
				
				iniciarJogo2.text="New Game...";

				iniciarJogoMod.text="Play with\nMod...";

				btPatrocine.text="Enjoying this game?\nBecome a sponsor and\nplay it without ads!"; 
				
				botaoMods.text="Mods";
				
				opcoesSom.text="Sounds";
				
				opcoesJogo.text="Simulation Settings";
				
				opcoesGraficas.text="Graphics Settings";
				
				opcoesExtras.text="Extras";
				
				opcoesExtras2.text="Extras 2";
				
				opcoesConfigBaixas.text="Low";
				opcoesConfigMedias.text="Med";
				opcoesConfigAltas.text="High";
				
				chuva.text="Rain";
				
				downloadPC.text="Download for PC";
			}
			catch
			{
			}
		}
	}
}

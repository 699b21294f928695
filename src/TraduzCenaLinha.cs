/*
 * Relabels the route screen's start button in English when the saved language is en-US or no
 * language has been saved yet.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaLinha : MonoBehaviour 
{
	public Text iniciarJogo;
	
	void Awake () 
	{
		string idioma=PlayerPrefs.GetString("idioma","en-US");
		
		AplicaTraducao(idioma);
	}
	
	void AplicaTraducao(string lang)
	{
		if(lang.Equals("en-US"))
		{	
			try
			{
				iniciarJogo.text="...load the game!";
				
			}
			catch
			{
			}
		}
	}
}

/*
 * Relabels the map screen's route prompt in English when the saved language is en-US or no
 * language has been saved yet.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaMapa : MonoBehaviour 
{
	public Text escolherLinha;
	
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
				escolherLinha.text="select route...";
				
			}
			catch
			{
			}
		}
	}
}

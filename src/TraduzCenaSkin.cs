/*
 * Gives the skin selection screen English captions for its map prompt, its folder button and its
 * unlocked-skins notice, when the saved language is en-US or unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaSkin : MonoBehaviour 
{
	public Text escolherMapa;
	public Text skinsLiberadas;
	public Text btDaPasta;
	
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
				escolherMapa.text="select map...";
				
				btDaPasta.text="skin from\nfolder...";
				
				skinsLiberadas.text="*** UNLOCKED SKINS FOR THIS SESSION! ***";
				
			}
			catch
			{
			}
		}
	}
}

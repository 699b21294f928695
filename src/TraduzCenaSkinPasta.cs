/*
 * Puts English text on the folder-skin screen: button captions, the folder instructions and
 * notices about testing skins and articulated buses. The saved language is read once in Awake with
 * en-US as the fallback; any other code leaves the scene's text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaSkinPasta : MonoBehaviour 
{
	public Text escolherMapa;
	public Text avisoTela;
	public Text skinsLiberadas;
	public Text botaoRefreshSkins; // botaoRefreshSkins
	public Text botaoSkinsEmbutidas;
	public Text txtAvisoPastaSkins; // txtAvisoPastaSkins
	public Text btAjuda;
	public Text btCarregarDaGaleria;
	public Text txtAvisoTestarSkin;
	public Text txtAvisoBetaSkin;
	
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
				// The "\n" sequences force breaks, so these button captions wrap at fixed points
				// instead of wherever the Text component would break them.
				btAjuda.text="tutorial &\ndownload\n+ skins";
				
				escolherMapa.text="select map...";
				
				avisoTela.text="In the future skins will be placed in a folder!";
				
				skinsLiberadas.text="*** UNLOCKED SKINS FOR THIS SESSION! ***";
				
				botaoRefreshSkins.text="refresh\nlist";
				
				botaoSkinsEmbutidas.text="bundled\nskins...";
			
				txtAvisoPastaSkins.text="*** PUT SKINS (JPG or PNG) INSIDE THE DIRECTORY LISTED BELOW ***";
				
				btCarregarDaGaleria.text="pick\nfrom\ngallery...";
			
				txtAvisoTestarSkin.text="To test your skins while editing, use the\nReload skin button in the game tools!";
			
				txtAvisoBetaSkin.text="BETA: skins for articulated buses don't work here! Put in the directory. The back part has t1_ before filename.";
			}
			catch
			{
			}
		}
	}
}

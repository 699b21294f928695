/*
 * Sets English captions on the bus selection screen when the saved language is en-US. A missing
 * preference also counts as en-US, and any other code leaves the labels untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaBus : MonoBehaviour 
{
	public Text avisoOnibusBloqueados;
	public Text escolherPintura;
	public Text paginaArtista3D;
	public Text usarVersaoLite;
	public Text usarCambioManual;
	public Text usarEmbreagem;
	
	void Awake () 
	{
		string idioma=PlayerPrefs.GetString("idioma","en-US");
		
		AplicaTraducao(idioma);
	}
	
	void AplicaTraducao(string lang)
	{
		if(lang.Equals("en-US"))
		{	
			// A null Text throws and is caught below, so the labels after it stay unchanged.
			try
			{
				avisoOnibusBloqueados.text="BECOME A L2 OR L3 DONOR TO HAVE EARLY ACCESS TO TGV!";
				
				escolherPintura.text="select skin...";
				
				paginaArtista3D.text="3D\nartist's\npage";
				
				usarVersaoLite.text="Lite Version (if available)";
				
				usarCambioManual.text="Man. Gearbox";
				
				usarEmbreagem.text="Clutch";
			}
			catch
			{
			}
		}
	}
}

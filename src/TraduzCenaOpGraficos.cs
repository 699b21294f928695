/*
 * Writes English captions onto the graphics settings screen: the back button, the quality level
 * names, the frame-rate and render labels, and the per-feature toggles. Awake reads the saved
 * language, falling back to en-US, and applies it once. Any other code keeps the scene's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaOpGraficos : MonoBehaviour 
{
	public Text btVoltar;
	public Text distanciaVisivel;
	public Text maisLeve;
	public Text fastRapido;
	public Text simpleSimples;
	public Text goodBom;
	public Text medio;
	public Text completoVsyncOn;
	public Text completoVsyncOff;
	public Text labelMaxFPS;
	public Text txtRender;
	public Text txtSombra;
	public Text txtSombraDeNoite;
	public Text txtQualidadeAgua;
	public Text txtResolucao;
	public Text usarFog; 
	public Text usarAntialiasing;
	public Text particulas; 
	public Text usarReflexos;
	public Text txtEfeitosPesados;
	public Text txtAmbientOcclusion;
	
	void Awake () 
	{
		string idioma=PlayerPrefs.GetString("idioma","en-US");
		
		AplicaTraducao(idioma);
	}
	
	void AplicaTraducao(string lang)
	{
		if(lang.Equals("en-US"))
		{	
			// Labels are set in a fixed order, and a null Text stops the sequence at that point,
			// with the exception swallowed by the empty catch.
			try
			{
				btVoltar.text="Back";
				
				distanciaVisivel.text="view distance (in meters)";
				
				// The captions follow the levels shown on screen rather than the field names:
				// maisLeve gets "Fastest" and medio gets "Beautiful".
				maisLeve.text="Fastest";
				
				fastRapido.text="Fast";
				
				simpleSimples.text="Simple";
				goodBom.text="Good";
				
				medio.text="Beautiful";
				
				
				completoVsyncOn.text="Complete (vsync on)";
				completoVsyncOff.text="Complete (vsync off)";
				
				labelMaxFPS.text="FPS limit";
				
				txtRender.text="Render";
				txtSombra.text="* Day shadows";
				txtSombraDeNoite.text="* Night shadows";
				txtQualidadeAgua.text="* Water qual.";
				
				txtResolucao.text="resolution";

				usarFog.text="Fog";
				
				usarAntialiasing.text="Antialiasing";

				particulas.text="Exhaust smoke";
				
				usarReflexos.text="Reflections";
				
				txtEfeitosPesados.text="* Heavy features depending on device";
				
				txtAmbientOcclusion.text="* Amb. occlusion";
			}
			catch
			{
			}
		}
	}
}

/*
 * Puts English captions on the passenger voice options panel, including the frequency label and
 * the categories greeting, leaving, missed stop, speed, complaints and braking. The saved language
 * is read in Awake with en-US as the default.
 */
using UnityEngine;
using UnityEngine.UI;

public class traduzCanvasOpVozes : MonoBehaviour {

	public Text textoFrequencia;
	public Text txSaudacoes;
	public Text txDespedidas;
	public Text txPassouDoPonto;
	public Text txVelocidadeAlta;
	public Text txVelocidadeBaixa;
	public Text txReclamacoes;
	public Text txFreadas;
	
	
	void Awake () 
	{
		string idioma=PlayerPrefs.GetString("idioma","en-US");
		
		AplicaTraducao(idioma);
	}
	
	void AplicaTraducao(string lang)
	{
		if(lang.Equals("en-US"))
		{	
			// A null Text throws and the catch swallows it, so every caption after it keeps its
			// scene text.
			try
			{
				textoFrequencia.text="Talking frequency";
				
				txSaudacoes.text="Welcome";
				
				txDespedidas.text="Exiting";
				
				txPassouDoPonto.text="Did not stop";
				
				txVelocidadeAlta.text="High speed";
				
				txVelocidadeBaixa.text="Low speed";
				
				txReclamacoes.text="Complaints";
				
				txFreadas.text="Braking";
			}
			catch
			{
			}
		}
	}
}

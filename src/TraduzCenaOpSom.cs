/*
 * Puts English captions on the sound options screen, covering the ambient, traffic, passenger and
 * braking sound toggles and the talking-frequency option. The language comes from the saved
 * preference, with en-US as the default.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaOpSom : MonoBehaviour 
{
	public Text btVoltar;
	public Text somAmbiente;
	public Text somCarros;
	public Text somTrepidacoes;
	public Text somParadaSolicitada;
	public Text somPassEntreSi;
	public Text somArDoFreio;
	public Text somPassMotorista;
	public Text somValidadorCatraca;
	
	public Text opFrequenciasVozes;
	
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
				btVoltar.text="Back";
				
				somAmbiente.text="Environment sounds";
				
				somCarros.text="Traffic car sounds";
				
				somTrepidacoes.text="Trepidations of bus body/chassi";

				somParadaSolicitada.text="Stop requested sound";

				// Assignments do not follow field order. This only matters for which labels still
				// get set when one Text is missing and the catch ends the block.
				somValidadorCatraca.text="Card validator and turnstile";				
				
				somArDoFreio.text="Braking air sound";
				
				somPassEntreSi.text="People talking to each other";
				
				somPassMotorista.text="People talking to driver";
				
				opFrequenciasVozes.text="Talking frequency";
				
			}
			catch
			{
			}
		}
	}
}

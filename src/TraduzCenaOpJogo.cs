/*
 * Puts English captions on the simulation settings screen, covering traffic and pedestrian limits,
 * mirror toggles and interior options. The language comes from the saved preference, with en-US as
 * the default; other codes leave the scene text as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaOpJogo : MonoBehaviour 
{
	public Text btVoltar;
	public Text maxCarros;
	public Text maxPedestres;
	public Text maxOnibus;
	public Text porcentagemPassageiros;
	public Text retrovisorEsq;
	public Text retrovisorDir;
	public Text retrovisorMeio;
	public Text porcentagemCarrosEst;
	public Text onibusEstacionados;
	public Text otimizar3DInterno;
	public Text otimizarEspelhos;
	public Text travaDasPortas;
	public Text cabecaMove;
	
	void Awake () 
	{
		string idioma=PlayerPrefs.GetString("idioma","en-US");
		
		AplicaTraducao(idioma);
	}
	
	void AplicaTraducao(string lang)
	{
		if(lang.Equals("en-US"))
		{	
			// A null Text ends this block through the empty catch, leaving every label after it
			// untranslated.
			try
			{
				btVoltar.text="Back";

				maxCarros.text="Max cars";

				maxPedestres.text="Max pedestrians";

				maxOnibus.text="Max buses";

				porcentagemPassageiros.text="% of passengers";

				retrovisorEsq.text="Left mirror";

				retrovisorDir.text="Right mirror";

				retrovisorMeio.text="Middle mirrors";

				porcentagemCarrosEst.text="% of parked cars";

				onibusEstacionados.text="Parked buses";

				otimizar3DInterno.text="Optimize int. 3D";

				otimizarEspelhos.text="Optimize mirrors";
				
				// cabecaMove is set before travaDasPortas, the reverse of the field order, so a
				// null cabecaMove also leaves the door-lock label untranslated.
				cabecaMove.text="Head moves";

				travaDasPortas.text="Door lock";
				
			}
			catch
			{
			}
		}
	}
}

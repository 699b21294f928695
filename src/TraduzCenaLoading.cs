/*
 * Shows the application version with a fixed suffix, with no language lookup.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaLoading : MonoBehaviour 
{
	public Text textoStatus;
	
	void Awake () 
	{
		textoStatus.text="v" + Application.version + " (Android)";
	}
}

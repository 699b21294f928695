/*
 * Translates the password screen into English when the saved language is en-US or unset: the back
 * button, the username and password labels, and two informational messages. For any other code,
 * the scene's text stays.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaSenha : MonoBehaviour 
{
	public Text btVoltar;
	public Text msgEmbaixo;	
	public Text labelUser;
	public Text labelSenha;
	public Text labelSuperior;
	
	void Awake () 
	{
		string idioma=PlayerPrefs.GetString("idioma","en-US");
		
		AplicaTraducao(idioma);
	}
	
	void AplicaTraducao(string lang)
	{
		if(lang.Equals("en-US"))
		{	
			// A missing label throws and ends the block, so the labels after it remain
			// untranslated.
			try
			{
				btVoltar.text="back";
				
				msgEmbaixo.text="This game is free but donors have early access!";
				
				labelUser.text="Username";
				
				labelSenha.text="Password";
				
				labelSuperior.text="If you are a L3 donor, please write to support@busgame.example and provide the invoice number on Google Play. So you'll be able to gain full access to the PC version also! The code comes in a Google's email and may be retrieved at payments.google.com.";
				
			}
			catch
			{
			}
		}
	}
}

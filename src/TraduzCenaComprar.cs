/*
 * Translates the purchase screen into English or Brazilian Portuguese, using the saved language
 * and falling back to English when none is stored. Besides the on-screen labels, it fills two
 * static strings, a thank-you message and an error word, which other code can read once this
 * scene's Awake has run. For any other language code, neither the strings nor the labels are
 * assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaComprar : MonoBehaviour 
{
	/// <summary>
	/// These are static, so the values outlive this component and carry across scene loads until
	/// they are overwritten.
	/// </summary>
	public static string txtObrigadoSkins;
	public static string txtErroNaCompra;
	
	public Text txtPagtoRemoveAds;
	public Text botaoVoltar;
	public Text txtAvisoDoacao;
	public Text txtAvisoDoacao2;
	public Text txtAvisoDoacao3;
	public Text botaoSenha;
	
	void Awake () 
	{
		string idioma=PlayerPrefs.GetString("idioma","en-US");
		
		AplicaTraducao(idioma);// idioma
	}
	
	void AplicaTraducao(string lang)
	{
		if(lang.Equals("en-US"))
		{	
			// The static strings are set first, so they are filled even if a Text further down is
			// missing and the catch ends the block.
			try
			{
				txtObrigadoSkins="Thank you very much! With your support this game will get better ;)"; // txtObrigadoSkins
				
				txtErroNaCompra="Error";

				txtPagtoRemoveAds.text="Any payment will remove ads. If you like donating more, use the buttons above. They give you the same access level of option 3. Thank you for you support!";
				
				botaoVoltar.text="Back";
				
				txtAvisoDoacao.text="Option 1: This option only removes ads. Play without that videos at startup! If you play a lot, you'll enjoy it!";
				
				txtAvisoDoacao2.text="Option 2: This option removes ads and gives you early access to some new buses and features that will come by next months, only for the Android version.";
				
				txtAvisoDoacao3.text="Option 3: This unlocks everything! You'll play without ads, and have early access to content in both Android and PC versions.";
				
				botaoSenha.text="Do you have a\npasswd?";
			}
			catch
			{
			}
		}
		else if(lang.Equals("pt-BR"))
		{
			// This branch has no try, so every Text field must be assigned here. A null one throws
			// out of Awake and leaves the remaining labels unset.
			txtObrigadoSkins="Muito obrigado! Com seu apoio o game andará mais rápido ;)"; // txtObrigadoSkins
				
			txtErroNaCompra="Erro";

			txtPagtoRemoveAds.text="Qualquer pagamento removerá os anúncios. Se você quiser doar mais, use os botões acima. Eles lhe darão o mesmo nível de acesso da opção 3. Muito obrigado pelo seu apoio!";
			
			botaoVoltar.text="Voltar";
			
			txtAvisoDoacao.text="Opção 1: Esta opção apenas remove os anúncios. Jogue sem os vídeos no carregamento! Se você joga bastante, irá adorar isso!";
			
			txtAvisoDoacao2.text="Opção 2: Além de remover anúncios, esta opção dá acesso a alguns novos ônibus e recursos que virão nos próximos meses, somente no Android.";
			
			txtAvisoDoacao3.text="Opção 3: Esta desbloqueia tudo! Você jogará sem anúncios, e terá acesso antecipado a conteúdo tanto na versão Android como PC.";

			botaoSenha.text="Tem\nsenha?";
		}
	}
}

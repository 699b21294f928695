using System.Collections.Generic;
using System.Globalization;
using System.IO;

/// <summary>
/// Lê um arquivo de configuração de mod no formato chave=valor, uma por linha. Linhas vazias, sem
/// "=" ou começadas por ";" ou "#" são ignoradas. Um arquivo que não existe não tem chaves.
/// </summary>
public class CYVEVIAIni
{
	private Dictionary<string, string> valores = new Dictionary<string, string>();

	public CYVEVIAIni(string arquivo)
	{
		if (!File.Exists(arquivo))
			return;
		foreach (string linha in File.ReadAllLines(arquivo))
		{
			string l = linha.Trim();
			int igual = l.IndexOf('=');
			if (igual <= 0 || l.StartsWith(";") || l.StartsWith("#"))
				continue;
			valores[l.Substring(0, igual).Trim()] = l.Substring(igual + 1).Trim();
		}
	}

	public string Get(string chave, string padrao)
	{
		string valor;
		return valores.TryGetValue(chave, out valor) ? valor : padrao;
	}

	/// <summary>
	/// Números usam ponto decimal; um valor que não é número dá o padrão.
	/// </summary>
	public float Get(string chave, float padrao)
	{
		float numero;
		return float.TryParse(Get(chave, null), NumberStyles.Float, CultureInfo.InvariantCulture, out numero) ? numero : padrao;
	}
}

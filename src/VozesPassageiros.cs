/*
 * Hands out passenger voice clips by speech type and passenger sex, with a randomized cooldown for
 * each type. Awake reads each type's wait from PlayerPrefs, caches the male and female clip counts
 * and clears the cooldown flags. Each picker sets its type's static flag, schedules the matching
 * Reset method through Invoke after a random delay, and returns a random clip from the chosen
 * array. Only PegaVozAnterior and PegaVoz0 return null while a flag is set; the per-type pickers
 * always return a clip. Because the flags are static, cooldowns are shared by all instances.
 */
using UnityEngine;

public class VozesPassageiros : MonoBehaviour 
{
	private CYVEVIAControlesBus busaoJogador;

	/// <summary>
	/// Serializable so each category's male and female arrays are filled in the Inspector; the two
	/// counts are overwritten in Awake and used as exclusive upper bounds for the random index.
	/// </summary>
	[System.Serializable]
	public class VozesGravadas
	{
		public AudioClip[]	homem;		//Array de arquivos de voz masculina pre gravado
		public AudioClip[]	mulher;		//Array de arquivos de voz feminina pre gravado
		public int			qtdeVozesHomem;
		public int			qtdeVozesMulher;
	}


	/// <summary>
	/// Selects the branch in PegaVozAnterior; values start at 1, so a default-valued TipoDeFala (0)
	/// matches no case and gets null.
	/// </summary>
	public enum TipoDeFala
	{
		Saudacao = 1,
		Despedida = 2,
		PassouDoPonto = 3,
		VelocidadeAlta = 4,
		VelocidadeBaixa = 5,
		Reclamacoes = 6,
		FreadaBrusca = 7,
		PodeAbrirPraDescer = 8
	}


	/// <summary>
	/// Starts at 1, so default(Sexo) is 0, which matches no case in any picker and falls to its
	/// default branch, returning null.
	/// </summary>
	public enum Sexo
	{
		Homem = 1,
		Mulher = 2
	}

	[Header("Saudacoes")]
	public VozesGravadas vozesSaudacoes;
	/// <summary>
	/// Stays true from a pick until the Invoke-scheduled reset runs; the Awake of any instance also
	/// clears it.
	/// </summary>
	public static bool acabouDeTocarVozesSaudacoes = false;
	
	[Header("Despedidas")]
	public VozesGravadas vozesDespedidas;
	public static bool acabouDeTocarVozesDespedidas = false;
	
	[Header("Passou do Ponto")]
	public VozesGravadas vozesPassouDoPonto;
	public static bool acabouDeTocarVozesPassouDoPonto = false;
	
	[Header("Velocidade alta")]
	public VozesGravadas vozesVelocidadeAlta;
	public static bool acabouDeTocarVozesVelocidadeAlta = false;
	
	[Header("Velocidade baixa")]
	public VozesGravadas vozesVelocidadeBaixa;
	public static bool acabouDeTocarVozesVelocidadeBaixa = false;
	
	[Header("Reclamacoes")]
	public VozesGravadas vozesReclamacoes;
	public static bool acabouDeTocarVozesReclamacoes = false;
	
	[Header("Freadas")]
	public VozesGravadas vozesFreadas;
	public static bool acabouDeTocarVozesFreadas = false;
	
	[Header("Pode abrir fora do ponto")]
	public VozesGravadas vozesPodeAbrir;
	public static bool acabouDeTocarVozesPodeAbrir = false;

	/// <summary>
	/// Fallbacks passed to PlayerPrefs in Awake; when a key is missing they replace the serialized
	/// waits below, for example the greeting wait becomes 20 rather than 60. PodeAbrir has no
	/// fallback or key, so its wait keeps the serialized value.
	/// </summary>
	float defSaudacoes 				= 20;
	float defDespedidas 			= 300;
	float defPassouDoPonto 			= 5;
	float defVelocidadeAlta 		= 25;
	float defVelocidadeBaixa 		= 25;
	float defReclamacoes 			= 20;
	float defFreadas 				= 10;

	/// <summary>
	/// Base cooldown in seconds; each pick waits a random time between half and double this value
	/// before its flag clears.
	/// </summary>
	public float tempoDeEsperaVozesSaudacoes			= 60;
	public float tempoDeEsperaVozesDespedidas			= 300;
	public float tempoDeEsperaVozesPassouDoPonto 		= 30;
	public float tempoDeEsperaVozesVelocidadeAlta		= 60;
	public float tempoDeEsperaVozesVelocidadeBaixa		= 60;
	public float tempoDeEsperaVozesReclamacoes			= 30;
	public float tempoDeEsperaVozesFreadas				= 30;
	public float tempoDeEsperaVozesPodeAbrir			= 600;
	
	/// <summary>
	/// Must run before any picker, because the pickers index with the counts cached here.
	/// </summary>
	void Awake()
	{
		tempoDeEsperaVozesSaudacoes			= PlayerPrefs.GetFloat("tmpVozesSaudacoes",defSaudacoes);
		tempoDeEsperaVozesDespedidas		= PlayerPrefs.GetFloat("tmpVozesDespedidas",defDespedidas);
		tempoDeEsperaVozesPassouDoPonto 	= PlayerPrefs.GetFloat("tmpVozesPassouDoPonto",defPassouDoPonto);
		tempoDeEsperaVozesVelocidadeAlta	= PlayerPrefs.GetFloat("tmpVozesVelocidadeAlta",defVelocidadeAlta);
		tempoDeEsperaVozesVelocidadeBaixa	= PlayerPrefs.GetFloat("tmpVozesVelocidadeBaixa",defVelocidadeBaixa);
		tempoDeEsperaVozesReclamacoes		= PlayerPrefs.GetFloat("tmpVozesReclamacoes",defReclamacoes);
		tempoDeEsperaVozesFreadas			= PlayerPrefs.GetFloat("tmpVozesFreadas",defFreadas);


		// Any Inspector value for the counts is replaced here. Random.Range(int,int) excludes its
		// max, so a count of 3 gives indices 0 to 2. Each array needs at least one clip: with
		// none, Random.Range(0,0) returns 0 and indexing the empty array throws.
		vozesSaudacoes.qtdeVozesHomem 		= vozesSaudacoes.homem.Length;
		vozesSaudacoes.qtdeVozesMulher 		= vozesSaudacoes.mulher.Length;

		vozesDespedidas.qtdeVozesHomem 		= vozesDespedidas.homem.Length;
		vozesDespedidas.qtdeVozesMulher 	= vozesDespedidas.mulher.Length;

		vozesPassouDoPonto.qtdeVozesHomem 	= vozesPassouDoPonto.homem.Length;
		vozesPassouDoPonto.qtdeVozesMulher 	= vozesPassouDoPonto.mulher.Length;

		vozesVelocidadeAlta.qtdeVozesHomem 	= vozesVelocidadeAlta.homem.Length;
		vozesVelocidadeAlta.qtdeVozesMulher = vozesVelocidadeAlta.mulher.Length;

		vozesVelocidadeBaixa.qtdeVozesHomem = vozesVelocidadeBaixa.homem.Length;
		vozesVelocidadeBaixa.qtdeVozesMulher = vozesVelocidadeBaixa.mulher.Length;

		vozesReclamacoes.qtdeVozesHomem 	= vozesReclamacoes.homem.Length;
		vozesReclamacoes.qtdeVozesMulher 	= vozesReclamacoes.mulher.Length;

		vozesFreadas.qtdeVozesHomem 		= vozesFreadas.homem.Length;
		vozesFreadas.qtdeVozesMulher 		= vozesFreadas.mulher.Length;

		vozesPodeAbrir.qtdeVozesHomem 		= vozesPodeAbrir.homem.Length;
		vozesPodeAbrir.qtdeVozesMulher 		= vozesPodeAbrir.mulher.Length;

		// The flags are static, so a new instance's Awake also lifts cooldowns that another
		// instance started.
		acabouDeTocarVozesDespedidas	 	= false;
		acabouDeTocarVozesFreadas	 		= false;
		acabouDeTocarVozesPassouDoPonto	 	= false;
		acabouDeTocarVozesPodeAbrir	 		= false;
		acabouDeTocarVozesReclamacoes	 	= false;
		acabouDeTocarVozesSaudacoes	 		= false;
		acabouDeTocarVozesVelocidadeAlta	= false;
		acabouDeTocarVozesVelocidadeBaixa	= false;
	}


	/// <summary>
	/// Ignores both arguments and returns the first male greeting, or null while the greeting
	/// cooldown is active; otherwise it starts that same cooldown.
	/// </summary>
	public AudioClip PegaVoz0(TipoDeFala tipo, Sexo sexo)
	{
		if (acabouDeTocarVozesSaudacoes){ return null; } 
		acabouDeTocarVozesSaudacoes 		= true;
		// With the fallback wait of 20, the reset fires after a random 10 to 40 seconds;
		// Random.Range with floats includes both ends.
		Invoke("ResetVozesSaudacoes", Random.Range(tempoDeEsperaVozesSaudacoes * 0.5f, tempoDeEsperaVozesSaudacoes  * 2f));
		return vozesSaudacoes.homem[0];

	}	
	
	/// <summary>
	/// Does not check the flag, so it returns a clip even during a cooldown. Each call queues one
	/// more ResetVozesSaudacoes, and the earliest pending one clears the flag.
	/// </summary>
	public AudioClip PegaVozSaudacao(Sexo sexo)
	{
		acabouDeTocarVozesSaudacoes 		= true;
		Invoke("ResetVozesSaudacoes", Random.Range(tempoDeEsperaVozesSaudacoes * 0.5f, tempoDeEsperaVozesSaudacoes  * 2f));
		switch (sexo)
		{
		case Sexo.Homem:
			int indiceHomem = Random.Range(0,vozesSaudacoes.qtdeVozesHomem);
			return vozesSaudacoes.homem[indiceHomem];
		case Sexo.Mulher:
			int indiceMulher = Random.Range(0,vozesSaudacoes.qtdeVozesMulher);
			return vozesSaudacoes.mulher[indiceMulher];
		default:
			return null;
		}
	}

	/// <summary>
	/// Same pattern as PegaVozSaudacao for farewells; with the fallback of 300, the flag clears
	/// after 150 to 600 seconds.
	/// </summary>
	public AudioClip PegaVozDespedida(Sexo sexo)
	{
		acabouDeTocarVozesDespedidas 		= true;
		Invoke("ResetVozesDespedidas", Random.Range(tempoDeEsperaVozesDespedidas 	* 0.5f, tempoDeEsperaVozesDespedidas 	* 2f ));
		switch (sexo)
		{
		case Sexo.Homem:
			int indiceHomem = Random.Range(0,vozesDespedidas.qtdeVozesHomem);
			return vozesDespedidas.homem[indiceHomem];
		case Sexo.Mulher:
			int indiceMulher = Random.Range(0,vozesDespedidas.qtdeVozesMulher);
			return vozesDespedidas.mulher[indiceMulher];
		default:
			return null;
		}
	}

	/// <summary>
	/// With the fallback of 5, this cooldown lasts 2.5 to 10 seconds, the shortest of all types.
	/// </summary>
	public AudioClip PegaVozPassouDoPonto(Sexo sexo)
	{
		acabouDeTocarVozesPassouDoPonto 		= true;
		Invoke("ResetVozesPassouDoPonto", Random.Range(tempoDeEsperaVozesPassouDoPonto 	* 0.5f, tempoDeEsperaVozesPassouDoPonto * 2f));
		switch (sexo)
		{
		case Sexo.Homem:
			int indiceHomem = Random.Range(0,vozesPassouDoPonto.qtdeVozesHomem);
			return vozesPassouDoPonto.homem[indiceHomem];
		case Sexo.Mulher:
			int indiceMulher = Random.Range(0,vozesPassouDoPonto.qtdeVozesMulher);
			return vozesPassouDoPonto.mulher[indiceMulher];
		default:
			return null;
		}
	}

	/// <summary>
	/// With the fallback of 25, the flag clears after 12.5 to 50 seconds.
	/// </summary>
	public AudioClip PegaVozVelocidadeAlta(Sexo sexo)
	{
		acabouDeTocarVozesVelocidadeAlta 		= true;
		Invoke("ResetVozesVelocidadeAlta", Random.Range(tempoDeEsperaVozesVelocidadeAlta 	* 0.5f, tempoDeEsperaVozesVelocidadeAlta 	* 2f ));
		switch (sexo)
		{
		case Sexo.Homem:
			int indiceHomem = Random.Range(0,vozesVelocidadeAlta.qtdeVozesHomem);
			return vozesVelocidadeAlta.homem[indiceHomem];
		case Sexo.Mulher:
			int indiceMulher = Random.Range(0,vozesVelocidadeAlta.qtdeVozesMulher);
			return vozesVelocidadeAlta.mulher[indiceMulher];
		default:
			return null;
		}
	}

	/// <summary>
	/// Shares the fallback of 25 with the high-speed type, so it also clears after 12.5 to 50
	/// seconds, on its own flag.
	/// </summary>
	public AudioClip PegaVozVelocidadeBaixa(Sexo sexo)
	{
		acabouDeTocarVozesVelocidadeBaixa 		= true;
		Invoke("ResetVozesVelocidadeBaixa", Random.Range(tempoDeEsperaVozesVelocidadeBaixa 	* 0.5f, tempoDeEsperaVozesVelocidadeBaixa	* 2f));
		switch (sexo)
		{
		case Sexo.Homem:
			int indiceHomem = Random.Range(0,vozesVelocidadeBaixa.qtdeVozesHomem);
			return vozesVelocidadeBaixa.homem[indiceHomem];
		case Sexo.Mulher:
			int indiceMulher = Random.Range(0,vozesVelocidadeBaixa.qtdeVozesMulher);
			return vozesVelocidadeBaixa.mulher[indiceMulher];
		default:
			return null;
		}
	}

	/// <summary>
	/// With the fallback of 20, the flag clears after 10 to 40 seconds.
	/// </summary>
	public AudioClip PegaVozReclamacoes(Sexo sexo)
	{
		acabouDeTocarVozesReclamacoes 		= true;
		Invoke("ResetVozesReclamacoes", Random.Range(tempoDeEsperaVozesReclamacoes 	* 0.5f, tempoDeEsperaVozesReclamacoes	 * 2f));
		switch (sexo)
		{
		case Sexo.Homem:
			int indiceHomem = Random.Range(0,vozesReclamacoes.qtdeVozesHomem);
			return vozesReclamacoes.homem[indiceHomem];
		case Sexo.Mulher:
			int indiceMulher = Random.Range(0,vozesReclamacoes.qtdeVozesMulher);
			return vozesReclamacoes.mulher[indiceMulher];
		default:
			return null;
		}
	}

	/// <summary>
	/// With the fallback of 10, the flag clears after 5 to 20 seconds.
	/// </summary>
	public AudioClip PegaVozFreadaBrusca(Sexo sexo)
	{
		acabouDeTocarVozesFreadas 		= true;
		Invoke("ResetVozesFreadas", Random.Range(tempoDeEsperaVozesFreadas 	* 0.5f, tempoDeEsperaVozesFreadas * 2f ));
		switch (sexo)
		{
		case Sexo.Homem:
			int indiceHomem = Random.Range(0,vozesFreadas.qtdeVozesHomem);
			return vozesFreadas.homem[indiceHomem];
		case Sexo.Mulher:
			int indiceMulher = Random.Range(0,vozesFreadas.qtdeVozesMulher);
			return vozesFreadas.mulher[indiceMulher];
		default:
			return null;
		}
	}

	/// <summary>
	/// Its wait is never read from PlayerPrefs; with the serialized 600, the flag clears after 300
	/// to 1200 seconds.
	/// </summary>
	public AudioClip PegaVozPodeAbrirPraDescer(Sexo sexo)
	{
		acabouDeTocarVozesPodeAbrir 		= true;
		Invoke("ResetVozesPodeAbrir", Random.Range(tempoDeEsperaVozesPodeAbrir 	* 0.5f, tempoDeEsperaVozesPodeAbrir 	* 2f ));
		switch (sexo)
		{
		case Sexo.Homem:
			int indiceHomem = Random.Range(0,vozesPodeAbrir.qtdeVozesHomem);
			return vozesPodeAbrir.homem[indiceHomem];
		case Sexo.Mulher:
			int indiceMulher = Random.Range(0,vozesPodeAbrir.qtdeVozesMulher);
			return vozesPodeAbrir.mulher[indiceMulher];
		default:
			return null;
		}
	}
		
	/// <summary>
	/// Cooldown-respecting entry point: it returns null while the flag for the given tipo is set,
	/// and otherwise sets the flag, schedules the reset and picks a clip of the requested sex.
	/// Because the flag is set before the pick, a second call in the same frame gets null.
	/// </summary>
	public AudioClip PegaVozAnterior(TipoDeFala tipo, Sexo sexo)
	{
		switch (tipo) 
		{
		case TipoDeFala.Saudacao:
			if (acabouDeTocarVozesSaudacoes){ return null; } 
			acabouDeTocarVozesSaudacoes 		= true;
			Invoke("ResetVozesSaudacoes", Random.Range(tempoDeEsperaVozesSaudacoes * 0.5f, tempoDeEsperaVozesSaudacoes  * 2f));
			switch (sexo)
			{
			case Sexo.Homem:
				int indiceHomem = Random.Range(0,vozesSaudacoes.qtdeVozesHomem);
				return vozesSaudacoes.homem[indiceHomem];
		case Sexo.Mulher:
				int indiceMulher = Random.Range(0,vozesSaudacoes.qtdeVozesMulher);
				return vozesSaudacoes.mulher[indiceMulher];
			default:
				return null;
			}
		case TipoDeFala.Despedida:
			if (acabouDeTocarVozesDespedidas){ return null; }
			acabouDeTocarVozesDespedidas 		= true;
			Invoke("ResetVozesDespedidas", Random.Range(tempoDeEsperaVozesDespedidas 	* 0.5f, tempoDeEsperaVozesDespedidas 	* 2f ));
			switch (sexo)
			{
			case Sexo.Homem:
				int indiceHomem = Random.Range(0,vozesDespedidas.qtdeVozesHomem);
				return vozesDespedidas.homem[indiceHomem];
			case Sexo.Mulher:
				int indiceMulher = Random.Range(0,vozesDespedidas.qtdeVozesMulher);
				return vozesDespedidas.mulher[indiceMulher];
			default:
				return null;
			}
		case TipoDeFala.PassouDoPonto:
			if (acabouDeTocarVozesPassouDoPonto){ return null; }
			acabouDeTocarVozesPassouDoPonto 		= true;
			Invoke("ResetVozesPassouDoPonto", Random.Range(tempoDeEsperaVozesPassouDoPonto 	* 0.5f, tempoDeEsperaVozesPassouDoPonto * 2f));
			switch (sexo)
			{
			case Sexo.Homem:
				int indiceHomem = Random.Range(0,vozesPassouDoPonto.qtdeVozesHomem);
				return vozesPassouDoPonto.homem[indiceHomem];
			case Sexo.Mulher:
				int indiceMulher = Random.Range(0,vozesPassouDoPonto.qtdeVozesMulher);
				return vozesPassouDoPonto.mulher[indiceMulher];
			default:
				return null;
			}
		case TipoDeFala.VelocidadeAlta:
			if (acabouDeTocarVozesVelocidadeAlta){ return null; }
			acabouDeTocarVozesVelocidadeAlta 		= true;
			Invoke("ResetVozesVelocidadeAlta", Random.Range(tempoDeEsperaVozesVelocidadeAlta 	* 0.5f, tempoDeEsperaVozesVelocidadeAlta 	* 2f ));
			switch (sexo)
			{
			case Sexo.Homem:
				int indiceHomem = Random.Range(0,vozesVelocidadeAlta.qtdeVozesHomem);
				return vozesVelocidadeAlta.homem[indiceHomem];
			case Sexo.Mulher:
				int indiceMulher = Random.Range(0,vozesVelocidadeAlta.qtdeVozesMulher);
				return vozesVelocidadeAlta.mulher[indiceMulher];
			default:
				return null;
			}
		case TipoDeFala.VelocidadeBaixa:
			if (acabouDeTocarVozesVelocidadeBaixa){ return null; }
			acabouDeTocarVozesVelocidadeBaixa 		= true;
			Invoke("ResetVozesVelocidadeBaixa", Random.Range(tempoDeEsperaVozesVelocidadeBaixa 	* 0.5f, tempoDeEsperaVozesVelocidadeBaixa	* 2f));
			switch (sexo)
			{
			case Sexo.Homem:
				int indiceHomem = Random.Range(0,vozesVelocidadeBaixa.qtdeVozesHomem);
				return vozesVelocidadeBaixa.homem[indiceHomem];
			case Sexo.Mulher:
				int indiceMulher = Random.Range(0,vozesVelocidadeBaixa.qtdeVozesMulher);
				return vozesVelocidadeBaixa.mulher[indiceMulher];
			default:
				return null;
			}
		case TipoDeFala.Reclamacoes:
			if (acabouDeTocarVozesReclamacoes){ return null; }
			acabouDeTocarVozesReclamacoes 		= true;
			Invoke("ResetVozesReclamacoes", Random.Range(tempoDeEsperaVozesReclamacoes 	* 0.5f, tempoDeEsperaVozesReclamacoes	 * 2f));
			switch (sexo)
			{
			case Sexo.Homem:
				int indiceHomem = Random.Range(0,vozesReclamacoes.qtdeVozesHomem);
				return vozesReclamacoes.homem[indiceHomem];
			case Sexo.Mulher:
				int indiceMulher = Random.Range(0,vozesReclamacoes.qtdeVozesMulher);
				return vozesReclamacoes.mulher[indiceMulher];
			default:
				return null;
			}
		case TipoDeFala.FreadaBrusca:
			if (acabouDeTocarVozesFreadas){ return null; }
			acabouDeTocarVozesFreadas 		= true;
			Invoke("ResetVozesFreadas", Random.Range(tempoDeEsperaVozesFreadas 	* 0.5f, tempoDeEsperaVozesFreadas * 2f ));
			switch (sexo)
			{
			case Sexo.Homem:
				int indiceHomem = Random.Range(0,vozesFreadas.qtdeVozesHomem);
				return vozesFreadas.homem[indiceHomem];
			case Sexo.Mulher:
				int indiceMulher = Random.Range(0,vozesFreadas.qtdeVozesMulher);
				return vozesFreadas.mulher[indiceMulher];
			default:
				return null;
			}
		case TipoDeFala.PodeAbrirPraDescer:
			if (acabouDeTocarVozesPodeAbrir){ return null; }
			acabouDeTocarVozesPodeAbrir 		= true;
			Invoke("ResetVozesPodeAbrir", Random.Range(tempoDeEsperaVozesPodeAbrir 	* 0.5f, tempoDeEsperaVozesPodeAbrir 	* 2f ));
			switch (sexo)
			{
			case Sexo.Homem:
				int indiceHomem = Random.Range(0,vozesPodeAbrir.qtdeVozesHomem);
				return vozesPodeAbrir.homem[indiceHomem];
			case Sexo.Mulher:
				int indiceMulher = Random.Range(0,vozesPodeAbrir.qtdeVozesMulher);
				return vozesPodeAbrir.mulher[indiceMulher];
			default:
				return null;
			}
		}
		// Reached only for tipo values outside the enum, such as 0.
		return null;
	}


	/// <summary>
	/// The reset methods are called only by name through Invoke, so renaming one means changing the
	/// matching Invoke strings; each clears a static flag for every instance.
	/// </summary>
	void ResetVozesSaudacoes()
	{
		acabouDeTocarVozesSaudacoes = false;
	}

	void ResetVozesDespedidas()
	{
		acabouDeTocarVozesDespedidas = false;
	}

	void ResetVozesPassouDoPonto()
	{
		acabouDeTocarVozesPassouDoPonto = false;
	}

	void ResetVozesVelocidadeAlta()
	{
		acabouDeTocarVozesVelocidadeAlta = false;
	}

	void ResetVozesVelocidadeBaixa()
	{
		acabouDeTocarVozesVelocidadeBaixa = false;
	}

	void ResetVozesReclamacoes()
	{
		acabouDeTocarVozesReclamacoes = false;
	}

	void ResetVozesFreadas()
	{
		acabouDeTocarVozesFreadas = false;
	}

	void ResetVozesPodeAbrir()
	{
		acabouDeTocarVozesPodeAbrir = false;
	}



	

}

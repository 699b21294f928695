/*
 * Central scene controller for the bus game, and most other code reads its public static settings.
 * Awake runs first: it restores screen resolution, graphics, driving, passenger, weather and sky
 * choices from PlayerPrefs, sets up the camera and keeps one set of street lamps. Start then
 * captures the sun colour, creates the screenshot folder, applies day or night lighting and
 * schedules periodic memory cleanup. Each frame, Update refreshes modifier-key flags, handles the
 * screenshot button and derives night and traffic-audio loudness. UI handlers cycle skies, toggle
 * shadows and ambient mode, load bus mods and switch scenes.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.PostProcessing;
using System;
using System.IO;
using UnityStandardAssets.ImageEffects;

public class MEPCONTROL : MonoBehaviour 
{
	public static Light tempLight;
	public static int maxIndexCeu = 17;
	public static int maxIndexCeuNoite = 2;
	public static int maxIndexCeuChuva = 4;
	public static bool apertandoShift;
	public static bool apertandoCtrl;
	public static bool apertandoAlt;
	public static bool usarEfeitos;
	public static bool usarAO;
	public static bool usarReflexos;
	public bool usarAntialiasing;
	public static bool usarFog;
	public static float porcentagemPassageiros=10;
	public static float defaultFOVinterior = 60;
	public static float defaultFOVexterior = 52;
	public static float tempFOVinterior = 60;
	public static float tempFOVexterior = 52;
	public static bool janelaMotoristaJogadorAberta;
	public static bool iniciarComBusLigadoEngatado = true;
	public static bool mostrarInfoExtra = true;
	public static bool molharAsfalto=true;
	public static bool audioTrafegoAlto;
	public static int TipoChuva = 1; //1 = leve, 2 = media, 3 = forte
	public static bool suavizarAceleracao = true;
	public static int tiposPassageirosAUsar;
	public static int indexCeu;
	public static int indexCeuNoite;
	public static int indexCeuChuva;
	/// <summary>
	/// Zero means the native resolution has not been captured yet. These fields are static, so they
	/// survive scene loads, and the first capture is kept as the base for later scaling and for the
	/// restore in OnDestroy.
	/// </summary>
	public static int resolucaoInicialW=0;
	public static int resolucaoInicialH=0;
	public static float multiplicadorFreioVolante=1;
	public static bool ehCameraInterna;
	public static bool interacaoComCliquesDoMouse;
	public GameObject objetoDaChuva;
	private Camera cameraAtual;
	
	//Não retirar essas constantes por enquanto

	public static bool mostrarInfo;
	public static bool EhNoite;
	public static bool usarChuvaPesada;  //falso = só usar a chuva leve
	public static bool userQuerChuva;
	public static bool TahChovendo;
	public static bool jogarTempoLocal;
	public static bool ehMapaContinuo = true;
	public static string strLigaDesligaLuz = "LigaDesligaLuz";

	/// <summary>
	/// Selects how sky, time and light are produced. Only SimplesStaticSkybox uses the Resources
	/// skyboxes and the sun and moon lights; the other two modes rely on EnviroSky.
	/// </summary>
	public enum TipoDataHoraClima { SimplesStaticSkybox = 0, EnviroComLuzReal=1, EnviroSemLuzReal = 2 }

	public Light lampadaSol;
	public Light lampadaLua;
	public static bool multiplicadorFreioVolanteAtivado = false;

	public static bool usarLuzLeveNoBusao = true;

	public static TipoDataHoraClima tipoAmbiente = TipoDataHoraClima.SimplesStaticSkybox;
	private Color corLampadaSol;
	public static bool usarSombras;
	public static bool usarSombrasDeNoite;
	private float distDaSombraQdIniciou;
	public Transform entryPoint;
	private GerenciaTiles scriptGerenciadorDetiles;
	public static bool usarBusLite;
	public static bool usarBusManual;
	public static bool usarEmbreagem;
	public static string pastaScreenshots;
	public bool usarCorAmbienteBaseadaNoCeu;
	public const string strNightlights = "Nightlights";
	public const string strNightlightsRealLights = "RealNightlights";
	private int indiceSky = -1;

	public static bool UsarEnviro()
	{
		return tipoAmbiente == TipoDataHoraClima.EnviroComLuzReal || tipoAmbiente== TipoDataHoraClima.EnviroSemLuzReal;
	}
	
	public static bool TemLuzReal()
	{
		return (tipoAmbiente == TipoDataHoraClima.EnviroComLuzReal);
	}

	public static bool TemCeuEstatico()
	{
		return (tipoAmbiente == TipoDataHoraClima.SimplesStaticSkybox);
	}
	
	public void TrocaCena(string nomeDaCena)
	{
		DPLoadScreen.Instance.LoadLevel(nomeDaCena, false, "LoadScreen");
	}

	public static bool apertandoTeclaModificadoraGeral()
	{
		return apertandoAlt || apertandoShift || apertandoCtrl;
	}

	/// <summary>
	/// In Enviro modes the sun light is destroyed, ambient switches to Trilight, and the method
	/// returns early without calling DynamicGI.UpdateEnvironment.
	/// </summary>
	public void DiaOuNoite() //mudou iluminação da cena!
	{
		if(tipoAmbiente != TipoDataHoraClima.SimplesStaticSkybox)
		{
			RenderSettings.ambientMode = AmbientMode.Trilight;
			try
			{
				Destroy(lampadaSol.gameObject);
			}
			catch
			{
			}
			return;
		}
		
		try
		{
			// At night the sun takes the moon colour at half intensity with no shadows, and the
			// flat ambient uses that colour. By day the colour captured in Start is restored, and
			// shadows follow usarSombras.
			if(EhNoite)
			{
				lampadaSol.color = lampadaLua.color;
				lampadaSol.shadows = LightShadows.None;

				RenderSettings.ambientMode = AmbientMode.Flat;
				lampadaSol.intensity = 0.5f;
				RenderSettings.ambientSkyColor = lampadaSol.color;
				TrocaCeuAgoraNoite(indexCeuNoite);
			}
			else
			{
				lampadaSol.color = corLampadaSol;
				AplicaSombras();

				
				// Rain takes priority over the clear day sky, so a rainy day loads from the rain
				// folder and uses indexCeuChuva.
				if(TahChovendo)
				{
					TrocaCeuAgoraChuva(indexCeuChuva);
				}else
					TrocaCeuAgoraDia(indexCeu);
				
				if (usarCorAmbienteBaseadaNoCeu)
				{
					RenderSettings.ambientMode = AmbientMode.Skybox;
				}
				else
					RenderSettings.ambientMode = AmbientMode.Flat;
			}

		}
		catch
		{
		}


			
		DynamicGI.UpdateEnvironment();
	}

	/// <summary>
	/// Loads the day skybox material named by its index. The old skybox is cleared before
	/// UnloadUnusedAssets so RenderSettings no longer references the previous material when unused
	/// assets are unloaded. It saves indexCeu so the next Awake restores the same sky.
	/// </summary>
	static void TrocaCeuAgoraDia(int idCeu)
	{
		if(!TemCeuEstatico())
			return;
		try
		{			
			RenderSettings.skybox = null;
			Resources.UnloadUnusedAssets();
			RenderSettings.skybox = ( Resources.Load("imgsSkyBoxDia/"+idCeu.ToString()) as Material);
		}
		catch
		{
			Resources.UnloadUnusedAssets();
			RenderSettings.skybox = (Resources.Load("imgsSkyBoxDia/0") as Material);
		}
		PlayerPrefs.SetInt("indexCeu", indexCeu);
		DynamicGI.UpdateEnvironment();
	}

	/// <summary>
	/// Same flow as the day loader, but it uses the night folder and saves indexCeuNoite.
	/// </summary>
	static void TrocaCeuAgoraNoite(int idCeu)
	{
		if(!TemCeuEstatico())
			return;
		try
		{			
			RenderSettings.skybox = null;
			Resources.UnloadUnusedAssets();
			RenderSettings.skybox = ( Resources.Load("imgsSkyBoxNoite/"+idCeu.ToString()) as Material);
		}
		catch
		{
			Resources.UnloadUnusedAssets();
			RenderSettings.skybox = (Resources.Load("imgsSkyBoxNoite/0") as Material);
		}

		PlayerPrefs.SetInt("indexCeuNoite", indexCeuNoite);
		DynamicGI.UpdateEnvironment();
	}

	
	/// <summary>
	/// Same flow as the day loader, but it uses the rain folder and saves indexCeuChuva.
	/// </summary>
	static void TrocaCeuAgoraChuva(int idCeu)
	{
		if(!TemCeuEstatico())
			return;
		try
		{			
			RenderSettings.skybox = null;
			Resources.UnloadUnusedAssets();
			RenderSettings.skybox = ( Resources.Load("imgsSkyBoxDiaChuva/"+idCeu.ToString()) as Material);
		}
		catch
		{
			Resources.UnloadUnusedAssets();
			RenderSettings.skybox = (Resources.Load("imgsSkyBoxDiaChuva/0") as Material);
		}
		PlayerPrefs.SetInt("indexCeuChuva", indexCeuChuva);
		DynamicGI.UpdateEnvironment();
	}
	
	/// <summary>
	/// Advances the sky for the current condition and wraps past the maximum. For example, the day
	/// index runs 0 to 17 (18 skies), so pressing at 17 goes back to 0. Night is checked before
	/// rain, so a rainy night cycles the night skies.
	/// </summary>
	public static void ClicouTrocaCeu()
	{
		if(!TemCeuEstatico())
			return;
		if(EhNoite)
		{
			indexCeuNoite++;
			if(indexCeuNoite>maxIndexCeuNoite)
				indexCeuNoite=0;
			TrocaCeuAgoraNoite(indexCeuNoite);
		}
		else if(TahChovendo)
		{
			indexCeuChuva++;
			if(indexCeuChuva>maxIndexCeuChuva)
				indexCeuChuva=0;
			TrocaCeuAgoraChuva(indexCeuChuva);
		}
		else{
			indexCeu++;
			if(indexCeu>maxIndexCeu)
				indexCeu=0;
			TrocaCeuAgoraDia(indexCeu);
		}
	}

// 	Start is called before the first frame update
	void Start()
	{
		try
		{
			// The sun colour must be captured before DiaOuNoite runs below, because the day branch
			// restores it from corLampadaSol.
			corLampadaSol = lampadaSol.color;
		}
		catch
		{}
	
		distDaSombraQdIniciou = QualitySettings.shadowDistance;
		
		
		//definindo pasta onde salva as screenshots
		pastaScreenshots = Application.persistentDataPath+"/screenshots";
		if(!Directory.Exists(pastaScreenshots))
			Directory.CreateDirectory(pastaScreenshots);
		
		DiaOuNoite();
		
		
		// Forces a GC pass every 2 s after a 1 s delay, and unloads unused assets every 30 s
		// starting at 65 s. Both skip while GerenciaTiles reports scenes still loading.
		InvokeRepeating("RodaLimpeza", 1, 2);
		InvokeRepeating("RodaLimpeza2", 65, 30);
		// Keeps the screen on while driving.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// The rain poll runs immediately and then every 10 s, but only under Enviro.
		if(UsarEnviro())
			InvokeRepeating("VeSeTaChovendoEnviro", 0, 10f);
		else
			CancelInvoke("VeSeTaChovendoEnviro");
		
	}

	
	void AtivaDesativaChuva()
	{
		objetoDaChuva.SetActive(!objetoDaChuva.active);
	}
	
	// Update is called once per frame
	void Update()
	{

		// Recomputed every frame so other scripts can read the static modifier flags without
		// querying Input themselves.
		apertandoShift = ( Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift));
		apertandoCtrl = ( Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl));
		apertandoAlt = ( Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt));

		// Screenshot input is ignored while the console is open.
		if(!CyveviaCanvasPC.consoleAtivo && Input.GetButtonUp(CyveviaInputConstants.strScreenshot))
		{
			CapturaScreenshot();
		}

		//atualiza se ta de noite ou não

		if(UsarEnviro())
		{
			try
			{
				int horaAgora = EnviroSky.instance.GameTime.Hours;
				// Hours 0 to 6 and 19 to 23 count as night. For example, hour 6 is night, 7 is
				// day, 18 is day and 19 is night. This only updates the flag and does not call
				// DiaOuNoite.
				EhNoite = (horaAgora<=6 || horaAgora>=19);
			}
			catch{}
		}
		
		// From the interior camera, traffic is loud only while the driver window is open; any
		// other camera always hears it loud.
		if(ehCameraInterna)
			audioTrafegoAlto = janelaMotoristaJogadorAberta;
		else
			audioTrafegoAlto = true;
	}
	
	void VeSeTaChovendoEnviro()
	{
		try
		{
			if(UsarEnviro())
			{
			
				// TahChovendo is derived from the Enviro preset name. "Light R", "Heavy R" and
				// "Storm" map to intensity 1, 2 and 3. A name matching none of these leaves
				// TipoChuva at its previous value.
				TahChovendo = EnviroSky.instance.Weather.currentActiveWeatherPreset.Name.Contains("Storm") || EnviroSky.instance.Weather.currentActiveWeatherPreset.Name.Contains("Rain");
				if(EnviroSky.instance.Weather.currentActiveWeatherPreset.Name.Contains("Light R"))
					TipoChuva = 1;
				else if(EnviroSky.instance.Weather.currentActiveWeatherPreset.Name.Contains("Heavy R"))
					TipoChuva = 2;
				else if(EnviroSky.instance.Weather.currentActiveWeatherPreset.Name.Contains("Storm"))
					TipoChuva = 3;
			}
		}
		catch
		{
		}
	}
	
	void RodaLimpeza()
	{
		if(GerenciaTiles.contadorCenasCarregando==0)
			System.GC.Collect();
	}
	
	void RodaLimpeza2()
	{
		if(GerenciaTiles.contadorCenasCarregando==0)
			Resources.UnloadUnusedAssets();
	}
	
	
	public void CapturaScreenshot()
	{
		string date = DateTime.Now.ToString("yyyyMMdd-HHmmss");
		// The file name is the local time as year-month-day-hour-minute-second inside the folder
		// created in Start.
		ScreenCapture.CaptureScreenshot(pastaScreenshots+"/"+date+".png");
	}
	
	
	public void AtivaDesativaGlobalIllumination()
	{
		if(!TemCeuEstatico())
			return;
		// Any ambient mode other than Flat, including Trilight, switches to Flat.
		if(RenderSettings.ambientMode == AmbientMode.Flat)
		{
			RenderSettings.ambientMode = AmbientMode.Skybox;
		}
		else
			RenderSettings.ambientMode = AmbientMode.Flat;
		DynamicGI.UpdateEnvironment();
	}
	
	public void CarregaModNumero(string numero)
	{
		// For example, numero "3" reads persistentDataPath/mod/3/modmepbus.ini, and the bus is
		// spawned at entryPoint by the CarregaBusao coroutine.
		string caminhoBusao = Application.persistentDataPath+"/mod/"+numero+"/";
		string arquivoBusInfo = caminhoBusao+"modmepbus.ini";
		StartCoroutine(GetComponent<CarregaBusao>().CarregaBusaoAgora(arquivoBusInfo, caminhoBusao, entryPoint));
		
	}

	public void CarregaModV1(string idDoBus)
	{
		// The skin folder name comes from PlayerPrefs. A null result aborts before the bus is
		// positioned or given control.
		GameObject busaoModV1 = GetComponent<CarregaModBusV1>().LoadBusModV1(idDoBus, PlayerPrefs.GetString("skinDaPasta"));
		if (busaoModV1 == null)
			return;
		busaoModV1.transform.position = entryPoint.position;
		busaoModV1.transform.rotation = entryPoint.rotation;
		GetComponent<CarregaBusao>().EntregaOControle(busaoModV1);
	}
	
	/// <summary>
	/// Low-end preset: no shadows, traffic capped at 10 cars and 10 pedestrians with counters
	/// reset, 200-unit view distance, and four image effects disabled. cameraAtual is set in Awake,
	/// and each GetComponent here expects that effect on this object.
	/// </summary>
	public void PCMtoFraco()
	{
		QualitySettings.shadowDistance = 0;
		MEPAI_Traffic_System_Controller.MatarTodosCarros();
		MEPAI_Traffic_System_Controller.maxCars = 10;
		MEPAI_Traffic_System_Controller.currentCars=0;
		MEPAI_Traffic_System_Controller.maxPeds = 10;
		MEPAI_Traffic_System_Controller.currentPeds=0;
		MEPAI_Traffic_System_Controller.MatarTodosCarros();
		cameraAtual.farClipPlane=200;
		GetComponent<Bloom>().enabled = false;
		GetComponent<ScreenSpaceAmbientOcclusion>().enabled = false;
		GetComponent<Tonemapping>().enabled = false;
		GetComponent<Antialiasing>().enabled = false;
		
	}

	public void AplicaSombras()
	{
		try{
			if(usarSombras)
			{
				lampadaSol.shadows = LightShadows.Soft;
			}
			else
			{
				lampadaSol.shadows = LightShadows.None;
			}
		}
		catch{
		}
	}
	public void AlteraQualidadeSombras()
	{
		usarSombras = !usarSombras;
		// Day and night shadow preferences are toggled together and applied to the sun at once.
		// The change is not saved to PlayerPrefs here.
		usarSombrasDeNoite = usarSombras;
		AplicaSombras();
	}
	
	public void AlternaLevel()
	{
		// Switches between build indices 0 and 1; any other loaded index goes to 0.
		if(Application.loadedLevel==0)
			Application.LoadLevel(1);
		else
			Application.LoadLevel(0);
	}
	
	public void SairDoJogo()
	{
		Application.Quit();
	}
	
	public void MostraStatus(string msgPraMostrar, float qtTempoPraMostrar=10)
	{
	}
	
	void OnDestroy()
	{
		// Restores the resolution captured in the first Awake, undoing the scaling chosen from the
		// "resolucao" preference.
		Screen.SetResolution(resolucaoInicialW, resolucaoInicialH, true); //restaura resolução original
	}

	void Awake()
	{

		if(resolucaoInicialW==0)
		{
			resolucaoInicialW = Screen.currentResolution.width;
			resolucaoInicialH = Screen.currentResolution.height;
		}
		
		// Scales the captured native size. For example, 1920x1080 gives 1476x830 at option 1,
		// 960x540 at 2 and 480x270 at 3; other values leave the resolution unchanged.
		switch(PlayerPrefs.GetInt("resolucao",0))
		{
			case 0:
				Screen.SetResolution(resolucaoInicialW, resolucaoInicialH, true);
				break;
			case 1:
				Screen.SetResolution((int)(resolucaoInicialW/1.3f), (int)(resolucaoInicialH/1.3f), true);
				break;
			case 2:
				Screen.SetResolution(resolucaoInicialW/2, resolucaoInicialH/2, true);
				break;
			case 3:
				Screen.SetResolution(resolucaoInicialW/4, resolucaoInicialH/4, true);
				break;
		}

		cameraAtual = GetComponent<Camera>();
		
		// Far clip defaults to 150 units when no view distance is saved.
		cameraAtual.farClipPlane = PlayerPrefs.GetInt("distanciaVisivel", 150);
		
		usarEfeitos = PlayerPrefs.GetInt("usarEfeitos",0) ==1;
		usarAO = PlayerPrefs.GetInt("usarAO",0) ==1;
		usarReflexos = PlayerPrefs.GetInt("usarReflexos",0) ==1;
		usarSombras = PlayerPrefs.GetInt("usarSombras", 0)==1;
		usarSombrasDeNoite = PlayerPrefs.GetInt("usarSombrasDeNoite", 0) == 1;
		usarAntialiasing = PlayerPrefs.GetInt("usarAntialiasing",0)==1;
		usarFog = PlayerPrefs.GetInt("usarFog",0)==1;
		EhNoite = PlayerPrefs.GetInt("jogarANoite",0)==1;
		jogarTempoLocal = PlayerPrefs.GetInt("jogarTempoLocal",0)==1;
		usarBusLite = PlayerPrefs.GetInt("otimizarF1", 1) == 1;
		usarBusManual = PlayerPrefs.GetInt("usarCambioManual", 0) == 1;
		usarEmbreagem = PlayerPrefs.GetInt("usarEmbreagem", 0) == 1;
		suavizarAceleracao = PlayerPrefs.GetInt("suavizarAceleracao", 1) == 1;
		iniciarComBusLigadoEngatado = true;

		
		multiplicadorFreioVolante = PlayerPrefs.GetFloat("multiplicadorFreioVolante", multiplicadorFreioVolante);
		// The default of 1 enables the multiplier; a saved 0.5 disables it.
		multiplicadorFreioVolanteAtivado = multiplicadorFreioVolante>=1;
		
		mostrarInfo = PlayerPrefs.GetInt("mostrarFPS",0)==1;
		
		//Passageiro
		porcentagemPassageiros = PlayerPrefs.GetInt("porcentagemPassageiros", 100)*0.01f;
		tiposPassageirosAUsar = PlayerPrefs.GetInt("tiposPassageirosAUsar", 0);
		
		//TipoAmbiente
		switch(PlayerPrefs.GetInt("tipoAmbiente", 0))
		{
			case 0: tipoAmbiente = TipoDataHoraClima.SimplesStaticSkybox; break;
			case 1:
				tipoAmbiente = TipoDataHoraClima.SimplesStaticSkybox;
				break;
			case 2:
				tipoAmbiente=TipoDataHoraClima.SimplesStaticSkybox;
				break;
		}
		
		usarLuzLeveNoBusao = !TemLuzReal();
		
		//Chuva
		userQuerChuva = PlayerPrefs.GetInt("tahChovendo",0)==1;
		// The saved rain choice seeds TahChovendo; under Enviro it is later overwritten by the
		// weather poll.
		TahChovendo = userQuerChuva;
		TipoChuva = 1;
		
		//Ceu
		indexCeu = PlayerPrefs.GetInt("indexCeu", 0);
		indexCeuNoite = PlayerPrefs.GetInt("indexCeuNoite", 0);
		indexCeuChuva = PlayerPrefs.GetInt("indexCeuChuva", 0);

		// The saved value 0 ("graficosMaisSimples" off) lets the day branch of DiaOuNoite use
		// skybox-based ambient colour; the default 1 keeps it flat.
		usarCorAmbienteBaseadaNoCeu = PlayerPrefs.GetInt("graficosMaisSimples", 1) == 0;

		if(TemLuzReal())
		{
			// Real-light mode uses deferred shading, which AplicaEfeitosCamera pairs with HDR and
			// no MSAA.
			cameraAtual.renderingPath = RenderingPath.DeferredShading;
		}
		else
			cameraAtual.renderingPath = RenderingPath.Forward;

		scriptGerenciadorDetiles = (GerenciaTiles)FindObjectOfType(typeof(GerenciaTiles));
		// A GerenciaTiles in the scene marks a continuous tiled map; only non-continuous maps
		// clean up street lamps here.
		if (scriptGerenciadorDetiles)
			ehMapaContinuo = true;
		else
			ehMapaContinuo = false;

		if(!ehMapaContinuo)
		{
			AtualizaLuzesDaRua();
		}
		//carrega os efeitos de câmera
		AplicaEfeitosCamera();
	}

	private void AplicaEfeitosCamera()
	{
		try
		{
			// Any exception in this block is swallowed, so settings applied before the failing
			// step stay in effect and later ones are skipped.
			RenderSettings.fog = usarFog && !UsarEnviro();  //Fog é gerenciado pelo Enviro caso esteja usando ele
			
			if(TemLuzReal())
			{
				cameraAtual.allowHDR = true;
				cameraAtual.allowMSAA = false;
			}
			else
				cameraAtual.allowMSAA = usarAntialiasing;
			
			
			if(usarEfeitos)
			{
				// The post-processing component is added at runtime with the "efeitos" profile
				// from Resources. Sun shafts follow the sun only on static-skybox daytime.
				PostProcessingBehaviour ppb = cameraAtual.gameObject.AddComponent<PostProcessingBehaviour>();
				ppb.profile = Resources.Load("efeitos") as UnityEngine.PostProcessing.PostProcessingProfile;
				if(!UsarEnviro() && !EhNoite)
				{
					SunShafts ssc = cameraAtual.GetComponent<SunShafts>();
					ssc.enabled = true;
					ssc.sunTransform = lampadaSol.transform;
				}
			}
		}
		catch
		{}
	}
	
	
	public static void DestroiLampadasFakes()
	{
		GameObject[] lampadasAtuais = GameObject.FindGameObjectsWithTag(strNightlights);	
		foreach(GameObject lamp in lampadasAtuais)
		{
			try{
				Destroy(lamp);
			}
catch{}
		}
	}
	
	public static void DestroiLampadasReais()
	{
		GameObject[] lampadasAtuais = GameObject.FindGameObjectsWithTag(strNightlightsRealLights);	
		foreach(GameObject lamp in lampadasAtuais)
		{
			try{
				Destroy(lamp);
			}
catch{}
		}
	}
	
	public static void AtualizaLuzesDaRuaEmTempoReal(bool ehPraAtivar)
	{
	}
	/// <summary>
	/// Keeps one set of street lamps: real-light mode removes objects tagged Nightlights, and every
	/// other mode removes those tagged RealNightlights.
	/// </summary>
	public static void AtualizaLuzesDaRua()
	{
		if(TemLuzReal())
		{
			DestroiLampadasFakes();
		}
		else
			DestroiLampadasReais();
	}
}

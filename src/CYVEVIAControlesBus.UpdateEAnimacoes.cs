/*
 * Runs the bus's per-frame loop and drives its dashboard and cabin animations. Update reads speed,
 * engine speed, pedals, steering and gears either from the EVP5 rigidbody and audio scripts or
 * from the VehiclePhysics data channels into the shared bus* fields. It then updates brake, engine
 * and driving-behaviour flags, and calls input, timed lights, mirrors, sound, distance tracking
 * and FazAnimacoes in that order. FixedUpdate derives the stopped flag from the speed Update left
 * behind. Most visual states are pairs of renderer arrays (XON/XOFF) shown or hidden from one
 * bool, and each Clicou handler flips its bool and then refreshes the renderers.
 */
using UnityEngine;
using NAudio.Wave;
using VehiclePhysics;
public partial class CYVEVIAControlesBus : MonoBehaviour {
	
	/// <summary>
	/// Each mirror camera is enabled only while its world position projects inside the current
	/// camera's viewport, where both x and y lie in 0..1; the Clamp01 equality is that range test.
	/// A mirror whose usar flag is false is left as it is while in the interior view, but all three
	/// are switched off outside it.
	/// </summary>
	void ProcessaCameraInterna()
	{
		if(MEPCONTROL.ehCameraInterna)
		{
			AnimaPonteiros();
			//*****************************ESPELHO ESQUERDO*******************************
			if(usarEspelhoEsq)
			{
				posicaoEspelhoEsqViewport = cameraAtual.WorldToViewportPoint(camEspEsq.transform.position);
				if(Mathf.Clamp01(posicaoEspelhoEsqViewport.x)== posicaoEspelhoEsqViewport.x  &  Mathf.Clamp01(posicaoEspelhoEsqViewport.y) == posicaoEspelhoEsqViewport.y)
				{
					camEspEsq.SetActive(usarEspelhoEsq);
				}
				else
				{
					camEspEsq.SetActive(false);
				}
			}
			//******************************************************************************
			//*****************************ESPELHO DIREITO*******************************
			if(usarEspelhoDir)
			{
				posicaoEspelhoDirViewport = cameraAtual.WorldToViewportPoint(camEspDir.transform.position);
				if(Mathf.Clamp01(posicaoEspelhoDirViewport.x)== posicaoEspelhoDirViewport.x  &  Mathf.Clamp01(posicaoEspelhoDirViewport.y) == posicaoEspelhoDirViewport.y)
				{
					camEspDir.SetActive(usarEspelhoDir);
				}
				else
				{
					camEspDir.SetActive(false);
				}
			}
			//******************************************************************************
			//*****************************ESPELHO CENTRAL*******************************
			if(usarEspelhoMeio)
			{
				posicaoEspelhoMeioViewport = cameraAtual.WorldToViewportPoint(camEspMeio.transform.position);
				if(Mathf.Clamp01(posicaoEspelhoMeioViewport.x)== posicaoEspelhoMeioViewport.x  &  Mathf.Clamp01(posicaoEspelhoMeioViewport.y) == posicaoEspelhoMeioViewport.y)
				{
					camEspMeio.SetActive(usarEspelhoMeio);
				}
				else
				{
					camEspMeio.SetActive(false);
				}
			}
			//******************************************************************************
		}
		else
		{
			camEspEsq.SetActive(false);
			camEspDir.SetActive(false);
			camEspMeio.SetActive(false);
		}
	}
	

	/// <summary>
	/// Uses the speedAbsoluta written by the most recent Update, so the stopped flag lags that
	/// reading by up to one physics step.
	/// </summary>
	void FixedUpdate()

	{

		if(scriptCarroTipo == tipoControleCarro.EVP5)
		{
			tahParado = speedAbsoluta <= 0.01f;

		}

		else
		{

			// Here the speed comes from a divided integer, so an exact zero test works. The EVP5
			// branch reads a physics velocity, which rarely reaches exactly zero, so it uses a
			// 0.01 threshold instead.
			tahParado = (speedAbsoluta == 0);

		}
		// Moving the origin is allowed exactly when the bus counts as stopped.
		podeMoverOrigin = tahParado;

	}
	
	// Update is called once per frame
	void Update ()
	{
		//*************************Atualiza a velocidade***********************
		if(scriptCarroTipo == tipoControleCarro.EVP5)
		{
			// Rigidbody speed is in m/s; multiplying by 3.6 gives km/h, so 10 m/s reads as 36
			// km/h.
			speedAbsoluta = Mathf.Abs(corpoRigido.velocity.magnitude);
			speedkmh = Mathf.Abs(speedAbsoluta * 3.6f);
			busRPM = scriptAudio.simulatedEngineRpm;
			busMaxRPM = scriptAudio.engine.maxRpm;
			busSteer = scriptDirigivel.steerInput;
			busAcelerador = scriptDirigivel.throttleInput;
			
			busFreio = scriptDirigivel.brakeInput;
			busFreioDeMao = scriptDirigivel.handbrakeInput;
			// The EVP5 branch has a single gear value, so the automatic and manual gear fields
			// both receive it.
			busMarchaAutomatica = scriptAudio.m_gear;
			busMarchaManual = scriptAudio.m_gear;
		}
		else
		{
			// Non-EVP5 input arrives as scaled integers. Speed and engine speed are divided by
			// 1000, and pedals and steering by 10000. For example, a raw speed of 12500 gives 12.5
			// m/s, which is 45 km/h.
			speedAbsoluta = Mathf.Abs(vpBase.data.Get(Channel.Vehicle, VehicleData.Speed)/1000f);
			speedkmh = Mathf.Abs(speedAbsoluta * 3.6f);
			busRPM = vpBase.data.Get(Channel.Vehicle, VehicleData.EngineRpm)/1000f;
			// This branch has no engine limit to read, so the maximum is fixed at 4000.
			busMaxRPM = 4000;
			busSteer = vpBase.data.Get(Channel.Input, InputData.Steer)/10000f;
			busAcelerador = vpBase.data.Get(Channel.Input, InputData.Throttle)/10000f;
			busFreio = vpBase.data.Get(Channel.Input, InputData.Brake)/10000f;
			busFreioDeMao = vpBase.data.Get(Channel.Input, InputData.Handbrake)/10000f;
			busMarchaAutomatica = vpBase.data.Get(Channel.Input, InputData.AutomaticGear);
			busMarchaManual = vpBase.data.Get(Channel.Input, InputData.ManualGear);

			// Keeps last frame's engine state so that only the on/off transitions below play a
			// sound and redraw the ignition key, once each, instead of every frame.
			motorTavaLigado = motorLigado;
			motorLigado = (vpBase.data.Get(Channel.Vehicle, VehicleData.EngineWorking) == 1);
			if((motorTavaLigado == true)&&(motorLigado == false))
			{
				TocaSom(ASsomDesligandoMotor);
				AtualizaChaveIgnicao();
			}
			else if((motorTavaLigado == false)&&(motorLigado == true))
			{
				TocaSom(ASsomLigandoMotor);
				AtualizaChaveIgnicao();
			}
		}
		// A brake press with no throttle arms tavaFreiando, and a press past half travel also arms
		// tavaFreiandoFundo. On the first frame the brake reads exactly 0 again, the pedal sound
		// plays only if the press was deep. Braking while the throttle is pressed falls to the
		// last branch and clears both flags.
		if(busFreio > 0  &&  busAcelerador <=0)
		{
			tavaFreiando = true;
			if(busFreio > 0.5f)
			{
				tavaFreiandoFundo = true;
			}
		}
		else if(busFreio == 0  &&  tavaFreiando == true)
		{
			if(tavaFreiandoFundo == true)
			{
				TocaFreioPisada();
				tavaFreiandoFundo = false;
			}
			tavaFreiando = false;
		}
		else
		{
			tavaFreiandoFundo = false;
			tavaFreiando = false;
		}
		if(temScriptVoz == true)
		{
			//****** VEICULO PARADO MUITO TEMPO******
			try
			{
				// Accumulates the time spent between 7 and 30 km/h; leaving that band resets it to
				// zero. For example, 20 seconds at 15 km/h passes the 15 s limit.
				veSeTahDevagar = ((speedkmh >=7)  &&  (speedkmh <= 30));
				if(veSeTahDevagar == true)
				{
					contadorTahDevagar += Time.deltaTime;
				}
				else
				{
					contadorTahDevagar = 0;
				}
				float segundosParaFalarDevagar = 15;
				if(contadorTahDevagar > segundosParaFalarDevagar)
				{
					// The forward ray is cast only after the slow-driving limit is reached. It
					// starts at the bus origin and reaches 30 units ahead. A hit on an object
					// tagged AIBus or CYVEVIAForceAIStop counts as a reason to be slow and
					// suppresses tahDevagar.
					posicaoCentroRaioBus = transform.TransformPoint(0, 0, 0);
					forwardRay = transform.TransformDirection(Vector3.forward);
					forwardRay = forwardRay * 30;
					if(Physics.Raycast(posicaoCentroRaioBus, forwardRay, out hitFrente, 30))
					{
						if(hitFrente.collider.gameObject.CompareTag("AIBus")  ||  hitFrente.collider.gameObject.CompareTag("CYVEVIAForceAIStop"))
						{
							temCarroOuSemaforoAFrente = true;
						}
						else
						{
							temCarroOuSemaforoAFrente = false;
						}
					}
				
					else
					{
						temCarroOuSemaforoAFrente = false;
					}
				}
				else
				{
					temCarroOuSemaforoAFrente = false;
				}
				if(temCarroOuSemaforoAFrente == true)
				{
					tahDevagar = false;
				}
				else
				{
					tahDevagar = (contadorTahDevagar >= segundosParaFalarDevagar);
				}
				//**********VEICULO PARADO MUITO TEMPO************
				//********** MUITO RÁPIDO *************
				tahMuitoRapido = speedkmh >= 70;
				// A brake at 0.95 or more above 20 km/h builds up time, and 1.5 s of it sets the
				// harsh-braking flag. With the handbrake on, a full 1 is also added each frame, so
				// the flag sets on the second such frame.
				if(busFreio >= 0.95f  &&  speedkmh >= 20)
				{
					contadorFreioBrusco += Time.deltaTime;
					if(freioDeMaoAtivado == true)
					{
						contadorFreioBrusco++;
					}
				}
				else
				{
					contadorFreioBrusco = 0;
				}
				tahFreiandoBruscamente = contadorFreioBrusco >= 1.5f;
				
			}
			catch{}

		}
		//**************************************************
		//************* Processa as entradas dos controles ******
		ProcessaInput();
		// The slow group runs once each time the counter reaches 0.5 s, and the counter then
		// restarts. The fast lights run on every frame while the counter is between 0.1 and 0.5 s,
		// not once per 0.1 s.
		contadorSegundosTicTac += Time.deltaTime;
		if(contadorSegundosTicTac >= 0.5f)
		{
			contadorSegundosTicTac = 0;
			ProcessaLuzesLentas();
			ProcessaAnimacoesLentas();
		}
		else if(contadorSegundosTicTac >= 0.1f)
		{
			ProcessaLuzesRapidas();
		}
		//************* Câmera Interna ****************
		ProcessaCameraInterna();
		//*********************************************
		//************* O SOM TEM Q FICAR NO UPDATE PRA NÃO QUEBRAR *******
		ProcessaSom();
		// The distance is summed before AcertaUltimaPosicao stores the new position; reversing the
		// order would add zero every frame.
		distPercorrida += Vector3.Distance(transform.position, ultimaPosicao);
		distPercorridaTotal +=  Vector3.Distance(transform.position, ultimaPosicao);
		AcertaUltimaPosicao();	
		//****************************************************************
		//************ Animações **********
		FazAnimacoes();
		//***********************************
	
	}
	

	/// <summary>
	/// Renderers in XON are shown while the windows are open and those in XOFF while they are
	/// closed. In dry weather, any renderer whose object name contains ZTWN is hidden whatever the
	/// window state.
	/// </summary>
	private void MostraOcultaJanelasAWBK()
	{
		try
		{
			if(animarJanelasAWBK)
			{
				for(int c=0; c<=janelasAWBKXON.Length-1; c++)
				{
					bool estado = janelasAWBKabertas;
					if(MEPCONTROL.TahChovendo == false)
					{
						if(janelasAWBKXON[c].gameObject.name.Contains("ZTWN"))
						{
							estado = false; //esconde as janelas abertas, pois nao tahchovendo
						}
					}
					janelasAWBKXON[c].enabled = estado;
				}
				for(int c=0; c<=janelasAWBKXOFF.Length-1; c++)
				{
					bool estado = !janelasAWBKabertas;
					if(MEPCONTROL.TahChovendo == false)
					{
						if(janelasAWBKXOFF[c].gameObject.name.Contains("ZTWN"))
						{
							estado = false; //esconde as janelas abertas, pois nao tahchovendo
						}
					}
					janelasAWBKXOFF[c].enabled = estado;
				}
					
			}
		}
		catch{}

	}

	/// <summary>
	/// Flips the rear-window state and redraws it at once; FazAnimacoes also redraws it every frame
	/// when temVidrosChuva is set.
	/// </summary>
	public void ClicouAbrirJanelasAWBK()
	{
		janelasAWBKabertas = !janelasAWBKabertas;
		MostraOcultaJanelasAWBK();
	}

	/// <summary>
	/// Same XON/XOFF and ZTWN rule as the AWBK windows, applied to the AWFR set.
	/// </summary>
	private void MostraOcultaJanelasAWFR()
	{
		try
		{
			if(animarJanelasAWFR)
			{
				for(int c=0; c<=janelasAWFRXON.Length-1; c++)
				{
					bool estado = janelasAWFRabertas;
					if(MEPCONTROL.TahChovendo == false)
					{
						if(janelasAWFRXON[c].gameObject.name.Contains("ZTWN"))
						{
							estado = false; //esconde as janelas abertas, pois nao tahchovendo
						}
					}
					janelasAWFRXON[c].enabled = estado;
				}
				for(int c=0; c<=janelasAWFRXOFF.Length-1; c++)
				{
					bool estado = !janelasAWFRabertas;
					if(MEPCONTROL.TahChovendo == false)
					{
						if(janelasAWFRXOFF[c].gameObject.name.Contains("ZTWN"))
						{
							estado = false; //esconde as janelas abertas, pois nao tahchovendo
						}
					}
					janelasAWFRXOFF[c].enabled = estado;
				}
					
			}
		}
		catch{}

	}

	public void ClicouAbrirJanelasAWFR()
	{
		janelasAWFRabertas = !janelasAWFRabertas;
		MostraOcultaJanelasAWFR();
	}

	/// <summary>
	/// Besides the renderers, this publishes the driver-window state to MEPCONTROL, but only while
	/// animarJanelasAWD is set.
	/// </summary>
	private void MostraOcultaJanelasAWD()
	{
		try
		{
			if(animarJanelasAWD)
			{
				MEPCONTROL.janelaMotoristaJogadorAberta = janelasAWDabertas;
				for(int c=0; c<=janelasAWDXON.Length-1; c++)
				{
					bool estado = janelasAWDabertas;
					if(MEPCONTROL.TahChovendo == false)
					{
						if(janelasAWDXON[c].gameObject.name.Contains("ZTWN"))
						{
							estado = false; //esconde as janelas abertas, pois nao tahchovendo
						}
					}
					janelasAWDXON[c].enabled = estado;
				}
				for(int c=0; c<=janelasAWDXOFF.Length-1; c++)
				{
					bool estado = !janelasAWDabertas;
					if(MEPCONTROL.TahChovendo == false)
					{
						if(janelasAWDXOFF[c].gameObject.name.Contains("ZTWN"))
						{
							estado = false; //esconde as janelas abertas, pois nao tahchovendo
						}
					}
					janelasAWDXOFF[c].enabled = estado;
				}

			}
		}
		catch{}
		
	}
	
	public void ClicouAbrirJanelasAWD()
    {
        janelasAWDabertas = !janelasAWDabertas;
        MostraOcultaJanelasAWD();
    }
	
	/// <summary>
	/// The key toggles power while the bus is off or while it is powered with the engine stopped.
	/// Once the engine runs, a click does nothing here.
	/// </summary>
	public void ClicouChaveAKEY()
	{
		if(onibusLigado == false)
		{
			ClicouLigaDesligaOnibus();
		}
		else if(motorLigado == false)
		{
			ClicouLigaDesligaOnibus();
		}
	}

	/// <summary>
	/// The state flips only when the flap animation is enabled, so with animarTampaoAEM1 off a
	/// click leaves tampaoAEM1aberto unchanged.
	/// </summary>
	public void ClicouAbrirTampoesAEM1()
	{
		try
		{
			if(animarTampaoAEM1)
			{
				tampaoAEM1aberto = !tampaoAEM1aberto;
				for(int a=0; a<=tampoesAEM1XON.Length-1; a++)
				{
					tampoesAEM1XON[a].enabled = tampaoAEM1aberto;
				}
				for(int a=0; a<=tampoesAEM1XOFF.Length-1; a++)
				{
					tampoesAEM1XOFF[a].enabled = !tampaoAEM1aberto;
				}
			}
		}
		catch{}
	}

	/// <summary>
	/// Same toggle pattern as the flaps: the sun visor state changes only while animarParasolASU is
	/// set.
	/// </summary>
	public void ClicouAbrirParasolASU()
	{
		try
		{
			if(animarParasolASU)
			{
				parasolAtivadoASU = !parasolAtivadoASU;
				for(int a=0; a<=parasolASUXON.Length-1; a++)
				{
					parasolASUXON[a].enabled = parasolAtivadoASU;
				}
				for(int a=0; a<=parasolASUXOFF.Length-1; a++)
				{
					parasolASUXOFF[a].enabled = !parasolAtivadoASU;
				}
			}
		}
		catch{}
	}

	/// <summary>
	/// The neutral lever renderers show only when neither indicator is on. The left and right sets
	/// follow their own flags independently, so both show if both flags are true.
	/// </summary>
	public void AtualizaSetaAnimada()
	{
		try
		{
			if(animarChaveDeSetaABLK)
			{
				for(int a=0; a<=chaveSetaABLKXOFF.Length-1; a++)
				{
					chaveSetaABLKXOFF[a].enabled = (!setaDireitaAtivada  &&  !setaEsquerdaAtivada);
				}
				for(int a=0; a<=chaveSetaABLKXONL.Length-1; a++)
				{
					chaveSetaABLKXONL[a].enabled = setaEsquerdaAtivada;
				}
				for(int a=0; a<=chaveSetaABLKXONR.Length-1; a++)
				{
					chaveSetaABLKXONR[a].enabled = setaDireitaAtivada;
				}
			}
		}
		catch{}
	}

	/// <summary>
	/// All three key positions are hidden first, and then exactly one is shown by priority: ON2 if
	/// the engine runs, otherwise ON1 if the bus is powered, otherwise OFF.
	/// </summary>
	public void AtualizaChaveIgnicao()
	{
		try
		{
			if(animarChaveIgnicaoAKEY)
			{
				for(int a=0; a<=chaveAKEYOFF.Length-1; a++)
				{
					chaveAKEYOFF[a].enabled = false;
				}
				for(int b=0; b<=chaveAKEYON1.Length-1; b++)
				{
					chaveAKEYON1[b].enabled = false;
				}
				for(int c=0; c<=chaveAKEYON2.Length-1; c++)
				{
					chaveAKEYON2[c].enabled = false;
				}

				if(motorLigado)
				{
					for(int cLINF=0; cLINF <= chaveAKEYON2.Length-1; cLINF++)
					{
						chaveAKEYON2[cLINF].enabled = true;
					}
				}
				else if(onibusLigado)
				{
					for(int cLSUP=0; cLSUP <= chaveAKEYON1.Length-1; cLSUP++)
					{
						chaveAKEYON1[cLSUP].enabled = true;
					}
				}
				else
				{
					for(int cMEIO=0; cMEIO <= chaveAKEYOFF.Length-1; cMEIO++)
					{
						chaveAKEYOFF[cMEIO].enabled = true;
					}
				}
			}
		}
		catch{}
	}

	/// <summary>
	/// Gear -1 shows the R renderers, 0 shows N, and 1 to 6 show their own set. Any other value,
	/// such as 7, shows none. For a non-manual gearbox, everything is hidden once and
	/// animarCambioManual is cleared, so later calls skip the gear lever entirely.
	/// </summary>
	public void AtualizaCambioManual()
	{
		try
		{
			if(animarCambioManual)
			{
				if(ehCambioManual)
				{
					for(int a=0; a<=cambioAGB1.Length-1; a++)
					{
						cambioAGB1[a].enabled = (busMarchaManual == 1);
					}
					for(int a=0; a<=cambioAGB2.Length-1; a++)
					{
						cambioAGB2[a].enabled = (busMarchaManual == 2);
					}
					for(int a=0; a<=cambioAGB3.Length-1; a++)
					{
						cambioAGB3[a].enabled = (busMarchaManual == 3);
					}
					for(int a=0; a<=cambioAGB4.Length-1; a++)
					{
						cambioAGB4[a].enabled =(busMarchaManual == 4);
					}
					for(int a=0; a<=cambioAGB5.Length-1; a++)
					{
						cambioAGB5[a].enabled = (busMarchaManual == 5);
					}
					for(int a=0; a<=cambioAGB6.Length-1; a++)
					{
						cambioAGB6[a].enabled = (busMarchaManual == 6);
					}
					for(int a=0; a<=cambioAGBR.Length-1; a++)
					{
						cambioAGBR[a].enabled = (busMarchaManual == -1);
					}
					for(int a=0; a<=cambioAGBN.Length-1; a++)
					{
						cambioAGBN[a].enabled = (busMarchaManual == 0);
					}
				}
				else
				{
					for(int a=0; a<=cambioAGB1.Length-1; a++)
					{
						cambioAGB1[a].enabled = false;
					}
					for(int a=0; a<=cambioAGB2.Length-1; a++)
					{
						cambioAGB2[a].enabled = false;
					}
					for(int a=0; a<=cambioAGB3.Length-1; a++)
					{
						cambioAGB3[a].enabled = false;
					}
					for(int a=0; a<=cambioAGB4.Length-1; a++)
					{
						cambioAGB4[a].enabled =false;
					}
					for(int a=0; a<=cambioAGB5.Length-1; a++)
					{
						cambioAGB5[a].enabled = false;
					}
					for(int a=0; a<=cambioAGB6.Length-1; a++)
					{
						cambioAGB6[a].enabled = false;
					}
					for(int a=0; a<=cambioAGBR.Length-1; a++)
					{
						cambioAGBR[a].enabled =false;
					}
					for(int a=0; a<=cambioAGBN.Length-1; a++)
					{
						cambioAGBN[a].enabled = false;
					}
					animarCambioManual = false;
				}
			}
		}
		catch{}

	}

	/// <summary>
	/// Stopping the turnstile makes FazAnimacoes restore its default rotation, but only while
	/// jaResetouCatracaATU1 is false.
	/// </summary>
	private void ParaCatracaATU1()
	{
		podeAnimarCatracaATU1 = false;
	}

	public void FazAnimacoes()
	{
		try
		{
			// The speed needle array is indexed by whole km/h, from 0 to 125, so it needs at least
			// 126 entries. For example, 47.6 km/h rounds to index 48. A shorter array throws, and
			// the catch below then skips the rest of this block, including the wipers and rain
			// glass.
			if(animarVelocidadeNovoPPSD)
			{
				//*************Esconde os ponteiros***********
				for(int c=0; c<=ponteirosVelocidadePPSD.Length-1; c++)
				{
					ponteirosVelocidadePPSD[c].enabled = false;
				}
				//*********************************************
				//****** Mostra os ponteiros necessários *******
				if(speedkmh <= 0.999)
				{
					ponteirosVelocidadePPSD[0].enabled = true;
				}
				else if(speedkmh >= 125)
				{
					ponteirosVelocidadePPSD[125].enabled = true;
				}
				else
				{
					ponteirosVelocidadePPSD[Mathf.RoundToInt(speedkmh)].enabled = true;
				}
			}
			if(animarRPMNovoPPRPM)
			{
				//*************Esconde os ponteiros************
				for(int c=0; c<=ponteirosRPMPPRPM.Length-1; c++)
				{
					ponteirosRPMPPRPM[c].enabled = false;
				}
				//*********************************************
					//****** Mostra os ponteiros necessários *******
				int rpmInt = Mathf.RoundToInt(busRPM/100);
				if(rpmInt <= 1)
				{
					ponteirosRPMPPRPM[0].enabled = true;
				}
				else if(rpmInt >= 36)
				{
					ponteirosRPMPPRPM[36].enabled = true;
				}
				else
				{
					ponteirosRPMPPRPM[rpmInt].enabled = true;
				}
			}
			// contadorLimpador sweeps between 0 and qtdeLimpadoresAnimados and reverses at each
			// end. At normal speed it covers the full range in 1 s, and in 0.5 s when fast; with
			// 10 frames it rises by 10 per second. While limpadorLigado is false the counter holds
			// still, but its frame is still drawn.
			if(animarLimpadoresNovoAWIP  &&  (limpadoresAtivados == true))
			{
				if(limpadorLigado == true)
				{
					//************* VEM OU VAI ****************
					if(limpadorVai == true)
					{
						if(limpadoresRapidosLigados)
						{
							contadorLimpador += (Time.deltaTime * qtdeLimpadoresAnimados * 2);
						}
						else
						{
							contadorLimpador += (Time.deltaTime*qtdeLimpadoresAnimados);
						}
					}
					else
					{
						if(limpadoresRapidosLigados)
						{
							contadorLimpador -= (Time.deltaTime*qtdeLimpadoresAnimados * 2);
						}
						else
						{
							contadorLimpador -= (Time.deltaTime*qtdeLimpadoresAnimados);
						}
					}
					//****************************************
					//************* VEM OU VAI MAIOR OU MENOR ****
					if(contadorLimpador >= qtdeLimpadoresAnimados)
					{
						contadorLimpador = qtdeLimpadoresAnimados;
						limpadorVai = false;
					}
					else if(contadorLimpador <= 0)
					{
						contadorLimpador = 0;
						limpadorVai = true;
					}
					//**************************************************
				}
				contadorLimpadorInt = Mathf.RoundToInt(contadorLimpador);
				//************* ESCONDE OS LIMPADORES *************************
				for(int c=0; c<=qtdeLimpadoresAnimados-1; c++)
				{
					limpadoresAWIP[c].enabled = false;
				}
				//*************************************************************
				//************* MOSTRA O ÍNDICE NECESSÁRIO ********************
				if(contadorLimpador <= 0)
				{
					limpadoresAWIP[0].enabled = true;
				}
				else if(contadorLimpador >= (qtdeLimpadoresAnimados-1))
				{
					limpadoresAWIP[qtdeLimpadoresAnimados-1].enabled = true;
				}
				else
				{
					limpadoresAWIP[contadorLimpadorInt].enabled = true;
				}
			}
			// The wet-glass ZTWN renderers follow the rain. The clean ZTWC glass shows only when
			// it rains with the wipers off. The three window sets are then redrawn so their ZTWN
			// parts follow the same weather.
			if(temVidrosChuva == true)
			{
				for(int c=0; c < vidroChuvaSmpMolhadaZTWN.Length; c++)
				{
					if(MEPCONTROL.TahChovendo == true)
					{
						vidroChuvaSmpMolhadaZTWN[c].enabled = true;
					}
					else
					{
						vidroChuvaSmpMolhadaZTWN[c].enabled = false;
					}
				}
				for(int c=0; c < vidroChuvaLimpoZTWC.Length; c++)
				{
					if(MEPCONTROL.TahChovendo == true)
					{
						if(limpadoresAtivados == true)
						{
							vidroChuvaLimpoZTWC[c].enabled = false;
						}
						else
						{
							vidroChuvaLimpoZTWC[c].enabled = true;
						}
					}
					else
					{
						vidroChuvaLimpoZTWC[c].enabled = false;
					}
				}
				MostraOcultaJanelasAWD();
				MostraOcultaJanelasAWBK();
				MostraOcultaJanelasAWFR();	
			}
			
		}
		catch{}
		// A separate try keeps a failure in the gauge and wiper block from stopping the button
		// states below. Each button pair shows its On renderer when its bool is true and its Off
		// renderer otherwise.
		try
		{
			//********** FREIO DE MÃO **********
			
			if(animarFreioDeMaoAHBK)
			{
				freioAHBKOn.enabled = freioDeMaoAtivado;
				freioAHBKOff.enabled = !freioDeMaoAtivado;
			}
			//**************************************
			//*************** LUZES ABL1 ***********
			if(animarBtLuzABL1)
			{
				
				btABL1On.enabled = luzInterna1Ativada;
				btABL1Off.enabled = !luzInterna1Ativada;
			}
			//*************** LUZES ABL2 ***********
			if(animarBtLuzABL2)
			{
				
				btABL2On.enabled = luzInterna2Ativada;
				btABL2Off.enabled = !luzInterna2Ativada;
			}
			//*************** LUZES ABL3 ***********
			if(animarBtLuzABL3)
			{
				
				btABL3On.enabled = luzInterna3Ativada;
				btABL3Off.enabled = !luzInterna3Ativada;
			}
			/////** ABLB FAROL BAIXO**
			if(animarBtFarolBaixoABLB)
			{
				
				btABLBOn.enabled = farolBaixoAceso;
				btABLBOff.enabled = !farolBaixoAceso;
			}
			/////** ABHB FAROL ALTO**
			if(animarBtFarolAltoABHB)
			{
				
				btABHBOn.enabled = farolAltoAceso;
				btABHBOff.enabled = !farolAltoAceso;
			}
			if(animarbtL1)
			{
				
				btPortaAL1On.enabled = L1open;
				btPortaAL1Off.enabled = !L1open;
			}

			if(animarbtL2)
			{
				
				btPortaAL2On.enabled = L2open;
				btPortaAL2Off.enabled = !L2open;
			}

			if(animarbtL3)
			{
				
				btPortaAL3On.enabled = L3open;
				btPortaAL3Off.enabled = !L3open;
			}

			if(animarbtL4)
			{
				btPortaAL4On.enabled = L4open;
				btPortaAL4Off.enabled = !L4open;
			}

			//////// PORTAS DIREITAS ////////
			if(animarbtR1)
			{
				
				btPortaAR1On.enabled = R1open;
				btPortaAR1Off.enabled = !R1open;
			}

			if(animarbtR2)
			{
				
				btPortaAR2On.enabled = R2open;
				btPortaAR2Off.enabled = !R2open;
			}
			
			if(animarbtR3)
			{
				
				btPortaAR3On.enabled = R3open;
				btPortaAR3Off.enabled = !R3open;
			}

			if(animarbtR4)
			{
				btPortaAR4On.enabled = R4open;
				btPortaAR4Off.enabled = !R4open;
			}
			////// LIMPADORES ////////
			if(animarbtAWB1)
			{
				btLimpadorAWB1On.enabled = limpadoresAtivados;
				btLimpadorAWB1Off.enabled = !limpadoresAtivados;
			}
			if(animarbtAWBF1)
			{
				btLimpadorAWBF1On.enabled = limpadoresRapidosLigados;
				btLimpadorAWBF1Off.enabled = !limpadoresRapidosLigados;
			}
		}
		catch{}
		//***************************************************************
		//*************** CATRACA ATU1 **********************************
		if(animarCatracaATU1)
		{
			// While running, each turnstile part turns by the sentido vector times
			// forcaRodarCatracaATU1 degrees per second around its own axes. When stopped, every
			// part is snapped back to defaultRotacaoCatracaATU1, and jaResetouCatracaATU1 keeps
			// that from repeating each frame.
			try
			{
				if(podeAnimarCatracaATU1 == true)
				{
					for(int cATU1=0; cATU1 <= catracaATU1.Length-1; cATU1++)
					{
						catracaATU1[cATU1].Rotate((sentidoRotacaoCatracaATU1*Time.deltaTime*forcaRodarCatracaATU1), Space.Self);
					}
				}
				else
				{
					if(jaResetouCatracaATU1 == false)
					{
						for(int cATU1=0; cATU1 <= catracaATU1.Length-1; cATU1++)
						{
							catracaATU1[cATU1].localEulerAngles = defaultRotacaoCatracaATU1;
						}
						jaResetouCatracaATU1 = true;
					}
				}
			}
			catch{}
		}
		//***************************************************************
	}
	
	public void AcertaUltimaPosicao()
	{
		ultimaPosicao = transform.position;
	}

	// Allows you to set all the rigidbodies of your vehicle as kinematic
	// to avoid using up CPU time unless the player is alread engaged.
	public void SetRigidBodiesAsKinematic(bool isKinematic)
	{
		// Rigidbodies must not be kinematic for the physics controller to 
		// start working. So lets turn it off, whilst recording velocity so that it can be recorded
		// if the user wants
		if (corpoRigido != null) {
			
			// Going kinematic saves each body's linear and angular velocity. Leaving kinematic
			// adds the saved values back as VelocityChange, which ignores mass. Each of the three
			// bodies keeps its own saved pair, so calls should alternate true then false.
			corpoRigido.isKinematic = isKinematic;
            if (isKinematic) {
                m_velocity = corpoRigido.velocity;
                m_angularVelocity = corpoRigido.angularVelocity;
            } else {
                corpoRigido.AddForce(m_velocity, ForceMode.VelocityChange);
                corpoRigido.AddTorque(m_angularVelocity, ForceMode.VelocityChange);
            }
		}
		if (corpoRigidoT1 != null) {
			
			corpoRigidoT1.isKinematic = isKinematic;
			if (isKinematic) {
				m_velocityT1 = corpoRigidoT1.velocity;
				m_angularVelocityT1 = corpoRigidoT1.angularVelocity;
			} else {
				corpoRigidoT1.AddForce(m_velocityT1, ForceMode.VelocityChange);
				corpoRigidoT1.AddTorque(m_angularVelocityT1, ForceMode.VelocityChange);
			}
		}
		if (corpoRigidoT2 != null) {
			
			corpoRigidoT2.isKinematic = isKinematic;
			if (isKinematic) {
				m_velocityT2 = corpoRigidoT2.velocity;
				m_angularVelocityT2 = corpoRigidoT2.angularVelocity;
			} else {
				corpoRigidoT2.AddForce(m_velocityT2, ForceMode.VelocityChange);
				corpoRigidoT2.AddTorque(m_angularVelocityT2, ForceMode.VelocityChange);
			}
		}
	}
	private void ProcessaLimpadores()
	{
		// ehLimpadorInterno is fixed at true, so the arm always targets the rotacao*padrao angles.
		bool ehLimpadorInterno = true;
		// The timer climbs to tempoLimpador and then falls back to 0, switching the arm's target
		// between grausGirarBracoExtEsq and rotacaoYpadrao on the Y axis.
		if (tiktakLimpador == true) {
			contadorTmepoLimpador = contadorTmepoLimpador + Time.deltaTime;		
			if (contadorTmepoLimpador >= tempoLimpador) {
				tiktakLimpador = false;
			}
			if (ehLimpadorInterno == true) {
				targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(rotacaoXpadrao, grausGirarBracoExtEsq, rotacaoZpadrao);
			} else {
				targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(0.0f, 0.0f, 0.0f);
			}
			// Slerp with t equal to tempoLimpador times deltaTime moves a fixed fraction of the
			// remaining angle each frame, so the arm slows as it nears the target. For example,
			// with tempoLimpador 2 at 60 fps, it covers about 3.3% of the remaining angle per
			// frame.
			bracoLimpadorExternoEsq.transform.localRotation = Quaternion.Slerp (bracoLimpadorExternoEsq.transform.localRotation, targetRotBracoLimpadorEsquerdoExt, tempoLimpador * Time.deltaTime);
		} else {
			contadorTmepoLimpador = contadorTmepoLimpador - Time.deltaTime;		
			if (contadorTmepoLimpador <= 0) {
				tiktakLimpador = true;
			}
			if (ehLimpadorInterno) {
				targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(rotacaoXpadrao, rotacaoYpadrao, rotacaoZpadrao);
			} else {
				targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(0.0f, 0.0f, 0.0f);
			}
			bracoLimpadorExternoEsq.transform.localRotation = Quaternion.Slerp (bracoLimpadorExternoEsq.transform.localRotation, targetRotBracoLimpadorEsquerdoExt, tempoLimpador * Time.deltaTime);
		}

	}
}

/*
 * Drives the bus's cabin electrics (ignition, turn signals, beams, interior lights, mirror
 * cameras, bell and turnstile sounds, gauge needles) and the keyboard and mouse controls that
 * trigger them. Awake reads player settings from PlayerPrefs and calls
 * AtualizaVariaveisDosObjetos, which caches the materials and transforms that later steps hand to
 * ProcessaMaterialIluminado or rotate, so it has to run first. State is shared through flags such
 * as onibusLigado and luzInterna1Ativada: a flag is set, then a LigaDesliga method makes the
 * lamps, light objects and sounds match it. Most visual changes are repeated for a base set and
 * its T1 and F1 copies, mostly inside try/catch so an unassigned object is skipped.
 */
using System;
using UnityEngine;


public partial class CYVEVIAControlesBus : MonoBehaviour
{





	/// <summary>
	/// Puts out both turn signals and the hazard lights together: it clears their flags and
	/// counters, stops the ticking sound, and dims every exterior signal lamp and dashboard arrow
	/// in the base, T1 and F1 sets. ProcessaInput calls it for the turn-off-blinkers button, and
	/// DesligaTodasAsLuzes calls it first.
	/// </summary>
	private void DesligaTodasAsSetas()
	{
		setaFoiProLado = 0f;
		contadorResetSetas = 0f;
		StopAudio(ASsomDasSetas);
		setaEsquerdaAtivada = false;
		setaDireitaAtivada = false;
		piscaAlertaAtivado = false;
		ProcessaMaterialIluminado(MAtexObjSetasD, false, corBranco, texLanternasExtAcesas);
		ProcessaMaterialIluminado(MAtexObjSetasDT1, false, corBranco, texLanternasExtAcesas);
		ProcessaMaterialIluminado(MAtexObjSetasDF1, false, corBranco, texLanternasExtAcesas);
		// An unassigned light object makes SetActive throw; the catch lets the remaining steps
		// still run.
		try { objluzSetaDireita.SetActive(false); objluzSetaEsquerda.SetActive(false); } catch {}
		try { objluzSetaDireitaF1.SetActive(false); objluzSetaEsquerdaF1.SetActive(false); } catch {}

		ProcessaMaterialIluminado(MAtexObjSetasE, false, corBranco, texLanternasExtAcesas);
		ProcessaMaterialIluminado(MAtexObjSetasET1, false, corBranco, texLanternasExtAcesas);
		ProcessaMaterialIluminado(MAtexObjSetasEF1, false, corBranco, texLanternasExtAcesas);
		ProcessaMaterialIluminado(MAtexPaiSetas, false, corBranco, imgPainelAceso);
		ProcessaMaterialIluminado(MAtexPaiSetasD, false, corBranco, imgPainelAceso);
		ProcessaMaterialIluminado(MAtexPaiSetasE, false, corBranco, imgPainelAceso);
		ProcessaMaterialIluminado(MAtexPaiSetasF1, false, corBranco, imgPainelAceso);
		ProcessaMaterialIluminado(MAtexPaiSetasDF1, false, corBranco, imgPainelAceso);
		ProcessaMaterialIluminado(MAtexPaiSetasEF1, false, corBranco, imgPainelAceso);
		// Runs last, once every flag and lamp above is already off.
		AtualizaSetaAnimada();
	}
	/// <summary>
	/// Makes interior light 1, 2 or 3 match its luzInterna flag without changing that flag; any
	/// other number does nothing. The flag is flipped beforehand, e.g. DesligaTodasAsLuzes sets all
	/// three to false and then calls this for 1, 2 and 3.
	/// </summary>
	private void LigaDesligaLuzInterna(int numeroDaLuz)
	{
		switch (numeroDaLuz)
		{
			case 1:
				ProcessaMaterialIluminado(MAtexObjLuzInterna1, luzInterna1Ativada, corBranco, texLampadasAcesa);
				ProcessaMaterialIluminado(MAtexObjLuzInterna1T1, luzInterna1Ativada, corBranco, texLampadasAcesa);
				ProcessaMaterialIluminado(MAtexObjLuzInterna1F1, luzInterna1Ativada, corBranco, texLampadasAcesa);
				try
				{
					// With usarLuzLeveNoBusao set, light 1 switches the single mobile light
					// objects instead of objluzInterna1, and lights 2 and 3 change only their
					// materials, so just one set of light objects is switched for the whole cabin.
					if (MEPCONTROL.usarLuzLeveNoBusao)
					{
						try { objLuzInternaUnicaMobile.SetActive(luzInterna1Ativada); } catch {}
						try { objLuzInternaUnicaMobileF1.SetActive(luzInterna1Ativada); } catch {}
						try { objLuzInternaUnicaMobileT1.SetActive(luzInterna1Ativada); } catch {}
					}
					else
					{
						try { objluzInterna1.SetActive(luzInterna1Ativada); } catch {}
						try { objluzInterna1F1.SetActive(luzInterna1Ativada); } catch {}
						try { objluzInterna1T1.SetActive(luzInterna1Ativada); } catch {}
					}
				}
				catch
				{
				}
				return;
			case 2:
				ProcessaMaterialIluminado(MAtexObjLuzInterna2, luzInterna2Ativada, corBranco, texLampadasAcesa);
				ProcessaMaterialIluminado(MAtexObjLuzInterna2T1, luzInterna2Ativada, corBranco, texLampadasAcesa);
				ProcessaMaterialIluminado(MAtexObjLuzInterna2F1, luzInterna2Ativada, corBranco, texLampadasAcesa);
				try
				{
					if (MEPCONTROL.usarLuzLeveNoBusao)
					{
					}
					else
					{
						try { objluzInterna2.SetActive(luzInterna2Ativada); } catch {}
						try { objluzInterna2F1.SetActive(luzInterna2Ativada); } catch {}
						try { objluzInterna2T1.SetActive(luzInterna2Ativada); } catch {}
					}
				}
				catch
				{
				}
				return;
			case 3:
				ProcessaMaterialIluminado(MAtexObjLuzInterna3, luzInterna3Ativada, corBranco, texLampadasAcesa);
				ProcessaMaterialIluminado(MAtexObjLuzInterna3T1, luzInterna3Ativada, corBranco, texLampadasAcesa);
				ProcessaMaterialIluminado(MAtexObjLuzInterna3F1, luzInterna3Ativada, corBranco, texLampadasAcesa);
				try
				{
					if (MEPCONTROL.usarLuzLeveNoBusao)
					{
					}
					else
					{
						try { objluzInterna3.SetActive(luzInterna3Ativada); } catch {}
						try { objluzInterna3F1.SetActive(luzInterna3Ativada); } catch {}
						try { objluzInterna3T1.SetActive(luzInterna3Ativada); } catch {}
					}
				}
				catch
				{
				}
				return;
			default:
				return;
		}
	}
	/// <summary>
	/// The turn signals and hazards are cleared inside DesligaTodasAsSetas first. The light flags
	/// are then set to false and the beams and interior lights put out with them.
	/// </summary>
	private void DesligaTodasAsLuzes()
	{
		DesligaTodasAsSetas();
		// LigaDesligaLuzInterna reads the luzInterna flags, so they must already be false when it
		// is called below; setting them afterwards would leave those lamps lit.
		farolAltoAceso = false;
		farolBaixoAceso = false;
		setaDireitaAtivada = false;
		setaEsquerdaAtivada = false;
		piscaAlertaAtivado = false;
		// limpadoresAtivados is cleared as a flag only; nothing in this method moves or stops the
		// wipers.
		limpadoresAtivados = false;
		luzInterna1Ativada = false;
		luzInterna2Ativada = false;
		luzInterna3Ativada = false;
		LigaDesligaFarolAlto();
		LigaDesligaFarolBaixo();
		LigaDesligaLuzInterna(1);
		LigaDesligaLuzInterna(2);
		LigaDesligaLuzInterna(3);
	}
	/// <summary>
	/// Shows whatever value onibusLigado holds without changing it. Switching on plays the power-up
	/// sound; switching off plays the power-down sound, puts out every light through
	/// DesligaTodasAsLuzes, and sets the air conditioning to state 0 with both its sounds stopped.
	/// Either way, the powered-on materials, the electric lamp objects and the ignition key follow
	/// the flag at the end.
	/// </summary>
	private void LigaDesligaOnibus()
	{
		if (onibusLigado)
		{
			TocaSom(ASsomLigandoEletrica);
			if (scriptCarroTipo == tipoControleCarro.EVP5)
			{
				LigaDesligaMotorEVP5();
			}
		}
		else
		{
			TocaSom(ASsomDesligandoEletrica);
			if (scriptCarroTipo == tipoControleCarro.EVP5)
			{
				LigaDesligaMotorEVP5();
			}
			DesligaTodasAsLuzes();
			estadoArCondicionado = 0;
			ehPraTocarArCondicionado1 = false;
			ehPraTocarArCondicionado2 = false;
			StopAudio(ASsomArCondicionado1);
			StopAudio(ASsomArCondicionado2);
		}
		ProcessaMaterialIluminado(MAtexObjetosAcesosBusaoLigado, onibusLigado, corBranco, imgInteriorAceso);
		ProcessaMaterialIluminado(MAtexObjetosAcesosBusaoLigadoT1, onibusLigado, corBranco, imgInteriorAceso);
		ProcessaMaterialIluminado(MAtexObjetosAcesosBusaoLigadoF1, onibusLigado, corBranco, imgInteriorAceso);
		ProcessaMaterialIluminado(MAtexPainelAceso, onibusLigado, corMeio, imgFundoPainelAceso);
		ProcessaMaterialIluminado(MAtexPainelAcesoF1, onibusLigado, corMeio, imgFundoPainelAceso);
		try { objLuzEletricaLigada.SetActive(onibusLigado); } catch {} 
		try { objLuzEletricaLigadaT1.SetActive(onibusLigado); } catch {} 

		AtualizaChaveIgnicao();
	}
	/// <summary>
	/// Only EVP5 buses get engine sounds here: the start sound when onibusLigado is true, the stop
	/// sound otherwise. Other bus types return without sound.
	/// </summary>
	private void LigaDesligaMotorEVP5()
	{
		if (scriptCarroTipo == tipoControleCarro.EVP5)
		{
			if (onibusLigado)
			{
				TocaSom(ASsomLigandoMotor);
				return;
			}
			TocaSom(ASsomDesligandoMotor);
		}
	}

	/// <summary>
	/// Shows each mirror camera according to its usarEspelho flag and shortens the side mirrors'
	/// far clip plane from the player's view distance. With the default 300, that gives 210 units
	/// at the 0.7 factor, or 150 when otimizarEspelhos is 1, which is also its default. The middle
	/// mirror camera is only toggled; its far clip is left as it is.
	/// </summary>
	void AtualizaEspelhosMobile(){
		try{camEspEsq.SetActive(usarEspelhoEsq);}catch{}
		try{camEspDir.SetActive(usarEspelhoDir);}catch{}
		try{camEspMeio.SetActive(usarEspelhoMeio);}catch{}
		// The stored int is widened to float, so the products below keep their fractions.
		float distanciaVisivel = PlayerPrefs.GetInt("distanciaVisivel",300);
		float distanciaVisivelEspelho = distanciaVisivel*0.7f;
		if (PlayerPrefs.GetInt("otimizarEspelhos",1)==1){distanciaVisivelEspelho = distanciaVisivel*0.5f;}
		try{camEspEsq.GetComponent<Camera>().farClipPlane = distanciaVisivelEspelho;}catch{}
		try{camEspDir.GetComponent<Camera>().farClipPlane = distanciaVisivelEspelho;}catch{}

	}

	/// <summary>
	/// Unity's bool operator lets a missing or destroyed source pass the check as well, so TocaSom
	/// is still called. A validator sound that is already playing is not restarted.
	/// </summary>
	public void TocaValidador(){if (!ASsomValidador || !ASsomValidador.isPlaying){TocaSom(ASsomValidador);}}
	/// <summary>
	/// Each sound is ignored while it is already playing, so rapid triggers do not restart it; with
	/// the sound turned off there is no source, and the turnstile still turns. The turnstile
	/// animation stops after tempoResetCatracaATU1 seconds through ParaCatracaATU1.
	/// </summary>
	public void TocaCatraca(){if (!ASsomCatraca || !ASsomCatraca.isPlaying){
		TocaSom(ASsomCatraca);
		if (animarCatracaATU1){
			// Arms one turnstile turn. Invoke finds ParaCatracaATU1 by its name string, so
			// renaming that method would silently stop the reset.
			podeAnimarCatracaATU1 = true;
			jaResetouCatracaATU1 = false;
			Invoke("ParaCatracaATU1",tempoResetCatracaATU1);
			}
		
		}}

	 
	 /// <summary>
	 /// Rings at most once until jaTocouCampainha is cleared elsewhere, since nothing here resets
	 /// it. A request made while an exit door is open sets the flag without any sound, so that
	 /// request counts as already served.
	 /// </summary>
	 public void TocaCampainha()
	{
		if (jaTocouCampainha)
		{
			return;
		}
		if (scritptPortas.TemPortaDeSaidaAberta())
		{
			jaTocouCampainha = true;
			return;
		}
		jaTocouCampainha = true;
		TocaSom(ASsomCampainha);
	}
	public void TocaFreioPisada()
	{
		TocaSom(ASsomFreioPisada);
	}

	/// <summary>
	/// Runs once when the bus is created. The door script and rigidbody mass are read first.
	/// PlayerPrefs then decide particles, mirrors and the door lock. AtualizaVariaveisDosObjetos
	/// caches the materials everything later needs. Last come the optional camera physics removal,
	/// the reflection probe, the camera and the distance record.
	/// </summary>
	private void Awake()
	{
		try
		{
			scritptPortas = GetComponent<CYVEVIACtrlPortasPeds>();
		}
		catch
		{
		}
		try
		{
			if (corpoRigido == null)
			{
				// This only logs. The next line then throws on the missing body, the catch
				// swallows it, and massaPadraoDoBusao keeps its default.
				Debug.LogError("FAVOR CONFIGURAR O CORPORIGIDO NO SCRIPT CyveviaControlesBus!");
			}
			// Records the body's mass as it stands at start-up.
			massaPadraoDoBusao = corpoRigido.mass;
		}
		catch
		{
		}
		try
		{
			if (jointArticulado1 == null)
			{
				// Falls back to a ConfigurableJoint on this same object when none is assigned;
				// with neither, the field stays null.
				jointArticulado1 = GetComponent<ConfigurableJoint>();
			}
		}
		catch
		{
		}
		// The exhaust smoke, where the bus has one, is destroyed outright when particles are off, so
		// fumacaEscapamento is gone for the rest of this bus's life.
		usarParticulas = (PlayerPrefs.GetInt("particulasJogador",0)==1);
		if (!usarParticulas && fumacaEscapamento){Destroy(fumacaEscapamento.gameObject);}
		// Each mirror is off unless its key holds 1, so with no saved settings the bus starts with
		// no mirrors.
		usarEspelhoEsq = (PlayerPrefs.GetInt("retrovisorEsq",0)==1);
		usarEspelhoDir = (PlayerPrefs.GetInt("retrovisorDir",0)==1);
		usarEspelhoMeio = (PlayerPrefs.GetInt("retrovisorMeio",0)==1);
		AtualizaEspelhosMobile();
		AtualizaVariaveisDosObjetos();

		// Unlike the mirrors, the door lock defaults on: a missing key reads as 1.
		temAnjoDaGuarda = (PlayerPrefs.GetInt("travaDasPortas",1)==1);

		try
		{
			// A stored 0 strips the HingeJoint and Rigidbody from the parent of posicaoCamF1, so
			// that parent just follows its own transform parent instead of moving under physics.
			// Destroy takes effect at the end of the frame.
			if (PlayerPrefs.GetInt("cabecaMove", 1) == 0)
			{
				Destroy(posicaoCamF1.parent.gameObject.GetComponent<HingeJoint>());
				Destroy(posicaoCamF1.parent.gameObject.GetComponent<Rigidbody>());
			}
		}
		catch
		{
		}
		if (MEPCONTROL.usarReflexos)
		{
			// The probe prefab is loaded by name from a Resources folder and placed at the bus's
			// own position and rotation as its child, so it travels with the bus.
			refProbe = Instantiate<GameObject>(Resources.Load("refProbeReflexosBus") as GameObject);
			refProbe.transform.SetParent(transform);
			refProbe.transform.localPosition = Vector3.zero;
			refProbe.transform.localRotation = Quaternion.identity;
		}
		// Camera.main is looked up once, by the MainCamera tag, and kept; a camera tagged later is
		// not picked up here.
		cameraAtual = Camera.main;
		// Each bus keeps its own total distance under "DPT_" plus the saved bus key, so the
		// default key "pbc" gives "DPT_pbc". A bus with no record starts at 0.
		distPercorridaTotal = PlayerPrefs.GetFloat("DPT_"+ PlayerPrefs.GetString("bus","pbc"),0f);
		
	}

	/// <summary>
	/// Caches transforms for the steering wheel and needles, and a material for each lit part, in a
	/// base set, a T1 set and an F1 set. Reading Renderer.material gives each renderer its own
	/// material instance, so later brightness changes affect only this bus. Every assignment has
	/// its own try, so an unassigned object leaves just that field null and caching continues.
	/// </summary>
	private void AtualizaVariaveisDosObjetos()
	{
		try
		{
			transformVolante = pecaVolante.transform;
		}
		catch
		{
		}
		try
		{
			transformPntVelocidade = pntVelocidade.transform;
		}
		catch
		{
		}
		try
		{
			transformPntRPM = pntRPM.transform;
		}
		catch
		{
		}
		try
		{
			MAtexLanternasAcesas = texLanternasAcesas.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjetosAcesosBusaoLigado = texObjetosAcesosBusaoLigado.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjLuzFarolAlto = texObjLuzFarolAlto.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjLuzFarolBaixo = texObjLuzFarolBaixo.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjSetasE = texObjSetasE.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjSetasD = texObjSetasD.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjSetasRe = texObjSetasRe.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjSetasFreio = texObjSetasFreio.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjSetasFreio2 = texObjSetasFreio2.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjLuzInterna1 = texObjLuzInterna1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjLuzInterna2 = texObjLuzInterna2.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjLuzInterna3 = texObjLuzInterna3.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjParadaSolicitada = texObjParadaSolicitada.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		// The T1 set covers only the lamps, signals, interior lights and stop request; it has no
		// steering wheel, needles or dashboard panel materials.
		try
		{
			MAtexLanternasAcesasT1 = texLanternasAcesasT1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjetosAcesosBusaoLigadoT1 = texObjetosAcesosBusaoLigadoT1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjLuzFarolAltoT1 = texObjLuzFarolAltoT1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjLuzFarolBaixoT1 = texObjLuzFarolBaixoT1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjSetasET1 = texObjSetasET1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjSetasDT1 = texObjSetasDT1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjSetasReT1 = texObjSetasReT1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjSetasFreioT1 = texObjSetasFreioT1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjSetasFreio2T1 = texObjSetasFreio2T1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjLuzInterna1T1 = texObjLuzInterna1T1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjLuzInterna2T1 = texObjLuzInterna2T1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjLuzInterna3T1 = texObjLuzInterna3T1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjParadaSolicitadaT1 = texObjParadaSolicitadaT1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MApntVelocidade = pntVelocidade.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MApntRPM = pntRPM.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MApntNaoAnimados = pntNaoAnimados.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPainelAceso = texPainelAceso.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiSetas = texPaiSetas.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiSetasD = texPaiSetasD.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiSetasE = texPaiSetasE.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiBateria = texPaiBateria.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiFreioMaoLuz = texPaiFreioMaoLuz.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiFarolBaixo = texPaiFarolBaixo.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiFarolAlto = texPaiFarolAlto.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiParadaSolicitada = texPaiParadaSolicitada.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiFreio = texPaiFreio.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		// The F1 set follows the base list, steering wheel and needles included, apart from the
		// brake panel material.
		try
		{
			transformVolanteF1 = pecaVolanteF1.transform;
		}
		catch
		{
		}
		try
		{
			transformPntVelocidadeF1 = pntVelocidadeF1.transform;
		}
		catch
		{
		}
		try
		{
			transformPntRPMF1 = pntRPMF1.transform;
		}
		catch
		{
		}
		try
		{
			MAtexLanternasAcesasF1 = texLanternasAcesasF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjetosAcesosBusaoLigadoF1 = texObjetosAcesosBusaoLigadoF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjLuzFarolAltoF1 = texObjLuzFarolAltoF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjLuzFarolBaixoF1 = texObjLuzFarolBaixoF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjSetasEF1 = texObjSetasEF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjSetasDF1 = texObjSetasDF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjSetasReF1 = texObjSetasReF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjSetasFreioF1 = texObjSetasFreioF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjSetasFreio2F1 = texObjSetasFreio2F1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjLuzInterna1F1 = texObjLuzInterna1F1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjLuzInterna2F1 = texObjLuzInterna2F1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjLuzInterna3F1 = texObjLuzInterna3F1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexObjParadaSolicitadaF1 = texObjParadaSolicitadaF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MApntVelocidadeF1 = pntVelocidadeF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MApntRPMF1 = pntRPMF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MApntNaoAnimadosF1 = pntNaoAnimadosF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPainelAcesoF1 = texPainelAcesoF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiSetasF1 = texPaiSetasF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiSetasDF1 = texPaiSetasDF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiSetasEF1 = texPaiSetasEF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiBateriaF1 = texPaiBateriaF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiFreioMaoLuzF1 = texPaiFreioMaoLuzF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiFarolBaixoF1 = texPaiFarolBaixoF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiFarolAltoF1 = texPaiFarolAltoF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
		try
		{
			MAtexPaiParadaSolicitadaF1 = texPaiParadaSolicitadaF1.GetComponent<Renderer>().material;
		}
		catch
		{
		}
	}

	/// <summary>
	/// Poses the steering wheel and the speed and RPM needles from the current steering, speed and
	/// RPM. The wheel turns 720 degrees per unit of steering, so 0.5 gives 360, one full turn.
	/// </summary>
	private void AnimaPonteiros()
	{
		// Mod buses pick the wheel axis by flag, checking Y first, then Z, then X, and only the
		// base wheel is moved. A mod with no axis flag set leaves the wheel still.
		if (ehMod)
		{
			if (rotateSteeringWheelOnY)
			{
				transformVolante.localRotation = Quaternion.Euler(new Vector3(0f, busSteer * 720f, 0f));
			}
			else if (rotateSteeringWheelOnZ)
			{
				transformVolante.localRotation = Quaternion.Euler(new Vector3(0f, 0f, busSteer * 720f));
			}
			else if (rotateSteeringWheelOnX)
			{
				transformVolante.localRotation = Quaternion.Euler(new Vector3(busSteer * 720f, 0f, 0f));
			}
		}
		else
		{
			// Built-in buses always turn the wheel around local Z, writing the same angles to the
			// base and F1 wheels. EVP5 reads steerInput from its driving script instead of
			// busSteer.
			if (scriptCarroTipo == tipoControleCarro.EVP5)
			{
				volanteRotacionadoEulerAngles.z = scriptDirigivel.steerInput * 720f;
			}
			else
			{
				volanteRotacionadoEulerAngles.z = busSteer * 720f;
			}
			try
			{
				transformVolante.localEulerAngles = volanteRotacionadoEulerAngles;
			}
			catch
			{
			}
			try
			{
				transformVolanteF1.localEulerAngles = volanteRotacionadoEulerAngles;
			}
			catch
			{
			}
		}
		try
		{
			if (scriptCarroTipo == tipoControleCarro.EVP5)
			{
				speedFactor = scriptDirigivel.speed / scriptDirigivel.maxSpeedForward;
			}
			else
			{
				speedFactor = speedkmh / 120f;
			}
			// The needle is interpolated in two halves through its middle pose, so it follows the
			// dial rather than the shortest rotation from start to maximum. For example, 90 km/h
			// gives 90/120 = 0.75, then (0.75 - 0.5) * 2 = 0.5, halfway from the middle pose to
			// maximum. Quaternion.Slerp clamps its step to 0..1, so above 120 km/h the needle
			// rests at maximum.
			if (speedFactor <= 0.5f)
			{
				relativeRotation = Quaternion.Slerp(rotLocalPntVelocidadeStart, rotLocalPntVelocidadeMid, speedFactor * 2f);
			}
			else
			{
				relativeRotation = Quaternion.Slerp(rotLocalPntVelocidadeMid, rotLocalPntVelocidadeMaximo, (speedFactor - 0.5f) * 2f);
			}
			transformPntVelocidade.localRotation = relativeRotation;
		}
		catch
		{
		}
		try
		{
			rpmFactor = busRPM / busMaxRPM;
			// While speedkmh is negative, the RPM needle keeps its last pose. rpmFactor works like
			// speedFactor: busRPM 1500 out of busMaxRPM 3000 gives 0.5, exactly the middle pose.
			if (speedkmh >= 0f)
			{
				if (0.5f >= rpmFactor)
				{
					relativeRotation = Quaternion.Slerp(rotLocalPntRPMStart, rotLocalPntRPMMid, rpmFactor * 2f);
				}
				else
				{
					relativeRotation = Quaternion.Slerp(rotLocalPntRPMMid, rotLocalPntRPMMaximo, (rpmFactor - 0.5f) * 2f);
				}
				transformPntRPM.localRotation = relativeRotation;
			}
		}
		catch
		{
		}
		// The F1 needles repeat the same math and reuse the base dial's start, middle and maximum
		// rotations, so both dials share one layout.
		try
		{
			if (scriptCarroTipo == tipoControleCarro.EVP5)
			{
				speedFactor = scriptDirigivel.speed / scriptDirigivel.maxSpeedForward;
			}
			else
			{
				speedFactor = speedkmh / 120f;
			}
			if (speedFactor <= 0.5f)
			{
				relativeRotation = Quaternion.Slerp(rotLocalPntVelocidadeStart, rotLocalPntVelocidadeMid, speedFactor * 2f);
			}
			else
			{
				relativeRotation = Quaternion.Slerp(rotLocalPntVelocidadeMid, rotLocalPntVelocidadeMaximo, (speedFactor - 0.5f) * 2f);
			}
			transformPntVelocidadeF1.localRotation = relativeRotation;
		}
		catch
		{
		}
		try
		{
			rpmFactor = busRPM / busMaxRPM;
			if (speedkmh >= 0f)
			{
				if (0.5f >= rpmFactor)
				{
					relativeRotation = Quaternion.Slerp(rotLocalPntRPMStart, rotLocalPntRPMMid, rpmFactor * 2f);
				}
				else
				{
					relativeRotation = Quaternion.Slerp(rotLocalPntRPMMid, rotLocalPntRPMMaximo, (rpmFactor - 0.5f) * 2f);
				}
				transformPntRPMF1.localRotation = relativeRotation;
			}
		}
		catch
		{
		}

	}
	/// <summary>
	/// Handles the driver controls unless the console is open, so typing there does not work the
	/// bus. Clicks on panel buttons and released keyboard buttons both lead to the same Clicou
	/// methods.
	/// </summary>
	private void ProcessaInput()
	{
		if (CyveviaCanvasPC.consoleAtivo)
		{
			return;
		}
		// Buttons can be clicked while the modifier key is held, or from the panel camera. A left
		// click casts a ray up to 100 units against layerMaskBotoesClicaveis and matches the hit
		// object's name by substring; the first code in this chain that the name contains wins.
		if (MEPCONTROL.apertandoTeclaModificadoraGeral() || MouseOrbitCSHARP.CYVEVIA_SelCamera == MouseOrbitCSHARP.TipoCamera.camBotoesPainel)
		{
			if (Input.GetMouseButtonDown(0))
			{
				RaycastHit raycastHit;
				if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycastHit, 100f, layerMaskBotoesClicaveis))
				{
					string name = raycastHit.transform.gameObject.name;
					if (name.Contains("AR1X"))
					{
						scritptPortas.AbreFechaPortaDir1();
                    }
					else if (name.Contains("AR2X"))
					{
						scritptPortas.AbreFechaPortaDir2();
                    }
					else if (name.Contains("AR3X"))
					{
						scritptPortas.AbreFechaPortaDir3();
                    }
					else if (name.Contains("AR4X"))
					{
						scritptPortas.AbreFechaPortaDir4();
                    }
					else if (name.Contains("AL1X"))
					{
						scritptPortas.AbreFechaPortaEsq1();
                    }
					else if (name.Contains("AL2X"))
					{
						scritptPortas.AbreFechaPortaEsq2();
                    }
					else if (name.Contains("AL3X"))
					{
						scritptPortas.AbreFechaPortaEsq3();
                    }
					else if (name.Contains("AL4X"))
					{
						scritptPortas.AbreFechaPortaEsq4();
                    }
					else if (name.Contains("AHBKX"))
					{
						ClicouFreioDeMao();
					}
					else if (name.Contains("AWBF1"))
					{
						ClicouLimpadoresRapidos();
					}
					else if (name.Contains("AWB1X"))
					{
						ClicouLimpadores();
					}
					else if (name.Contains("ABLBX"))
					{
						ClicouFarolBaixo();
					}
					else if (name.Contains("ABHBX"))
					{
						ClicouFarolAlto();
					}
					else if (name.Contains("ABL1X"))
					{
						ClicouLuzInterna1();
					}
					else if (name.Contains("ABL2X"))
					{
						ClicouLuzInterna2();
					}
					else if (name.Contains("ABL3X"))
					{
						ClicouLuzInterna3();
					}
					else if (name.Contains("ASUX"))
					{
						ClicouAbrirParasolASU();
					}
					else if (name.Contains("AWBKX"))
					{
						// The back and front window buttons both toggle both window groups
						// together.
						ClicouAbrirJanelasAWFR();
						ClicouAbrirJanelasAWBK();
					}
					else if (name.Contains("AWFRX"))
					{
						ClicouAbrirJanelasAWFR();
						ClicouAbrirJanelasAWBK();
					}
					else if (name.Contains("AWDX"))
					{
						ClicouAbrirJanelasAWD();
					}
					else if (name.Contains("AEM1X"))
					{
						ClicouAbrirTampoesAEM1();
					}
					else if (name.Contains("AKEYX"))
					{
						ClicouChaveAKEY();
					}
				}
			}
		}
		// Runs even after a click in the same frame. Only one released button is handled per
		// frame: the else-if chain stops at the first match, so if two controls are released
		// together only the earlier one in the chain acts.
		if (Input.GetButtonUp(CyveviaInputConstants.strTurnOnElectric))
		{
			ClicouLigaDesligaOnibus();
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strHighBeam))
		{
			ClicouFarolAlto();
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strLowBeam))
		{
			ClicouFarolBaixo();
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strLeftBlinker))
		{
			ClicouSetaEsquerda();
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strRightBlinker))
		{
			ClicouSetaDireita();
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strTurnOffBlinkers))
		{
			DesligaTodasAsSetas();
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strWipers))
		{
			// Holding the modifier turns the wiper button into the fast setting.
			if (MEPCONTROL.apertandoTeclaModificadoraGeral())
			{
				ClicouLimpadoresRapidos();
			}
			else
			{
				ClicouLimpadores();
			}
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strEmergencyLights))
		{
			ClicouPiscaAlerta();
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strInternalLights1))
		{
			ClicouLuzInterna1();
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strInternalLights2))
		{
			ClicouLuzInterna2();
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strInternalLights3))
		{
			ClicouLuzInterna3();
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strHandbrake))
		{
			ClicouFreioDeMao();
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strAirConditioning))
		{
			ClicouArCondicionado();
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strOpenWindows))
		{
			ClicouAbrirJanelasAWBK();
			ClicouAbrirJanelasAWFR();
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strOpenDriverWindow))
		{
			ClicouAbrirJanelasAWD();
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strOpenEmergencyExit))
		{
			ClicouAbrirTampoesAEM1();
		}
		else if (Input.GetButtonUp(CyveviaInputConstants.strParasol))
		{
			ClicouAbrirParasolASU();
		}
		// Gear buttons exist only on EVP5 and are checked outside the chain above, so a gear
		// change can happen in the same frame as another control. Each return just ends the method
		// after one gear change.
		if (scriptCarroTipo == tipoControleCarro.EVP5)
		{
			if (Input.GetButtonUp(CyveviaInputConstants.strAutomaticNeutral))
			{
				ClicouMarchaN();
				return;
			}
			if (Input.GetButtonUp(CyveviaInputConstants.strAutomaticDrive))
			{
				ClicouMarchaD();
				return;
			}
			if (Input.GetButtonUp(CyveviaInputConstants.strAutomaticReverse))
			{
				ClicouMarchaR();
			}
		}
	}
}

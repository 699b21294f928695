/*
 * Configures a bus GameObject automatically by finding its parts by name, and holds the tunable
 * fields for its controls, wipers and turnstile. ConfiguraBusaoTemp is the entry point. It runs
 * the sign, skin, door and wheel configurators, then fills light, gauge, panel and steering
 * references from fixed paths under the meshCompleto, meshCompletoT1 and meshF1 roots. After that
 * it hides the F1 wheel and needle copies, wires EVP wheel transforms, places the exhaust smoke
 * and finally calls ConfiguraPecasComNomesNovos. Sign, skin and door parts are matched by
 * substring on descendant names such as TDE1, SK1 or 1R1. The class also records the bus stop the
 * bus last entered.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EVP;

public partial class CYVEVIAControlesBus : MonoBehaviour
{
	// controles do busao
	public bool tahParado = true;
	/// <summary>
	/// Default door counts per side. The door setup below does not read these; it takes its counts
	/// from the lengths of the arrays on CYVEVIACtrlPortasPeds.
	/// </summary>
	public int qtdePortasDireitas = 3;
	public int qtdePortasEsquerdas = 3;
	public float speedkmhMax = 120f;
	public Vector3 volanteRotacionadoEulerAngles = new Vector3(-60, 0, 0);
	public bool rotateSteeringWheelOnZ = true;

	// configs
	private int layerMaskBotoesClicaveis = (1 << 13); // layer = 13
	Vector3 m_velocity = Vector3.zero;
	Vector3 m_angularVelocity = Vector3.zero;
	Vector3 m_velocityT1, m_angularVelocityT1, m_velocityT2, m_angularVelocityT2;

	private float grausGirarBracoExtEsq = -80;
	private float grausGirarBracoIntEsq = -80;
	private float grausGirarLimpadorEsq = -80;
	private float grausGirarBracoExtDir = -30;
	private float grausGirarBracoIntDir = -30;
	private float grausGirarLimpadorDir = -30;
	private float rotacaoXpadrao = -90;

	private float tempoLimpador = 0.8f;
	public bool animarLimpadorEsquerdo = true;
	public bool animarLimpadorDireito = true;

	[Header("ETC")]
	Color corZero = Color.black; // ligado/desligado (zero: preto)
	Color corMeio = Color.grey; // ligado/desligado (um: cinza)
	Color corBranco = Color.white; // botoes (aceso: branco)
	/// <summary>
	/// Unity Standard shader property names are kept as readonly fields so every use shares one
	/// spelling.
	/// </summary>
	private readonly string strSD_EmissionColor = "_EmissionColor";
	private readonly string strSD_EmissionMap = "_EmissionMap";
	private readonly string strSD_EmissionScaleUI = "_EmissionScaleUI";
	public bool limpadorLigado = true;
	private bool limpadorVai = true;

	// catraca
	public Vector3 defaultRotacaoCatracaATU1 = new Vector3(-90, 0, 0);
	public Vector3 sentidoRotacaoCatracaATU1 = new Vector3(0, 0, 1);
	public float forcaRodarCatracaATU1 = -90;
	public float tempoResetCatracaATU1 = 2;

	// VERSAO COM CONFIGURAR FORA
	// VERSAO COM CONFIGURAR FORA
	// VERSAO COM CONFIGURAR FORA

	[Header("CONFIGURADOR AUTOMATICO EVP WHEELS")]
	public bool inverterEVPRodas = true; // true frente para trás

	// Para configuração automatica
	public void ConfigurarLetreiroTemp()
	{
		// TrocaItinerario must be on this same GameObject; without it the method returns before
		// any scan, and no sign is configured.
		TrocaItinerario letreiro = GetComponent<TrocaItinerario>();
		if(letreiro == null) return;

		// LETREIRO DIGITAL DO LATERAL
		List<MeshRenderer> lstLT = new List<MeshRenderer>();
		// GetComponentsInChildren<Transform>() includes the bus's own transform and, by default,
		// only active descendants, so inactive sign meshes are not picked up. The match is a
		// substring test: a child named "frente_TDE1_a" counts as a TDE1 display.
		foreach (Transform tr in transform.GetComponentsInChildren<Transform>())
		{
			try{
				if(tr.name.Contains("TDE1")){ // nomenclatura: TipoDisplayEsquerda1 (tipo 1)
					lstLT.Add(tr.GetComponent<MeshRenderer>());
				}
			} catch{}
		}
		// The flag is written on every call, true or false, but the mesh array is replaced only
		// when at least one match exists. With zero matches the flag turns off and the previous
		// array stays as it was.
		letreiro.usarLetreiroDigital = lstLT.Count > 0;
		if(letreiro.usarLetreiroDigital) letreiro.meshsLetreiros = lstLT.ToArray();

		// CAPELINHA DIGITAL
		List<MeshRenderer> lstLV = new List<MeshRenderer>();
		// Each sign type walks the whole hierarchy again, so the four types (TDE1, TDE2, TDL1,
		// TDL2) make four full passes.
		foreach (Transform tr in transform.GetComponentsInChildren<Transform>())
		{
			try{
				if(tr.name.Contains("TDE2")){ // nomenclatura: TipoDisplayEsquerda2 (tipo 2)
					lstLV.Add(tr.GetComponent<MeshRenderer>());
				}
			} catch{}
		}
		letreiro.usarCapelinhaDigital = lstLV.Count > 0;
		if(letreiro.usarCapelinhaDigital) letreiro.meshsCapelinhasDigitais = lstLV.ToArray();

		// LONA SO LINHA
		List<MeshRenderer> lstLL = new List<MeshRenderer>();
		foreach (Transform tr in transform.GetComponentsInChildren<Transform>())
		{
			try{
				if(tr.name.Contains("TDL1")){
					lstLL.Add(tr.GetComponent<MeshRenderer>());
				}
			} catch{}
		}
		letreiro.usarLetreiroLonaSoLinha = lstLL.Count > 0;
		if(letreiro.usarLetreiroLonaSoLinha) letreiro.meshsLetreirosLonaSoLinha = lstLL.ToArray();

		// LONA SO DESTINO
		List<MeshRenderer> lstLD = new List<MeshRenderer>();
		foreach (Transform tr in transform.GetComponentsInChildren<Transform>())
		{
			try{
				if(tr.name.Contains("TDL2")){
					lstLD.Add(tr.GetComponent<MeshRenderer>());
				}
			} catch{}
		}
		letreiro.usarLetreiroLonaSoDestino = lstLD.Count > 0;
		if(letreiro.usarLetreiroLonaSoDestino) 
			letreiro.meshsLetreirosLonaSoDestinos = lstLD.ToArray();
	}

	public void ConfigurarSkinsTemp()
	{
		// carregaSkin must sit on the same GameObject; without it no skin parts are assigned.
		carregaSkin skin = GetComponent<carregaSkin>();
		if(skin == null) return;

		List<Renderer> lstMs = new List<Renderer>();
		foreach (Transform tr in transform.GetComponentsInChildren<Transform>())
		{
			try{
				if(tr.name.Contains("SK1")){  // nomenclatura: Skin 1 (pode trocar)
					// The list collects Renderer, the base class, so both MeshRenderer and
					// SkinnedMeshRenderer parts tagged SK1 are included.
					lstMs.Add(tr.GetComponent<Renderer>());
				}
			} catch{}
		}
		// With no SK1 match, pecasPraMudarSkin keeps its existing value rather than being emptied.
		if(lstMs.Count > 0) skin.pecasPraMudarSkin = lstMs.ToArray();
	}

	/// <summary>
	/// Returns every transform under the bus, root included, whose name contains idDaPorta, in
	/// hierarchy order. When nothing matches it returns an empty array, never null. Because the
	/// test is a substring match, "1R1" would also match a node named "11R1".
	/// </summary>
	public Transform[] RetornaPortasEncontradas(string idDaPorta)
	{
		List<Transform> objsEncontrados = new List<Transform>();

		foreach (Transform tr in transform.GetComponentsInChildren<Transform>())
		{
			try{
				if(tr.name.Contains(idDaPorta)){
					objsEncontrados.Add(tr);
				}
			} catch{}
		}
		return objsEncontrados.ToArray();
	}

	public void ConfiguraRodasTemp()
	{
	}

	public void ConfigurarPortasTemp()
	{
		CYVEVIACtrlPortasPeds portas = GetComponent<CYVEVIACtrlPortasPeds>();
		// Throws if the bus has no CYVEVIACtrlPortasPeds; ConfiguraBusaoTemp wraps this call in a try,
		// so doors are silently left unconfigured.
		int qtdePortasDir = portas.PortasDireitas.Length;
		// This method fills the leaf arrays of the doors already present but never resizes the
		// door arrays themselves.
		int qtdePortasEsq = portas.PortasEsquerdas.Length;

		// qtde de portas direita
		if(qtdePortasDir > 0){
			// Door index n maps to name prefix n+1, then R for the right side, then 1 or 2 for the
			// leaf. For example, door 0 gets "1R1"/"1R2" and door 2 gets "3R1"/"3R2". Only indexes
			// 0 to 3 are handled, so a fifth right door keeps whatever leaf arrays it already had.
			for(int n = 0; n < qtdePortasDir; n++)
			{
				switch(n)
				{
					case 0: 
						portas.PortasDireitas[n].objPortaFolha1 = RetornaPortasEncontradas("1R1");
						portas.PortasDireitas[n].objPortaFolha2 = RetornaPortasEncontradas("1R2");
						break;
					case 1:
						portas.PortasDireitas[n].objPortaFolha1 = RetornaPortasEncontradas("2R1");
						portas.PortasDireitas[n].objPortaFolha2 = RetornaPortasEncontradas("2R2");
						break;
					case 2:
						portas.PortasDireitas[n].objPortaFolha1 = RetornaPortasEncontradas("3R1");
						portas.PortasDireitas[n].objPortaFolha2 = RetornaPortasEncontradas("3R2");
						break;
					case 3:
						portas.PortasDireitas[n].objPortaFolha1 = RetornaPortasEncontradas("4R1");
						portas.PortasDireitas[n].objPortaFolha2 = RetornaPortasEncontradas("4R2");
						break;
				}
			}
		}

		// qtde de portas esqueda
		if(qtdePortasEsq > 0){
			// Left doors follow the same scheme with L: door 1 gets "2L1"/"2L2". Again only the
			// first four are filled.
			for(int b = 0; b < qtdePortasEsq; b++)
			{
				switch(b)
				{
					case 0: 
						portas.PortasEsquerdas[b].objPortaFolha1 = RetornaPortasEncontradas("1L1");
						portas.PortasEsquerdas[b].objPortaFolha2 = RetornaPortasEncontradas("1L2");
						break;
					case 1:
						portas.PortasEsquerdas[b].objPortaFolha1 = RetornaPortasEncontradas("2L1");
						portas.PortasEsquerdas[b].objPortaFolha2 = RetornaPortasEncontradas("2L2");
						break;
					case 2:
						portas.PortasEsquerdas[b].objPortaFolha1 = RetornaPortasEncontradas("3L1");
						portas.PortasEsquerdas[b].objPortaFolha2 = RetornaPortasEncontradas("3L2");
						break;
					case 3:
						portas.PortasEsquerdas[b].objPortaFolha1 = RetornaPortasEncontradas("4L1");
						portas.PortasEsquerdas[b].objPortaFolha2 = RetornaPortasEncontradas("4L2");
						break;
				}
			}
		}
	}

	// guarda o ponto em que o busao entrou
	private void OnTriggerEnter(Collider pontoX)
	{
		// Only colliders tagged CYVEVIABusStop count. The stored stop is replaced when the next
		// tagged trigger is entered, and this method never clears it, so it still points at the
		// last stop after the bus leaves.
		if(pontoX.CompareTag("CYVEVIABusStop"))
		{
			// If the tagged object has no CYVEVIABusStop component, GetComponent returns null and
			// pontoQueOBusaoTah becomes null.
			pontoQueOBusaoTah = pontoX.gameObject.GetComponent<CYVEVIABusStop>();
		}
	}

	private void CriaColliderNoBotao(GameObject o, bool criarMeshCollider=true)
	{
		try{
			// Layer 13 is the bit set in layerMaskBotoesClicaveis (1 << 13 = 8192), so a button
			// configured here is included by that mask.
			o.layer = 13;
			if(o.GetComponent<Rigidbody>() == null)
			{
				// The body is kinematic with near-zero mass so physics does not push the button
				// around. An existing Rigidbody is left exactly as found.
				Rigidbody rigidbody = o.AddComponent<Rigidbody>();
				rigidbody.mass = 0.00001f;
				rigidbody.isKinematic = true;
			}
			if(criarMeshCollider)
			{
				if(o.GetComponent<MeshCollider>() == null)
				{
					MeshCollider c = o.AddComponent<MeshCollider>();
					// Unity supports trigger MeshColliders only when they are convex, so convex is
					// set together with isTrigger.
					c.convex = true;
					c.isTrigger = true;
				}
			} else {
				// With criarMeshCollider false, a SphereCollider trigger is added instead.
				// Existing colliders are checked first, so repeat calls add nothing.
				if(o.GetComponent<SphereCollider>() == null)
				{
					SphereCollider s = o.AddComponent<SphereCollider>();
					s.isTrigger = true;
				}
			}
		} catch{}
	}

	/// <summary>
	/// Each step has its own try/catch, so a failing part only skips that step and later steps
	/// still run. GameObject.Find with a path searches the whole scene and returns only active
	/// objects. Inactive nodes therefore come back null, and if several buses share these root
	/// names, one of them is returned.
	/// </summary>
	public void ConfiguraBusaoTemp()
	{
		// ------------------------
		// -- letreiro automatico --
		// ------------------------
		try{ ConfigurarLetreiroTemp(); } catch {} // troca letreiros


		// ------------------
		// -- skin digital --
		// ------------------
		try{ ConfigurarSkinsTemp(); } catch {} // troca skin auto

		// --------------------
		// -- portas catraca --
		// --------------------
		try{ ConfigurarPortasTemp(); } catch {}

		// --------------------
		// -- trocar wheelss --
		// --------------------
		try{ ConfiguraRodasTemp(); } catch {} // troca rodas

		// --------------------------------------------
		// -- luzes externas (lanternas e por cima?) --
		// --------------------------------------------
		try{ texLanternasAcesas = GameObject.Find("meshCompleto/model/lights_ext_common"); 
			// Each main-mesh light is paired with a T1 copy whose node name ends in T1, e.g.
			// lights_ext_common and lights_ext_commonT1. A missing path leaves the field null
			// rather than throwing.
			texLanternasAcesasT1 = GameObject.Find("meshCompletoT1/model/lights_ext_commonT1");
		} catch{}
		try{ texObjetosAcesosBusaoLigado = GameObject.Find("meshCompleto/model/lights_int_elec_on"); 
			texObjetosAcesosBusaoLigadoT1 = GameObject.Find("meshCompletoT1/model/lights_int_elec_onT1");
		} catch{}
		try{ texObjLuzFarolAlto = GameObject.Find("meshCompleto/model/lights_ext_high_beam"); 
			texObjLuzFarolAltoT1 = GameObject.Find("meshCompletoT1/model/lights_ext_high_beamT1");
		} catch{}
		try{ texObjLuzFarolBaixo = GameObject.Find("meshCompleto/model/lights_ext_low_beam"); 
			texObjLuzFarolBaixoT1 = GameObject.Find("meshCompletoT1/model/lights_ext_low_beamT1");
		} catch{}
		try{ texObjSetasE = GameObject.Find("meshCompleto/model/lights_ext_left_blinkers");
			texObjSetasET1 = GameObject.Find("meshCompletoT1/model/lights_ext_left_blinkersT1");
		} catch{}
		try{ texObjSetasD = GameObject.Find("meshCompleto/model/lights_ext_right_blinkers"); 
			texObjSetasDT1 = GameObject.Find("meshCompletoT1/model/lights_ext_right_blinkersT1");
		} catch{}
		try{ texObjSetasRe = GameObject.Find("meshCompleto/model/lights_ext_reverse"); 
			texObjSetasReT1 = GameObject.Find("meshCompletoT1/model/lights_ext_reverseT1");
		} catch{}
		try{ texObjSetasFreio = GameObject.Find("meshCompleto/model/lights_ext_break"); 
			texObjSetasFreioT1 = GameObject.Find("meshCompletoT1/model/lights_ext_breakT1");
		} catch{}
		try{ texObjSetasFreio2 = GameObject.Find("meshCompleto/model/lights_ext_break2"); 
			texObjSetasFreio2T1 = GameObject.Find("meshCompletoT1/model/lights_ext_break2T1");
		} catch{}

		// ------------------------
		// -- luzes de dentro do veiculo  --
		// ------------------------
		try{ texObjLuzInterna1 = GameObject.Find("meshCompleto/model/lights_int_internal1"); 
			texObjLuzInterna1T1 = GameObject.Find("meshCompletoT1/model/lights_int_internal1T1");
		} catch{}
		try{ texObjLuzInterna2 = GameObject.Find("meshCompleto/model/lights_int_internal2"); 
			texObjLuzInterna2T1 = GameObject.Find("meshCompletoT1/model/lights_int_internal2T1");
		} catch{}
		try{ texObjLuzInterna3 = GameObject.Find("meshCompleto/model/lights_int_internal3"); 
			texObjLuzInterna3T1 = GameObject.Find("meshCompletoT1/model/lights_int_internal3T1");
		} catch{}

		// ---------------------------------
		// -- parada solicitada cortainhas? --
		// -------------------------------
		try{ texObjParadaSolicitada = GameObject.Find("meshCompleto/model/lights_int_stop_request");
			texObjParadaSolicitadaT1 = GameObject.Find("meshCompletoT1/model/lights_int_stop_requestT1");
		} catch{}
		
		// ----------------------------------------------
		// -- luzes externas-luzes do painel --
		// -----------------------------------
		try{ texLanternasAcesasF1 = GameObject.Find("meshF1/model/lights_ext_common"); } catch{}
		try{ texObjetosAcesosBusaoLigadoF1 = GameObject.Find("meshF1/model/lights_int_elec_on"); } catch{}
		try{ texObjLuzFarolAltoF1 = GameObject.Find("meshF1/model/lights_ext_high_beam"); } catch{}
		try{ texObjLuzFarolBaixoF1 = GameObject.Find("meshF1/model/lights_ext_low_beam"); } catch{}
		try{ texObjSetasEF1 = GameObject.Find("meshF1/model/lights_ext_left_blinkers"); } catch{}
		try{ texObjSetasDF1 = GameObject.Find("meshF1/model/lights_ext_right_blinkers"); } catch{}
		try{ texObjSetasReF1 = GameObject.Find("meshF1/model/lights_ext_reverse"); } catch{}
		try{ texObjSetasFreioF1 = GameObject.Find("meshF1/model/lights_ext_break"); } catch{}
		try{ texObjSetasFreio2F1 = GameObject.Find("meshF1/model/lights_ext_break2"); } catch{}

		// ------------------
		// -- luzes f1_01 --
		// ------------------
		try{ texObjLuzInterna1F1 = GameObject.Find("meshF1/model/lights_int_internal1"); } catch{}
		try{ texObjLuzInterna2F1 = GameObject.Find("meshF1/model/lights_int_internal2"); } catch{}
		try{ texObjLuzInterna3F1 = GameObject.Find("meshF1/model/lights_int_internal3"); } catch{}

		// -----------------
		// -- parada f1_01 --
		// -----------------
		try{ texObjParadaSolicitadaF1 = GameObject.Find("meshF1/model/lights_int_stop_request"); } catch{}
		
		// ---------------------
		// -- painel ponteiros--
		// ---------------------
		try{ pntVelocidade = GameObject.Find("meshCompleto/model/cp_pnt_speed"); } catch{}
		// If the gauge node under meshCompleto is absent, Find returns null and the needle falls
		// back to a scene object named PPSD. The RPM needle falls back to PRPM the same way.
		if(pntVelocidade == null)
			try{ pntVelocidade = GameObject.Find("PPSD"); } catch{}
		try{ pntRPM = GameObject.Find("meshCompleto/model/cp_pnt_rpm"); } catch{}
		if(pntRPM == null)
			try{ pntRPM = GameObject.Find("PRPM"); } catch{}
		try{ pntNaoAnimados = GameObject.Find("meshCompleto/model/cp_pnt_non_animated"); } catch{}

		// ---------------------
		// -- painel ponteiros f1 --
		// ---------------------
		try{ pntVelocidadeF1 = GameObject.Find("meshF1/model/cp_pnt_speed"); } catch{}
		try{ pntRPMF1 = GameObject.Find("meshF1/model/cp_pnt_rpm"); } catch{}
		try{ pntNaoAnimadosF1 = GameObject.Find("meshF1/model/cp_pnt_non_animated"); } catch{}
		// The middle and max needle copies on meshF1 are hidden. On a second run Find no longer
		// sees them because they are inactive, SetActive on null throws, and the catch skips the
		// line, so repeating the call changes nothing.
		try{ GameObject.Find("meshF1/model/cp_pnt_speed_middle").SetActive(false); } catch{}
		try{ GameObject.Find("meshF1/model/cp_pnt_speed_max").SetActive(false); } catch{}
		try{ GameObject.Find("meshF1/model/cp_pnt_rpm_middle").SetActive(false); } catch{}
		try{ GameObject.Find("meshF1/model/cp_pnt_rpm_max").SetActive(false); } catch{}

		// painel - luzes e etc
		try{ texPainelAceso = GameObject.Find("meshCompleto/model/cp_lights_panel"); } catch{}
		try{ texPaiSetas = GameObject.Find("meshCompleto/model/cp_lights_blinkers"); } catch{}
		try{ texPaiSetasD = GameObject.Find("meshCompleto/model/cp_lights_blinkers_right"); } catch{}
		try{ texPaiSetasE = GameObject.Find("meshCompleto/model/cp_lights_blinkers_left"); } catch{}
		try{ texPaiBateria = GameObject.Find("meshCompleto/model/cp_lights_battery"); } catch{}
		try{ texPaiFreioMaoLuz = GameObject.Find("meshCompleto/model/cp_lights_handbrake"); } catch{}
		try{ texPaiFarolBaixo = GameObject.Find("meshCompleto/model/cp_lights_low_beam"); } catch{}
		try{ texPaiFarolAlto = GameObject.Find("meshCompleto/model/cp_lights_high_beam"); } catch{}
		try{ texPaiParadaSolicitada = GameObject.Find("meshCompleto/model/cp_lights_stop_request"); } catch{}

		// painel - luzes e etc f1
		try{ texPainelAcesoF1 = GameObject.Find("meshF1/model/cp_lights_panel"); } catch{}
		try{ texPaiSetasF1 = GameObject.Find("meshF1/model/cp_lights_blinkers"); } catch{}
		try{ texPaiSetasDF1 = GameObject.Find("meshF1/model/cp_lights_blinkers_right"); } catch{}
		try{ texPaiSetasEF1 = GameObject.Find("meshF1/model/cp_lights_blinkers_left"); } catch{}
		try{ texPaiBateriaF1 = GameObject.Find("meshF1/model/cp_lights_battery"); } catch{}
		try{ texPaiFreioMaoLuzF1 = GameObject.Find("meshF1/model/cp_lights_handbrake"); } catch{}
		try{ texPaiFarolBaixoF1 = GameObject.Find("meshF1/model/cp_lights_low_beam"); } catch{}
		try{ texPaiFarolAltoF1 = GameObject.Find("meshF1/model/cp_lights_high_beam"); } catch{}
		try{ texPaiParadaSolicitadaF1 = GameObject.Find("meshF1/model/cp_lights_stop_request"); } catch{}

		// painel - coisas
		try{ pecaVolante = GameObject.Find("meshCompleto/model/anim_steering_wheel"); } catch{}

		// painel - coisas f1
		try{ pecaVolanteF1 = GameObject.Find("meshF1/model/anim_steering_wheel"); } catch{}

		// rodas
		if(scriptCarroTipo == tipoControleCarro.EVP5)
		{
			try{
				// Wheel transforms are wired only when scriptCarroTipo is EVP5, and the
				// VehicleController must be on this same GameObject.
				scriptDirigivel = GetComponent<EVP.VehicleController>();
			} catch{}

			try{
				// Index order is 0 front-right, 1 front-left, 2 rear-right, 3 rear-left. If the
				// model node is missing, reading .transform on null throws and that wheel keeps
				// its previous transform. A wheels array shorter than four also throws here and is
				// skipped.
				scriptDirigivel.wheels[0].wheelTransform = GameObject.Find("meshCompleto/model/wheel_fr").transform != null ? GameObject.Find("meshCompleto/model/wheel_fr").transform : null;
			} catch{}
			try{
				scriptDirigivel.wheels[1].wheelTransform = GameObject.Find("meshCompleto/model/wheel_fl").transform != null ? GameObject.Find("meshCompleto/model/wheel_fl").transform : null;
			} catch{}
			try{
				scriptDirigivel.wheels[2].wheelTransform = GameObject.Find("meshCompleto/model/wheel_rr").transform != null ? GameObject.Find("meshCompleto/model/wheel_rr").transform : null;
			} catch{}
			try{ scriptDirigivel.wheels[3].wheelTransform = GameObject.Find("meshCompleto/model/wheel_rl").transform != null ? GameObject.Find("meshCompleto/model/wheel_rl").transform : null;
			} catch{}
		}

		// rodas inativar
		try{ 
			// The meshF1 wheel copies are hidden, including the second rear pair rl2/rr2. Missing
			// or already hidden ones are skipped by the catch.
			GameObject.Find("meshF1/model/wheel_fl").SetActive(false);
		} catch{}
		try{ 
			GameObject.Find("meshF1/model/wheel_fr").SetActive(false);
		} catch{}
		try{ 
			GameObject.Find("meshF1/model/wheel_rl").SetActive(false);
		} catch{}
		try{ 
			GameObject.Find("meshF1/model/wheel_rr").SetActive(false);
		} catch{}
		try{ 
			GameObject.Find("meshF1/model/wheel_rl2").SetActive(false);
		} catch{}
		try{ 
			GameObject.Find("meshF1/model/wheel_rr2").SetActive(false);
		} catch{}

		// fumaca do escapamento
		try{
			GameObject tubo = GameObject.Find("meshCompleto/model/pos_exhaust");
			if(tubo)
			{
				// The smoke object's position is copied once at setup. Without a pos_exhaust node
				// the smoke stays where it is; without a fumacaEscapamento object the line throws
				// and is caught.
				GameObject.Find("fumacaEscapamento").transform.position = tubo.transform.position;
			}
		}catch{}

		// This call sits outside any try, so an exception from ConfiguraPecasComNomesNovos reaches
		// the caller of ConfiguraBusaoTemp, unlike every earlier step.
		ConfiguraPecasComNomesNovos();
	}
}

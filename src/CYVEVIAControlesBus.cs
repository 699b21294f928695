/*
 * Holds the state and scene references for a bus MonoBehaviour. It declares rigid bodies and an
 * articulation joint, and light, panel, wiper, door, window and gear-lever objects for a main
 * body, an F1 variant and T1-suffixed sections. It also holds audio clips and sources, materials,
 * and counters and flags for speed, braking, doors and passengers. Public fields are serialized by
 * Unity, so their starting values come from each prefab or scene instance, grouped in the
 * Inspector under Header labels. Fields that are private or have no access modifier aren't
 * serialized and start at C# defaults (0, false, null) on every load. References to vehicle
 * controller, input and audio components are kept for both the EVP and VehiclePhysics (VP) types.
 */
using UnityEngine;
using EVP;


public partial class CYVEVIAControlesBus : MonoBehaviour {

	/// <summary>
	/// Public bools are serialized, so whatever a prefab saves here is the starting value;
	/// otherwise they start false.
	/// </summary>
	public bool ehMod;

	public bool ehCambioManual;

	
	/// <summary>
	/// Unity serializes this only if tipoControleCarro is an enum, a UnityEngine.Object or a
	/// [Serializable] type; otherwise it starts at its C# default.
	/// </summary>
	public tipoControleCarro scriptCarroTipo;

	/// <summary>
	/// Stays null until assigned in the Inspector or at runtime, so readers have to handle null.
	/// </summary>
	public CYVEVIABusStop pontoQueOBusaoTah;

	public GameObject refProbe;


	/// <summary>
	/// Three bodies but a single ConfigurableJoint: a joint only constrains the body it sits on to
	/// its one connectedBody.
	/// </summary>
	public Rigidbody corpoRigido;
	public Rigidbody corpoRigidoT1;
	public Rigidbody corpoRigidoT2;
	public ConfigurableJoint jointArticulado1;

	public CyveviaMobileControls scriptMobileControls;

	/// <summary>
	/// Private, so it isn't saved with the prefab and reads as 0 until something assigns it at
	/// runtime.
	/// </summary>
	private float massaPadraoDoBusao;

	/// <summary>
	/// Being public, this counter shows its live value in the Inspector during Play mode, and any
	/// value saved in a prefab becomes its starting value.
	/// </summary>
	public float contadorTahParado;

	public bool podeMoverOrigin;

	public bool proximoPontoEhEsquerda;

	//variaveis globais da camera espelho
	public bool usarEspelhoEsq;
	/// <summary>
	/// The three mirror flags are independent, so any combination, from none to all three, can be
	/// on at once.
	/// </summary>
	public bool usarEspelhoDir;
	public bool usarEspelhoMeio;

	public bool temAnjoDaGuarda; //oh come on 

	// variaveis globais pra facilitar
	// LIGADOS
	public bool onibusLigado;
	/// <summary>
	/// Current and previous engine flags are separate fields, and nothing in their types keeps them
	/// in step.
	/// </summary>
	public bool motorLigado;
	public bool motorTavaLigado;

	/// <summary>
	/// Each light flag is an independent bool; nothing here stops contradictory combinations such
	/// as both seta flags being true together.
	/// </summary>
	public bool farolAltoAceso;
	public bool farolBaixoAceso;
	public bool setaDireitaAtivada;
	public bool setaEsquerdaAtivada;
	public bool luzDeReAtivada;
	public bool luzDeFreioAtivada;
	public bool luzDeFreioMaisForteAtivada;
	public bool piscaAlertaAtivado;
	public bool acabouDeDesativarPiscaAlerta;
	public bool acabouDeDesativarAsSetas;


	/// <summary>
	/// Two wiper flags: the fast flag can be true while the other is false, since the types don't
	/// link them.
	/// </summary>
	public bool limpadoresAtivados;
	public bool limpadoresRapidosLigados;

	/// <summary>
	/// This bool is separate from the int estadoArCondicionado declared further down, and the two
	/// don't track each other by themselves.
	/// </summary>
	public bool arCondiconadoAtivado;

	public bool janelasAbertas;
	public bool janelaMotoristaAberta;

	public bool luzInterna1Ativada;
	public bool luzInterna2Ativada;
	public bool luzInterna3Ativada;

	//outros
	public bool freioDeMaoAtivado;

	/// <summary>
	/// Two speed values are stored side by side; for reference, a speed in m/s times 3.6 gives km/h
	/// (10 m/s is 36 km/h).
	/// </summary>
	public float speedAbsoluta;
	public float speedkmh;


	/// <summary>
	/// No access modifier means private and not serialized; a Quaternion left unassigned is all
	/// zeros, not Quaternion.identity.
	/// </summary>
	Quaternion relativeRotation; //pros ponteiros
	Quaternion rotLocal;

	/// <summary>
	/// An array of panel camera positions; it can hold any count, including none.
	/// </summary>
	public Transform[] posicaoCamBotoesPainel;
	public Transform posicaoCamF1;
	/// <summary>
	/// Three position components but only two rotation components are cached; there is no Z
	/// rotation field.
	/// </summary>
	private float posicaoMotoristaPosX;
	private float posicaoMotoristaPosY;
	private float posicaoMotoristaPosZ;
	private float posicaoMotoristaRotX;
	private float posicaoMotoristaRotY;


	// todas as peças que mexem
	public Transform transformVolante;
	public Transform transformPntVelocidade;
	public Transform transformPntRPM;

	/// <summary>
	/// These F1 transforms are private, so the Inspector can't set them and they stay null until
	/// assigned at runtime.
	/// </summary>
	private Transform transformVolanteF1;
	private Transform transformPntVelocidadeF1;
	private Transform transformPntRPMF1;

	/// <summary>
	/// Two independent axis flags; both can be true or both false.
	/// </summary>
	public bool rotateSteeringWheelOnX;
	public bool rotateSteeringWheelOnY;
	/// <summary>
	/// Private scaling factors that start at 0 each load.
	/// </summary>
	private float rpmFactor;
	private float speedFactor;

	//set seta e volante pra setaAutomatica
	public bool temQueResetarSetasPqDoVolante;
	/// <summary>
	/// Previous and current steering input are kept as two public floats.
	/// </summary>
	public float valorInputVolanteAnterior;
	public float valorInputVolanteAtual;
	public float setaFoiProLado; //que lado tah a seta ativada
	public float contadorResetSetas; //timer pra não fuder no input

	//cameras espelho
	Vector3 posicaoEspelhoEsqViewport; 
	/// <summary>
	/// Private viewport positions, one per mirror camera; they start at Vector3.zero.
	/// </summary>
	Vector3 posicaoEspelhoDirViewport; 
	Vector3 posicaoEspelhoMeioViewport; 


	public bool jaTocouCampainha;

	/// <summary>
	/// Private reference, named as it stands; null until assigned at runtime.
	/// </summary>
	private CYVEVIACtrlPortasPeds scritptPortas;

	private Camera cameraAtual;

	/// <summary>
	/// A plain int with no lower bound, so the type itself allows negative counts.
	/// </summary>
	public int qtdePassageirosNoBusao;
	/// <summary>
	/// Eight door flags, L1–L4 and R1–R4; the door light objects below use E/D suffixes and the
	/// panel buttons use Esq/Dir with the same numbers.
	/// </summary>
	public bool L1open ;
	public bool L2open ;
	public bool L3open ;
	public bool L4open ;
	public bool R1open ;
	public bool R2open ;
	public bool R3open ;
	public bool R4open ;



	//INFORMAÇÕES PRO jogador mudar >>>>>

	[Header ("ESCAPAMENTO")]
	public ParticleSystem fumacaEscapamento;

	/// <summary>
	/// A Header only labels the Inspector; it changes nothing at runtime.
	/// </summary>
	[Header ("CAMERAS/ESPELHOS")]
	public GameObject camEspEsq;
	public GameObject camEspDir;
	public GameObject camEspMeio;

	/// <summary>
	/// Extra trigger objects, one per seta side.
	/// </summary>
	[Header ("TRIGGERS EXTRAS")]
	public GameObject trgSetaEsquerda;
	public GameObject trgSetaDireita;

	/// <summary>
	/// GameObjects for the first section's lights; each stays null unless wired in the prefab.
	/// </summary>
	[Header ("VAGAO 1: OBJ PRA ATIVAR")]
	public GameObject objluzFarolAlto;
	public GameObject objluzFarolBaixo;
	public GameObject objluzSetaDireita;
	public GameObject objluzSetaEsquerda;
	public GameObject objluzRe;
	public GameObject objluzFreio;
	public GameObject objluzParadaSolicitada;
	public GameObject objLuzEletricaLigada;

	/// <summary>
	/// Eight door light objects, D1–D4 and E1–E4, matching the eight door flags above by number.
	/// </summary>
	public GameObject objLuzPortaD1;
	public GameObject objLuzPortaD2;
	public GameObject objLuzPortaD3;
	public GameObject objLuzPortaD4;
	public GameObject objLuzPortaE1;
	public GameObject objLuzPortaE2;
	public GameObject objLuzPortaE3;
	public GameObject objLuzPortaE4;


	/// <summary>
	/// The F1 set mirrors the section-1 light objects but has no objLuzEletricaLigada counterpart.
	/// </summary>
	[Header ("VAGAO 1 F1: OBJ PRA ATIVAR")]
	public GameObject objluzFarolAltoF1;
	public GameObject objluzFarolBaixoF1;
	public GameObject objluzSetaDireitaF1;
	public GameObject objluzSetaEsquerdaF1;
	public GameObject objluzReF1;
	public GameObject objluzFreioF1;
	public GameObject objluzParadaSolicitadaF1;

	/// <summary>
	/// The label says VAGAO 2, but the fields carry the T1 suffix.
	/// </summary>
	[Header ("VAGAO 2: OBJ PRA ATIVAR")]
	public GameObject objluzFarolAltoT1;
	public GameObject objluzFarolBaixoT1;
	public GameObject objluzSetaDireitaT1;
	public GameObject objluzSetaEsquerdaT1;
	public GameObject objluzReT1;
	public GameObject objluzFreioT1;
	public GameObject objluzParadaSolicitadaT1;
	public GameObject objLuzEletricaLigadaT1;

	/// <summary>
	/// The fields under this label are GameObjects, not Texture assets.
	/// </summary>
	[Header ("VAGAO 1: TEXTURAS PRA MUDAR")]
	public GameObject texLanternasAcesas;
	public GameObject texObjetosAcesosBusaoLigado;
	public GameObject texObjLuzFarolAlto;
	public GameObject texObjLuzFarolBaixo;
	public GameObject texObjSetasE;
	public GameObject texObjSetasD;
	public GameObject texObjSetasRe;
	public GameObject texObjSetasFreio;
	public GameObject texObjSetasFreio2;
	/// <summary>
	/// A single mobile interior light object sits beside the three numbered interior light objects.
	/// </summary>
	public GameObject objLuzInternaUnicaMobile;
	public GameObject objluzInterna1;
	public GameObject objluzInterna2;
	public GameObject objluzInterna3;
	public GameObject texObjLuzInterna1;
	public GameObject texObjLuzInterna2;
	public GameObject texObjLuzInterna3;

	public GameObject texObjParadaSolicitada;

	//VAGAO 1 F1
	[Header ("VAGAO 1 F1: TEXTURAS PRA MUDAR")]
	public GameObject texLanternasAcesasF1;
	/// <summary>
	/// F1 counterparts of the section-1 holders, same order and names with an F1 suffix.
	/// </summary>
	public GameObject texObjetosAcesosBusaoLigadoF1;
	public GameObject texObjLuzFarolAltoF1;
	public GameObject texObjLuzFarolBaixoF1;
	public GameObject texObjSetasEF1;
	public GameObject texObjSetasDF1;
	public GameObject texObjSetasReF1;
	public GameObject texObjSetasFreioF1;
	public GameObject texObjSetasFreio2F1;
	public GameObject objLuzInternaUnicaMobileF1;
	public GameObject objluzInterna1F1;
	public GameObject objluzInterna2F1;
	public GameObject objluzInterna3F1;
	public GameObject texObjLuzInterna1F1;
	public GameObject texObjLuzInterna2F1;
	public GameObject texObjLuzInterna3F1;

	public GameObject texObjParadaSolicitadaF1;


	[Header ("VAGAO 2: TEXTURAS PRA MUDAR")]
	public GameObject texLanternasAcesasT1;
	/// <summary>
	/// T1 counterparts of the section-1 holders, named with a T1 suffix.
	/// </summary>
	public GameObject texObjetosAcesosBusaoLigadoT1;
	public GameObject texObjLuzFarolAltoT1;
	public GameObject texObjLuzFarolBaixoT1;
	public GameObject texObjSetasET1;
	public GameObject texObjSetasDT1;
	public GameObject texObjSetasReT1;
	public GameObject texObjSetasFreioT1;
	public GameObject texObjSetasFreio2T1;
	public GameObject objLuzInternaUnicaMobileT1;
	public GameObject objluzInterna1T1;
	public GameObject objluzInterna2T1;
	public GameObject objluzInterna3T1;
	public GameObject texObjLuzInterna1T1;
	public GameObject texObjLuzInterna2T1;
	public GameObject texObjLuzInterna3T1;

	public GameObject texObjParadaSolicitadaT1;

	/// <summary>
	/// Each gauge gets a pointer plus separate Meio and Max objects, alongside a holder for
	/// pointers that don't move.
	/// </summary>
	[Header ("PONTEIROS DO PAINEL")]
	public GameObject pntVelocidade;
	public GameObject pntVelocidadeMeio;
	public GameObject pntVelocidadeMax;
	public GameObject pntRPM;
	public GameObject pntRPMMeio;
	public GameObject pntRPMMax;
	public GameObject pntNaoAnimados;


	/// <summary>
	/// The F1 panel lists only one object per gauge, with no Meio or Max references.
	/// </summary>
	[Header ("PONTEIROS DO PAINEL F1")]
	public GameObject pntVelocidadeF1;
	public GameObject pntRPMF1;
	public GameObject pntNaoAnimadosF1;

	/// <summary>
	/// The lit set has imgFundoPainelAceso, which has no unlit counterpart in the set below.
	/// </summary>
	[Header ("TEXTURAS ACESAS DO ONIBUS EM GERAL")]
	public Texture imgParadaSolicitadaAcesa;

	public Texture imgFundoPainelAceso;
	public Texture imgPainelAceso;
	public Texture imgPonteirosAcesos;
	public Texture imgInteriorAceso;
	public Texture texLampadasAcesa;
	public Texture texLanternasExtAcesas;

	/// <summary>
	/// Unlit counterparts of the lit textures above, matched by name.
	/// </summary>
	[Header ("TEXTURAS APAGADAS DO ONIBUS EM GERAL")]
	public Texture imgParadaSolicitadaApagada;

	public Texture imgPainelApagado;
	public Texture imgPonteirosApagados;
	public Texture imgInteriorApagado;
	public Texture texLampadasApagadas;
	public Texture texLanternasExtApagadas;

	/// <summary>
	/// No Range attribute, so the Inspector accepts any int here, not just 0–2.
	/// </summary>
	public int estadoArCondicionado; //0 desligado, 1 ligado frio, 2 ligado quente

	/// <summary>
	/// Objects for panel warning lights: setas, battery, hand brake, headlights, stop request and
	/// brake.
	/// </summary>
	[Header ("PECAS COM LUZES DO PAINEL")]
	public GameObject texPainelAceso;
	public GameObject texPaiSetas;
	public GameObject texPaiSetasD;
	public GameObject texPaiSetasE;
	public GameObject texPaiBateria;
	public GameObject texPaiFreioMaoLuz;
	public GameObject texPaiFarolBaixo;
	public GameObject texPaiFarolAlto;
	public GameObject texPaiParadaSolicitada;
	public GameObject texPaiFreio;

	/// <summary>
	/// F1 copies of the panel light objects, with the same suffix rule as the other F1 groups.
	/// </summary>
	[Header ("PECAS COM LUZES DO PAINEL F1")]
	public GameObject texPainelAcesoF1;
	public GameObject texPaiSetasF1;
	public GameObject texPaiSetasDF1;
	public GameObject texPaiSetasEF1;
	public GameObject texPaiBateriaF1;
	public GameObject texPaiFreioMaoLuzF1;
	public GameObject texPaiFarolBaixoF1;
	public GameObject texPaiFarolAltoF1;
	public GameObject texPaiParadaSolicitadaF1;
	public GameObject texPaiFreioF1;


	/// <summary>
	/// Each wiper side has a blade plus an external and an internal arm, three objects per side.
	/// </summary>
	[Header ("LIMPADOR ESQUERDO")]
	public GameObject limpadorEsquerdo;
	public GameObject bracoLimpadorExternoEsq;
	public GameObject bracoLimpadorInternoEsq;


	[Header ("LIMPADOR DIREITO")]
	public GameObject limpadorDireito;
	public GameObject bracoLimpadorExternoDir;
	public GameObject bracoLimpadorInternoDir;

	private bool tiktakLimpador; //pra naum repetir o som do limpador 2 vezes por rotacao


	//COMPONENTES PRIVADOS :3
	private float rotacaoYpadrao;
	private float rotacaoZpadrao;
	private float contadorTmepoLimpador;

	/// <summary>
	/// Six target rotations, one for each wiper object declared above; private, so they start as
	/// zero quaternions.
	/// </summary>
	Quaternion targetRotLimpadorEsquerdo;
	Quaternion targetRotBracoLimpadorEsquerdoExt;
	Quaternion targetRotBracoLimpadorEsquerdoInt;

	Quaternion targetRotLimpadorDireito;
	Quaternion targetRotBracoLimpadorDireitoExt;
	Quaternion targetRotBracoLimpadorDireitoInt;

	[Header ("COISAS DO PAINEL")]
	public GameObject pecaVolante; //controles 
	public GameObject btpFreioDeMao;

	public GameObject btPiscaAlerta;



	/// <summary>
	/// Eight door button objects, Dir 1–4 and Esq 1–4.
	/// </summary>
	public GameObject btpPorta1Dir; 
	public GameObject btpPorta2Dir;
	public GameObject btpPorta3Dir;
	public GameObject btpPorta4Dir;
	public GameObject btpPorta1Esq; 
	public GameObject btpPorta2Esq;
	public GameObject btpPorta3Esq;
	public GameObject btpPorta4Esq;

	public GameObject btpLimpadores;

	public GameObject btpLuzInterna1;
	public GameObject btpLuzInterna2;
	public GameObject btpLuzInterna3;
	public GameObject btpLuzInterna4;

	/// <summary>
	/// One object per gear button N, D and R.
	/// </summary>
	public GameObject btN;
	public GameObject btD;
	public GameObject btR;

	/// <summary>
	/// A single Transform marks the catraca position.
	/// </summary>
	public Transform posCatraca;

	/// <summary>
	/// F1 copies of the panel controls, same layout and suffix.
	/// </summary>
	[Header ("COISAS DO PAINEL F1")]
	public GameObject pecaVolanteF1; //controles 
	public GameObject btpFreioDeMaoF1;

	public GameObject btPiscaAlertaF1;

	public GameObject btpPorta1DirF1; 
	public GameObject btpPorta2DirF1;
	public GameObject btpPorta3DirF1;
	public GameObject btpPorta4DirF1;
	public GameObject btpPorta1EsqF1; 
	public GameObject btpPorta2EsqF1;
	public GameObject btpPorta3EsqF1;
	public GameObject btpPorta4EsqF1;

	public GameObject btpLimpadoresF1;

	public GameObject btpLuzInterna1F1;
	public GameObject btpLuzInterna2F1;
	public GameObject btpLuzInterna3F1;
	public GameObject btpLuzInterna4F1;

	public GameObject btNF1;
	public GameObject btDF1;
	public GameObject btRF1;



	// SOM

	[Header ("SONS DO ONIBUS")]

	//COMPONENTES PRIVADOS
	private AudioSource ASsomLigandoEletrica;
	private AudioSource ASsomDesligandoEletrica;
	private AudioSource ASsomLigandoMotor; //essa fica no bolso de quem realizou sua partida
	private AudioSource ASsomDesligandoMotor;
	private AudioSource ASsomMotorIdle;
	private AudioSource ASsomDeRe;
	private AudioSource ASsomPortaAberta;
	private AudioSource ASsomLigaBotaoGenerico;
	private AudioSource ASsomDesligaBotaoGenerico;
	private AudioSource ASsomLigaBotaoDeMarcha;
	private AudioSource ASsomFreioDeMaoLigando;
	private AudioSource ASsomFreioDeMaoDesLigando;
	private AudioSource ASsomBeepGenerico;
	private AudioSource ASsomBuzina;

	/// <summary>
	/// Catraca and validator sources; the catraca clip field below is an array, not a single clip.
	/// </summary>
	private AudioSource ASsomCatraca;
	private AudioSource ASsomValidador;

	private AudioSource ASsomBotoesFaroisESetas;
	private AudioSource ASsomDasSetas;

	private AudioSource ASsomPorta1Abre;
	private AudioSource ASsomPorta2Abre;
	private AudioSource ASsomPorta3Abre;
	private AudioSource ASsomPorta1Fecha;
	private AudioSource ASsomPorta2Fecha;
	private AudioSource ASsomPorta3Fecha;

	private AudioSource ASsomCampainha;

	/// <summary>
	/// Private sources for brake, body noise and passenger chatter.
	/// </summary>
	private AudioSource ASsomFreioPisada;
	private AudioSource ASsomFreioRaspando;
	private AudioSource ASsomBarulhosCarroceria1;
	private AudioSource ASsomBarulhosCarroceria2;
	private AudioSource ASsomPassageirosConversando;

	/// <summary>
	/// Three air conditioning sources match the three clip fields further down.
	/// </summary>
	private AudioSource ASsomArCondicionado;
	private AudioSource ASsomArCondicionado1;
	private AudioSource ASsomArCondicionado2;



	/// <summary>
	/// Private brake-sound state: a timer, a flag and a volume, all starting at 0 or false.
	/// </summary>
	private float contadorSomFreio;
	private bool vaiTocarFreioRaspando;
	private float volumeFreioRaspando;



	//VARIAVEIS PUBLICAS PRA POR OS SONS
	[Header ("SONS DO ONIBUS")]
	public AudioClip somLigandoEletrica;
	/// <summary>
	/// Public clips set per prefab; any left empty stays null.
	/// </summary>
	public AudioClip somDesligandoEletrica;
	public AudioClip somLigandoMotor; 
	public AudioClip somDesligandoMotor;
	public AudioClip somMotorIdle;
	public AudioClip somDeRe;
	public AudioClip somPortaAberta;
	public AudioClip somLigaBotaoGenerico;
	public AudioClip somDesligaBotaoGenerico;
	public AudioClip somLigaBotaoDeMarcha;
	public AudioClip somFreioDeMaoLigando;
	public AudioClip somFreioDeMaoDesLigando;
	public AudioClip somBeepGenerico;
	public AudioClip somBuzina;

	/// <summary>
	/// An array of catraca clips, which can be empty, unlike the single-clip fields around it.
	/// </summary>
	public AudioClip[] somCatraca;
	public AudioClip somValidador;

	public AudioClip somBotoesFaroisESetas;
	public AudioClip somDasSetas;

	public AudioClip somPorta1Abre;
	public AudioClip somPorta2Abre;
	public AudioClip somPorta3Abre;
	public AudioClip somPorta1Fecha;
	public AudioClip somPorta2Fecha;
	public AudioClip somPorta3Fecha;

	public AudioClip somCampainha;


	public AudioClip somFreioPisada;
	public AudioClip somFreioRaspando;
	public AudioClip somBarulhosCarroceria1;
	/// <summary>
	/// The volume floats carry no Range attribute, so any float can be entered for them.
	/// </summary>
	public float somBarulhosCarroceria1Volume;
	public AudioClip somBarulhosCarroceria2;
	public float somBarulhosCarroceria2Volume;
	/// <summary>
	/// A public float and a public counter kept next to the second body noise clip.
	/// </summary>
	public float somBarulhosCarroceria2Continuo;
	public float contadorBarulheiraBump;

	public AudioClip somPassageirosConversando;
	public float somPassageirosConversandoVolume;


	public AudioClip somArCondicionado;
	/// <summary>
	/// Each extra air conditioning sound has a has-flag and a play-flag, kept as separate bools.
	/// </summary>
	public bool temSomArCondicionado1;
	public bool temSomArCondicionado2;
	public bool ehPraTocarArCondicionado1;
	public bool ehPraTocarArCondicionado2;
	public AudioClip somArCondicionado1;
	public AudioClip somArCondicionado2;



	/// <summary>
	/// Two flags for a second camera plus separate Camera and GameObject references; the flags
	/// don't check whether either reference is set.
	/// </summary>
	public bool usarCamera2;
	public bool temCamera2;
	public Camera camera2;
	public GameObject camera2obj;
	public bool temPortaAberta;

	/// <summary>
	/// A private timer and blink flag that start at 0 and false.
	/// </summary>
	private float contadorTimer;
	private bool luzPiscando;

	//evp
	private EVP.VehicleController scriptDirigivel;
	private EVP.VehicleAudioCyvevia scriptAudio;
	private EVP.VehicleStandardInputCyvevia scriptInput;

	//vp
	private VPVehicleController scriptDirigivelVP;
	private VPAudio scriptAudioVP;
	private VPStandardInputCyvevia scriptInputVP;
	private VehiclePhysics.VehicleBase vpBase;

	/// <summary>
	/// Private start, max and mid rotations for the speed pointer; they start as zero quaternions.
	/// </summary>
	private Quaternion rotLocalPntVelocidadeStart;
	private Quaternion rotLocalPntVelocidadeMaximo;
	private Quaternion rotLocalPntVelocidadeMid;

	/// <summary>
	/// The same three rotations for the RPM pointer.
	/// </summary>
	private Quaternion rotLocalPntRPMStart;
	private Quaternion rotLocalPntRPMMaximo;
	private Quaternion rotLocalPntRPMMid;

	public int NDR;//naum aperta aki nem mecha sem saber

	/// <summary>
	/// A flag and a reference stored separately; the flag doesn't check whether scriptVoz is set.
	/// </summary>
	public bool temScriptVoz;
	public VozesPassageiros scriptVoz;
	private bool usarParticulas;


	//materiais gerais
	public Material MAtexLanternasAcesas;
	public Material MAtexObjetosAcesosBusaoLigado;
	public Material MAtexObjLuzFarolAlto;
	public Material MAtexObjLuzFarolBaixo;
	public Material MAtexObjSetasE;
	public Material MAtexObjSetasD;
	public Material MAtexObjSetasRe;
	public Material MAtexObjSetasFreio;
	public Material MAtexObjSetasFreio2;
	public Material MAtexObjLuzInterna1;
	public Material MAtexObjLuzInterna2;
	public Material MAtexObjLuzInterna3;
	public Material MAtexObjParadaSolicitada;

	//materiais gerais T1
	public Material MAtexLanternasAcesasT1;
	public Material MAtexObjetosAcesosBusaoLigadoT1;
	public Material MAtexObjLuzFarolAltoT1;
	public Material MAtexObjLuzFarolBaixoT1;
	public Material MAtexObjSetasET1;
	public Material MAtexObjSetasDT1;
	public Material MAtexObjSetasReT1;
	public Material MAtexObjSetasFreioT1;
	public Material MAtexObjSetasFreio2T1;
	public Material MAtexObjLuzInterna1T1;
	public Material MAtexObjLuzInterna2T1;
	public Material MAtexObjLuzInterna3T1;
	public Material MAtexObjParadaSolicitadaT1;


	public Material MApntVelocidade;
	public Material MApntRPM;

	public Material MApntNaoAnimados;

	public Material MAtexPainelAceso;

	public Material MAtexPaiSetas;
	public Material MAtexPaiSetasD;
	public Material MAtexPaiSetasE;

	public Material MAtexPaiBateria;
	public Material MAtexPaiFreioMaoLuz;
	public Material MAtexPaiFarolBaixo;
	public Material MAtexPaiFarolAlto;
	public Material MAtexPaiParadaSolicitada;
	public Material MAtexPaiFreio;


	//F1
	private Material MAtexLanternasAcesasF1;
	private Material MAtexObjetosAcesosBusaoLigadoF1;
	private Material MAtexObjLuzFarolAltoF1;
	private Material MAtexObjLuzFarolBaixoF1;
	private Material MAtexObjSetasEF1;
	private Material MAtexObjSetasDF1;
	private Material MAtexObjSetasReF1;
	private Material MAtexObjSetasFreioF1;
	private Material MAtexObjSetasFreio2F1;
	private Material MAtexObjLuzInterna1F1;
	private Material MAtexObjLuzInterna2F1;
	private Material MAtexObjLuzInterna3F1;
	private Material MAtexObjParadaSolicitadaF1;

	//F1
	private Material MAtexLanternasAcesasT1F1;
	private Material MAtexObjetosAcesosBusaoLigadoT1F1;
	private Material MAtexObjLuzFarolAltoT1F1;
	private Material MAtexObjLuzFarolBaixoT1F1;
	private Material MAtexObjSetasET1F1;
	private Material MAtexObjSetasDT1F1;
	private Material MAtexObjSetasReT1F1;
	private Material MAtexObjSetasFreioT1F1;
	private Material MAtexObjSetasFreio2T1F1;
	private Material MAtexObjLuzInterna1T1F1;
	private Material MAtexObjLuzInterna2T1F1;
	private Material MAtexObjLuzInterna3T1F1;
	private Material MAtexObjParadaSolicitadaT1F1;


	/// <summary>
	/// Private F1 pointer materials, null until assigned.
	/// </summary>
	private Material MApntVelocidadeF1;
	private Material MApntRPMF1;

	private Material MApntNaoAnimadosF1;

	private Material MAtexPainelAcesoF1;

	/// <summary>
	/// The private F1 panel materials have no MAtexPaiFreioF1 entry.
	/// </summary>
	private Material MAtexPaiSetasF1;
	private Material MAtexPaiSetasDF1;
	private Material MAtexPaiSetasEF1;

	private Material MAtexPaiBateriaF1;
	private Material MAtexPaiFreioMaoLuzF1;
	private Material MAtexPaiFarolBaixoF1;
	private Material MAtexPaiFarolAltoF1;
	private Material MAtexPaiParadaSolicitadaF1;

	private float contadorSegundosTicTac;

	[Header ("INFO EXTERNAS")]
	public float busRPM;
	public float busMaxRPM;
	public float busSteer;
	public float busAcelerador;
	public float busFreio;
	public float busFreioDeMao;
	/// <summary>
	/// Automatic and manual gear are separate ints.
	/// </summary>
	public int busMarchaAutomatica;
	public int busMarchaManual;


	/// <summary>
	/// Public braking flags that start false unless a prefab saves otherwise.
	/// </summary>
	public bool tavaFreiando;
	public bool tavaFreiandoFundo;
	/// <summary>
	/// A distance, a total distance and a last position are kept as public fields.
	/// </summary>
	public float distPercorrida;
	public float distPercorridaTotal;
	public Vector3 ultimaPosicao;

	/// <summary>
	/// Two public speed-band flags; the types don't stop both from being true.
	/// </summary>
	public bool tahDevagar;
	public bool tahMuitoRapido;

	/// <summary>
	/// Private counter and flag, starting at 0 and false.
	/// </summary>
	private float contadorTahDevagar;
	private bool veSeTahDevagar;

	/// <summary>
	/// A public flag paired with a private counter.
	/// </summary>
	public bool tahFreiandoBruscamente;
	private float contadorFreioBrusco;

	//raycast do bus pra rua 
	RaycastHit hitFrente;
	/// <summary>
	/// No modifier, so these ray fields are private; the RaycastHit is a struct and holds default
	/// contents until a cast writes it.
	/// </summary>
	Vector3 posicaoCentroRaioBus;
	Vector3 forwardRay;
	bool temCarroOuSemaforoAFrente;


	/// <summary>
	/// An int and a float wiper counter kept separately.
	/// </summary>
	private int contadorLimpadorInt;
	private float contadorLimpador;

	// /////// /////// /////// /////// /////// /////// /// PRAS ANIMACOES NOVA >>>>>>
	//preciso novas variaveias publicas, pra pararem de dar erro nos onibus que naum usam os addons
	[Header ("PECAS ANIMADAS, SEMPRE USAR BOOL")]
	//velocimetro smp
	public bool animarVelocidadeNovoPPSD;
	/// <summary>
	/// Array of speed pointer renderers, used together with the bool above; it can be empty.
	/// </summary>
	public MeshRenderer[] ponteirosVelocidadePPSD;
	//RPM
	public bool animarRPMNovoPPRPM;
	public MeshRenderer[] ponteirosRPMPPRPM;
	//LIMPADORES
	public bool animarLimpadoresNovoAWIP;
	/// <summary>
	/// The wiper renderer array and qtdeLimpadoresAnimados are separate, so the count can differ
	/// from the array length.
	/// </summary>
	public MeshRenderer[] limpadoresAWIP;
	public int qtdeLimpadoresAnimados;
	public bool temVidrosChuva;
	/// <summary>
	/// Wet and clean glass renderer arrays with no enforced equal length.
	/// </summary>
	public MeshRenderer[] vidroChuvaSmpMolhadaZTWN;
	public MeshRenderer[] vidroChuvaLimpoZTWC;

	//freio
	public bool animarFreioDeMaoAHBK;
	/// <summary>
	/// On and Off renderers for the hand brake, each pair with its own bool; the same pattern
	/// repeats for the light buttons below.
	/// </summary>
	public MeshRenderer freioAHBKOn;
	public MeshRenderer freioAHBKOff;
	public bool animarBtLuzABL1;
	public MeshRenderer btABL1On;
	public MeshRenderer btABL1Off;
	public bool animarBtLuzABL2;
	public MeshRenderer btABL2On;
	public MeshRenderer btABL2Off;
	public bool animarBtLuzABL3;
	public MeshRenderer btABL3On;
	public MeshRenderer btABL3Off;
	public bool animarBtFarolBaixoABLB;
	public MeshRenderer btABLBOn;
	public MeshRenderer btABLBOff;
	public bool animarBtFarolAltoABHB;
	public MeshRenderer btABHBOn;
	public MeshRenderer btABHBOff;

	//botoes das portas
	public bool animarbtR1;
	/// <summary>
	/// Door buttons follow the On/Off pair pattern, four on the right and four on the left.
	/// </summary>
	public MeshRenderer btPortaAR1On;
	public MeshRenderer btPortaAR1Off;
	public bool animarbtR2;
	public MeshRenderer btPortaAR2On;
	public MeshRenderer btPortaAR2Off;
	public bool animarbtR3;
	public MeshRenderer btPortaAR3On;
	public MeshRenderer btPortaAR3Off;
	public bool animarbtR4;
	public MeshRenderer btPortaAR4On;
	public MeshRenderer btPortaAR4Off;
	public bool animarbtL1;
	public MeshRenderer btPortaAL1On;
	public MeshRenderer btPortaAL1Off;
	public bool animarbtL2;
	public MeshRenderer btPortaAL2On;
	public MeshRenderer btPortaAL2Off;
	public bool animarbtL3;
	public MeshRenderer btPortaAL3On;
	public MeshRenderer btPortaAL3Off;
	public bool animarbtL4;
	public MeshRenderer btPortaAL4On;
	public MeshRenderer btPortaAL4Off;
	//limpadores
	public bool animarbtAWB1;
	/// <summary>
	/// Two wiper buttons use the same On/Off pair layout.
	/// </summary>
	public MeshRenderer btLimpadorAWB1On;
	public MeshRenderer btLimpadorAWB1Off;
	public bool animarbtAWBF1;
	public MeshRenderer btLimpadorAWBF1On;
	public MeshRenderer btLimpadorAWBF1Off;

	//janelas
	public bool animarJanelasAWBK;
	/// <summary>
	/// Each window group has an animate flag, an open flag and OFF/ON renderer arrays, which can
	/// differ in length.
	/// </summary>
	public bool janelasAWBKabertas;
	public MeshRenderer[] janelasAWBKXOFF;
	public MeshRenderer[] janelasAWBKXON;
	public bool animarJanelasAWFR;
	public bool janelasAWFRabertas;
	public MeshRenderer[] janelasAWFRXOFF;
	public MeshRenderer[] janelasAWFRXON;
	public bool animarJanelasAWD;
	public bool janelasAWDabertas;
	public MeshRenderer[] janelasAWDXOFF;
	public MeshRenderer[] janelasAWDXON;	


	//tampoes
	public bool animarTampaoAEM1;
	/// <summary>
	/// The tampao group uses the same flag-plus-two-arrays layout.
	/// </summary>
	public bool tampaoAEM1aberto;
	public MeshRenderer[] tampoesAEM1XON;
	public MeshRenderer[] tampoesAEM1XOFF;

	//parasol
	public bool animarParasolASU;
	public bool parasolAtivadoASU;
	/// <summary>
	/// Parasol renderer arrays for the active and inactive looks.
	/// </summary>
	public MeshRenderer[] parasolASUXON;
	public MeshRenderer[] parasolASUXOFF;

	//chave de seta
	public bool animarChaveDeSetaABLK;
	/// <summary>
	/// Three arrays for the seta lever: OFF, right (XONR) and left (XONL).
	/// </summary>
	public MeshRenderer[] chaveSetaABLKXOFF;
	public MeshRenderer[] chaveSetaABLKXONR;
	public MeshRenderer[] chaveSetaABLKXONL;

	//ignicao
	public bool animarChaveIgnicaoAKEY;
	/// <summary>
	/// Three ignition key arrays: OFF, ON1 and ON2.
	/// </summary>
	public MeshRenderer[] chaveAKEYOFF;
	public MeshRenderer[] chaveAKEYON1;
	public MeshRenderer[] chaveAKEYON2;

	//cambio manual
	public bool animarCambioManual;
	/// <summary>
	/// Eight gear lever arrays: six numbered gears, R and N.
	/// </summary>
	public MeshRenderer[] cambioAGB1;
	public MeshRenderer[] cambioAGB2;
	public MeshRenderer[] cambioAGB3;
	public MeshRenderer[] cambioAGB4;
	public MeshRenderer[] cambioAGB5;
	public MeshRenderer[] cambioAGB6;
	public MeshRenderer[] cambioAGBR;
	public MeshRenderer[] cambioAGBN;


	//catracas
	public bool animarCatracaATU1;
	/// <summary>
	/// Private catraca flags that start false each load.
	/// </summary>
	private bool podeAnimarCatracaATU1;
	private bool jaResetouCatracaATU1;
	/// <summary>
	/// Catraca transforms as an array, which can be empty.
	/// </summary>
	public Transform[] catracaATU1;


	// /////// /////// /////// /////// /////// /////// /// PRAS ANIMACOES NOVA ASDSA <<<<<<<<<

	[Header ("CONFIGURADOR AUTOMATICO")]
	public GameObject meshRootPrasCamadas;
	public Material matEspelhoEsq;
	public Material matEspelhoDir;
	public Material matEspelhoMeio;



	// PARTE DOS SCRIPT DE CONFIGURAÇÃO / //////// /// /// -->

	[Header ("CONFIGURADOR AUTOMATICO VPP WHEELS")]
	public VPWheelCollider vpWL1;
	public VPWheelCollider vpWL2;
	public VPWheelCollider vpWL3;
	public VPWheelCollider vpWR1;
	public VPWheelCollider vpWR2;
	public VPWheelCollider vpWR3;

	/// <summary>
	/// A public flag that sits beside the wheel references.
	/// </summary>
	public bool inverterVPPRodas;

}

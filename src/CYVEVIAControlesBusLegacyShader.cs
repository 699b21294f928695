/*
 * Runs a drivable bus's cab systems in Unity: power and engine state, lamps, blinkers, gauge
 * needles, steering wheel, mirror cameras, sounds, driver-camera placement and status flags that
 * other scripts read. Each Update copies speed, rpm and pedal values from either the EVP or the
 * VehiclePhysics back-end into the bus* fields. It then handles keys, lamps on a 0.1/0.5 s
 * cadence, the interior view and sound. A lamp is both a GameObject switched on or off and a
 * per-renderer material swapped between two legacy shaders, for the plain, T1 and F1 model sets.
 * Awake caches components and materials; Start captures needle rotations and builds the audio
 * sources.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using VehiclePhysics;

/// <summary>
/// Every material lamp change goes through ProcessaMaterialIluminado, which forces the lamp dark
/// whenever onibusLigado is false, so power gates all material lighting. The GameObject light
/// toggles are not gated that way: brake and reverse light objects, for example, follow their own
/// flags even with the power off.
/// </summary>
public class CYVEVIAControlesBusLegacyShader : MonoBehaviour {
    /// <summary>
    /// ehMod makes AnimaPonteiros replace the steering wheel's whole rotation on one chosen axis,
    /// and makes Awake leave the VehiclePhysics gearbox alone. ehCambioManual picks the manual
    /// gearbox in Awake and makes the reverse lamp follow manual gear -1.
    /// </summary>
    public bool ehMod, ehCambioManual;
    /// <summary>
    /// Selects which physics back-end is read. Awake fetches components for this value only, so it
    /// has to be set before Awake runs.
    /// </summary>
    public tipoControleCarro scriptCarroTipo;

    /// <summary>
    /// Last bus stop trigger entered, set by OnTriggerEnter.
    /// </summary>
    public CYVEVIABusStop pontoQueOBusaoTah;

    public GameObject refProbe;
    /// <summary>
    /// corpoRigido supplies speed on EVP and the mass that AlteraMassaBusao changes. corpoRigidoT1
    /// and corpoRigidoT2 are used only by SetRigidBodiesAsKinematic.
    /// </summary>
    public Rigidbody corpoRigido, corpoRigidoT1, corpoRigidoT2;
    public ConfigurableJoint jointArticulado1;

    /// <summary>
    /// Body mass as read in Awake; AlteraMassaBusao snaps back to it when the bus empties.
    /// </summary>
    private float massaPadraoDoBusao;
    public float contadorTahParado;
    /// <summary>
    /// Written every physics step from speedAbsoluta; both flags always hold the same value.
    /// </summary>
    public bool tahParado = true, podeMoverOrigin;
    public bool proximoPontoEhEsquerda;

    public CyveviaMobileControls scriptMobileControls;

    public bool usarEspelhoEsq, usarEspelhoDir, usarEspelhoMeio, temAnjoDaGuarda;
    public bool onibusLigado, motorLigado, motorTavaLigado, farolAltoAceso, farolBaixoAceso, setaDireitaAtivada, setaEsquerdaAtivada;
    public bool luzDeReAtivada = false, luzDeFreioAtivada = false, luzDeFreioMaisForteAtivada = false, piscaAlertaAtivado = false, acabouDeDesativarPiscaAlerta;
    public bool acabouDeDesativarAsSetas, limpadoresAtivados, arCondiconadoAtivado, janelasAbertas, janelaMotoristaAberta, luzInterna1Ativada;
    public bool luzInterna2Ativada = false, luzInterna3Ativada = false;
    public bool freioDeMaoAtivado = false;

    /// <summary>
    /// speedAbsoluta is in m/s and speedkmh in km/h, both non-negative and refreshed at the start
    /// of each Update.
    /// </summary>
    public float speedAbsoluta, speedkmh;
    private Quaternion relativeRotation;
    private Quaternion rotLocal;

    public int qtdePortasDireitas = 3;
    public int qtdePortasEsquerdas = 3;
    /// <summary>
    /// Top of the scale for body-noise volume in ProcessaSom only; the speedometer uses its own
    /// fixed 120 km/h.
    /// </summary>
    public float speedkmhMax = 120f;

    //CAMERA INTERNA
    public Transform posicaoCamF1;
    /// <summary>
    /// Driver camera offsets relative to its parent. The two rotation values are raw quaternion x
    /// and y components, not angles. They are persisted per bus by SalvaBancoPosicoes.
    /// </summary>
    float posicaoMotoristaPosX, posicaoMotoristaPosY, posicaoMotoristaPosZ, posicaoMotoristaRotX, posicaoMotoristaRotY;

    //PARTES MOVIMENTADAS
    public Transform transformVolante, transformPntVelocidade, transformPntRPM;
    Transform transformVolanteF1, transformPntVelocidadeF1, transformPntRPMF1;
    /// <summary>
    /// x and y give the steering wheel's fixed tilt; z is rewritten every interior-view frame from
    /// the steering input.
    /// </summary>
    public Vector3 volanteRotacionadoEulerAngles = new Vector3(-60, 0, 0);
    public bool rotateSteeringWheelOnZ = true, rotateSteeringWheelOnX = false, rotateSteeringWheelOnY = false;
    private float rpmFactor, speedFactor;
    public bool temQueResetarSetasPqDoVolante;
    public float valorInputVolanteAnterior, valorInputVolanteAtual, setaFoiProLado, contadorResetSetas;

    Vector3 posicaoEspelhoEsqViewport, posicaoEspelhoDirViewport, posicaoEspelhoMeioViewport;

    /// <summary>
    /// Once set, TocaCampainha does nothing until the flag is cleared again.
    /// </summary>
    public bool jaTocouCampainha;

    CYVEVIACtrlPortasPeds scritptPortas;
    private Camera cameraAtual;
    /// <summary>
    /// Public passenger count; this class only reads it, for chatter volume and for the mass reset.
    /// </summary>
    public int qtdePassageirosNoBusao;

    //LIMPADORES
    bool tiktakLimpador;
    /// <summary>
    /// Wiper rest pose: X at -90 degrees, Y and Z at 0. ProcessaLimpadores swings the left outer
    /// arm between this pose and the -80 degree Y target.
    /// </summary>
    float rotacaoYpadrao, rotacaoZpadrao;
    float rotacaoXpadrao = -90f;
    float grausGirarBracoExtEsq = -80, grausGirarBracoIntEsq = -80, grausGirarLimpadorEsq = -80;
    float grausGirarBracoExtDir = -30, grausGirarBracoIntDir = -30, grausGirarLimpadorDir = -30;
    float contadorTmepoLimpador;
    /// <summary>
    /// Length in seconds of each wiper half stroke; it is also used as the Slerp rate.
    /// </summary>
    float tempoLimpador = 0.8f;
    public bool animarLimpadorEsquerdo = true, animarLimpadorDireito = true;
    Quaternion targetRotLimpadorEsquerdo, targetRotBracoLimpadorEsquerdoExt, targetRotBracoLimpadorEsquerdoInt, targetRotLimpadorDireito,
        targetRotBracoLimpadorDireitoExt, targetRotBracoLimpadorDireitoInt;

    [Header("ESCAPAMENTO")]
    public ParticleSystem fumacaEscapamento;

    [Header("CAMERAS/ESPELHOS")]
    public GameObject camEspEsq;
    public GameObject camEspDir, camEspMeio;

    [Header("TRIGGERS EXTRAS")]
    public GameObject trgSetaEsquerda;
    public GameObject trgSetaDireita;

    [Header("VAGAO 1: OBJ PRA ATIVAR")]
    public GameObject objluzFarolAlto;
    public GameObject objluzFarolBaixo, objluzSetaDireita, objluzSetaEsquerda, objluzRe, objluzFreio, objluzParadaSolicitada;

    [Header("VAGAO 1 F1: OBJ PRA ATIVAR")]
    public GameObject objluzFarolAltoF1;
    public GameObject objluzFarolBaixoF1, objluzSetaDireitaF1, objluzSetaEsquerdaF1, objluzReF1, objluzFreioF1, objluzParadaSolicitadaF1;

    [Header("VAGAO 2: OBJ PRA ATIVAR")]
    public GameObject objluzFarolAltoT1, objluzFarolBaixoT1, objluzSetaDireitaT1, objluzSetaEsquerdaT1, objluzReT1, objluzFreioT1, objluzParadaSolicitadaT1;

    [Header("VAGAO 1: TEXTURAS PRA MUDAR")]
    public GameObject texLanternasAcesas; public GameObject texObjetosAcesosBusaoLigado, texObjLuzFarolAlto, texObjLuzFarolBaixo, texObjSetasE;
    public GameObject texObjSetasD, texObjSetasRe, texObjSetasFreio, texObjSetasFreio2, objLuzInternaUnicaMobile, objluzInterna1, objluzInterna2, objluzInterna3;
    public GameObject texObjLuzInterna1, texObjLuzInterna2, texObjLuzInterna3, texObjParadaSolicitada;

    [Header("VAGAO 1 F1: TEXTURAS PRA MUDAR")]
    public GameObject texLanternasAcesasF1;
    public GameObject texObjetosAcesosBusaoLigadoF1, texObjLuzFarolAltoF1, texObjLuzFarolBaixoF1, texObjSetasEF1;
    public GameObject texObjSetasDF1, texObjSetasReF1, texObjSetasFreioF1, texObjSetasFreio2F1, objLuzInternaUnicaMobileF1, objluzInterna1F1, objluzInterna2F1, objluzInterna3F1;
    public GameObject texObjLuzInterna1F1, texObjLuzInterna2F1, texObjLuzInterna3F1, texObjParadaSolicitadaF1;

    [Header("VAGAO 2: TEXTURAS PRA MUDAR")]
    public GameObject texLanternasAcesasT1; public GameObject texObjetosAcesosBusaoLigadoT1, texObjLuzFarolAltoT1, texObjLuzFarolBaixoT1, texObjSetasET1;
    public GameObject texObjSetasDT1, texObjSetasReT1, texObjSetasFreioT1, texObjSetasFreio2T1, objLuzInternaUnicaMobileT1, objluzInterna1T1, objluzInterna2T1, objluzInterna3T1;
    public GameObject texObjLuzInterna1T1, texObjLuzInterna2T1, texObjLuzInterna3T1, texObjParadaSolicitadaT1;


    //MATERIAL/TEXTURA DO PAINEL
    [Header("PONTEIROS DO PAINEL")]
    public GameObject pntVelocidade;
    public GameObject pntVelocidadeMeio;
    public GameObject pntVelocidadeMax;
    public GameObject pntRPM, pntRPMMeio, pntRPMMax, pntNaoAnimados;

    [Header("PONTEIROS DO PAINEL F1")]
    public GameObject pntVelocidadeF1, pntRPMF1, pntNaoAnimadosF1;

    [Header("TEXTURAS ACESAS DO ONIBUS EM GERAL")]
    public Texture imgParadaSolicitadaAcesa;
    public Texture imgPainelAceso;
    public Texture imgPonteirosAcesos, imgInteriorAceso;
    public Texture texLampadasAcesa, texLanternasExtAcesas;
    [Header("TEXTURAS APAGADAS DO ONIBUS EM GERAL")]
    public Texture imgParadaSolicitadaApagada;
    public Texture imgPainelApagado;
    public Texture imgPonteirosApagados, imgInteriorApagado;
    public Texture texLampadasApagadas, texLanternasExtApagadas;

    /// <summary>
    /// 0 is off, and 1 and 2 are the two air-conditioning levels. ClicouArCondicionado cycles it,
    /// and powering off resets it to 0.
    /// </summary>
    public int estadoArCondicionado = 0;

    [Header("PECAS COM LUZES DO PAINEL")]
    public GameObject texPainelAceso;
    public GameObject texPaiSetas, texPaiSetasD, texPaiSetasE, texPaiBateria, texPaiFreioMaoLuz, texPaiFarolBaixo, texPaiFarolAlto, texPaiParadaSolicitada;

    [Header("PECAS COM LUZES DO PAINEL F1")]
    public GameObject texPainelAcesoF1;
    public GameObject texPaiSetasF1, texPaiSetasDF1, texPaiSetasEF1, texPaiBateriaF1, texPaiFreioMaoLuzF1, texPaiFarolBaixoF1, texPaiFarolAltoF1, texPaiParadaSolicitadaF1;

    [Header("LIMPADOR ESQUERDO")]
    public GameObject limpadorEsquerdo;
    public GameObject bracoLimpadorExternoEsq;
    public GameObject bracoLimpadorInternoEsq;

    [Header("LIMPADOR DIREITO")]
    public GameObject limpadorDireito;
    public GameObject bracoLimpadorExternoDir;
    public GameObject bracoLimpadorInternoDir;

    [Header("COISAS DO PAINEL")]
    public GameObject pecaVolante;
    public GameObject btpFreioDeMao, btPiscaAlerta,
    btpPorta1Dir, btpPorta2Dir, btpPorta3Dir, btpPorta4Dir,
    btpPorta1Esq, btpPorta2Esq, btpPorta3Esq, btpPorta4Esq,
    btpLimpadores, btpLuzInterna1, btpLuzInterna2, btpLuzInterna3, btpLuzInterna4,
    btN, btD, btR;
    public Transform posCatraca;

    [Header("COISAS DO PAINEL F1")]
    public GameObject pecaVolanteF1;
    public GameObject btpFreioDeMaoF1, btPiscaAlertaF1,
    btpPorta1DirF1, btpPorta2DirF1, btpPorta3DirF1, btpPorta4DirF1,
    btpPorta1EsqF1, btpPorta2EsqF1, btpPorta3EsqF1, btpPorta4EsqF1,
    btpLimpadoresF1, btpLuzInterna1F1, btpLuzInterna2F1, btpLuzInterna3F1, btpLuzInterna4F1,
    btNF1, btDF1, btRF1;

    [Header("SONS DO ONIBUS")]
    AudioSource ASsomLigandoEletrica;
    AudioSource ASsomDesligandoEletrica, ASsomLigandoMotor, ASsomDesligandoMotor, ASsomMotorIdle, ASsomDeRe, ASsomPortaAberta;
    AudioSource ASsomLigaBotaoGenerico, ASsomDesligaBotaoGenerico, ASsomLigaBotaoDeMarcha, ASsomFreioDeMaoLigando,
    ASsomFreioDeMaoDesLigando, ASsomBeepGenerico, ASsomBuzina, ASsomCatraca, ASsomValidador, ASsomBotoesFaroisESetas;
    AudioSource ASsomDasSetas;
    AudioSource ASsomPorta1Abre, ASsomPorta2Abre, ASsomPorta3Abre, ASsomPorta1Fecha, ASsomPorta2Fecha, ASsomPorta3Fecha, ASsomCampainha;
    AudioSource ASsomFreioPisada, ASsomFreioRaspando, ASsomBarulhosCarroceria1, ASsomBarulhosCarroceria2, ASsomPassageirosConversando, ASsomArCondicionado,
            ASsomArCondicionado1, ASsomArCondicionado2;

    [Header("SONS DO ONIBUS")]
    public AudioClip somLigandoEletrica;
    public AudioClip somDesligandoEletrica, somLigandoMotor, somDesligandoMotor, somMotorIdle, somDeRe, somPortaAberta, somLigaBotaoGenerico,
        somDesligaBotaoGenerico, somLigaBotaoDeMarcha, somFreioDeMaoLigando, somFreioDeMaoDesLigando, somBeepGenerico, somBuzina;
    public AudioClip[] somCatraca;
    public AudioClip somValidador, somBotoesFaroisESetas, somDasSetas;
    public AudioClip somPorta1Abre, somPorta2Abre, somPorta3Abre, somPorta1Fecha, somPorta2Fecha, somPorta3Fecha, somCampainha;
    public AudioClip somFreioPisada, somFreioRaspando, somBarulhosCarroceria1;
    /// <summary>
    /// Volumes written by ProcessaSom every frame.
    /// </summary>
    public float somBarulhosCarroceria1Volume;
    public AudioClip somBarulhosCarroceria2;
    /// <summary>
    /// contadorBarulheiraBump holds the seconds left in the current bump window.
    /// </summary>
    public float somBarulhosCarroceria2Volume, somBarulhosCarroceria2Continuo, contadorBarulheiraBump;
    public AudioClip somPassageirosConversando;
    public float somPassageirosConversandoVolume;
    public AudioClip somArCondicionado;
    public bool temSomArCondicionado1, temSomArCondicionado2;
    public bool ehPraTocarArCondicionado1;
    public bool ehPraTocarArCondicionado2;
    public AudioClip somArCondicionado1, somArCondicionado2;
    public bool usarCamera2, temCamera2;
    public Camera camera2;
    public GameObject camera2obj;
    public bool temPortaAberta;

    [Header("ETC")]
    float contadorTimer;
    bool luzPiscando;

    /// <summary>
    /// Awake fetches only the selected back-end's components, so the other group stays null.
    /// </summary>
    EVP.VehicleController scriptDirigivel;
    EVP.VehicleAudioCyvevia scriptAudio;
    EVP.VehicleStandardInputCyvevia scriptInput;
    VPVehicleController scriptDirigivelVP;
    VPAudio scriptAudioVP;
    VPStandardInputCyvevia scriptInputVP;
    VehiclePhysics.VehicleBase vpBase;

    /// <summary>
    /// Needle rotations at rest, at the middle marker and at the max marker, sampled once in Start.
    /// </summary>
    Quaternion rotLocalPntVelocidadeStart, rotLocalPntVelocidadeMaximo, rotLocalPntVelocidadeMid, rotLocalPntRPMStart, rotLocalPntRPMMaximo, rotLocalPntRPMMid;

    public int NDR = 0; //NEUTRO 0, DRIVE 1, RE 2

    //NORMAL SHADER//
    Shader shaderLegacyNormal, shaderLegacyAceso;
    public bool temScriptVoz;
    public VozesPassageiros scriptVoz;

    /// <summary>
    /// Particle setting read in Awake; it gates the smoke update in ProcessaAnimacoesLentas.
    /// </summary>
    bool usarParticulas;

    //MATERIAIS
    public Material MAtexLanternasAcesas, MAtexObjetosAcesosBusaoLigado, MAtexObjLuzFarolAlto, MAtexObjLuzFarolBaixo, MAtexObjSetasE, MAtexObjSetasD;
    public Material MAtexObjSetasRe, MAtexObjSetasFreio, MAtexObjSetasFreio2, MAtexObjLuzInterna1, MAtexObjLuzInterna2, MAtexObjLuzInterna3, MAtexObjParadaSolicitada;
    public Material MAtexLanternasAcesasT1, MAtexObjetosAcesosBusaoLigadoT1, MAtexObjLuzFarolAltoT1, MAtexObjLuzFarolBaixoT1, MAtexObjSetasET1, MAtexObjSetasDT1;
    public Material MAtexObjSetasReT1, MAtexObjSetasFreioT1, MAtexObjSetasFreio2T1, MAtexObjLuzInterna1T1, MAtexObjLuzInterna2T1, MAtexObjLuzInterna3T1, MAtexObjParadaSolicitadaT1;
    public Material MApntVelocidade, MApntRPM, MApntNaoAnimados;
    public Material MAtexPainelAceso, MAtexPaiSetas, MAtexPaiSetasD, MAtexPaiSetasE, MAtexPaiBateria, MAtexPaiFreioMaoLuz, MAtexPaiFarolBaixo, MAtexPaiFarolAlto, MAtexPaiParadaSolicitada;

    /// <summary>
    /// F1 materials are private and filled only in AtualizaVariaveisDosObjetos, from the F1 objects
    /// held at Awake.
    /// </summary>
    Material MAtexLanternasAcesasF1, MAtexObjetosAcesosBusaoLigadoF1, MAtexObjLuzFarolAltoF1, MAtexObjLuzFarolBaixoF1, MAtexObjSetasEF1, MAtexObjSetasDF1;
    Material MAtexObjSetasReF1, MAtexObjSetasFreioF1, MAtexObjSetasFreio2F1, MAtexObjLuzInterna1F1, MAtexObjLuzInterna2F1, MAtexObjLuzInterna3F1, MAtexObjParadaSolicitadaF1;
    Material MAtexLanternasAcesasT1F1, MAtexObjetosAcesosBusaoLigadoT1F1, MAtexObjLuzFarolAltoT1F1, MAtexObjLuzFarolBaixoT1F1, MAtexObjSetasET1F1, MAtexObjSetasDT1F1;
    Material MAtexObjSetasReT1F1, MAtexObjSetasFreioT1F1, MAtexObjSetasFreio2T1F1, MAtexObjLuzInterna1T1F1, MAtexObjLuzInterna2T1F1, MAtexObjLuzInterna3T1F1, MAtexObjParadaSolicitadaT1F1;
    Material MApntVelocidadeF1, MApntRPMF1, MApntNaoAnimadosF1;
    Material MAtexPainelAcesoF1, MAtexPaiSetasF1, MAtexPaiSetasDF1, MAtexPaiSetasEF1, MAtexPaiBateriaF1, MAtexPaiFreioMaoLuzF1, MAtexPaiFarolBaixoF1, MAtexPaiFarolAltoF1, MAtexPaiParadaSolicitadaF1;

    /// <summary>
    /// Seconds into the current half-second lamp cycle driven by Update.
    /// </summary>
    float contadorSegundosTicTac;

    //Acessado por outros scripts
    public float busRPM, busMaxRPM, busSteer, busAcelerador, busFreio, busFreioDeMao;
    /// <summary>
    /// Gear values copied raw from the back-end; on EVP, m_gear fills both. The reverse lamp treats
    /// automatic value 2 and manual value -1 as reverse.
    /// </summary>
    public int busMarchaAutomatica, busMarchaManual;
    /// <summary>
    /// State for the brake-release air hiss; see the braking block in Update.
    /// </summary>
    public bool tavaFreiando, tavaFreiandoFundo;
    /// <summary>
    /// distPercorrida starts at 0 each session, while distPercorridaTotal starts from the stored
    /// total. Both grow in world units.
    /// </summary>
    public float distPercorrida, distPercorridaTotal;
    public Vector3 ultimaPosicao;
    /// <summary>
    /// Flags for other scripts, computed only when a VozesPassageiros exists in the scene.
    /// </summary>
    public bool tahDevagar, tahMuitoRapido;
    float contadorTahDevagar;
    bool veSeTahDevagar;
    public bool tahFreiandoBruscamente;
    float contadorFreioBrusco;
    /// <summary>
    /// Scratch values for the forward raycast in Update.
    /// </summary>
    RaycastHit hitFrente;
    Vector3 posicaoCentroRaioBus, forwardRay;
    bool temCarroOuSemaforoAFrente;

    readonly string strSD_EmissionColor = "_EmissionColor";
    readonly string strSD_EmissionMap = "_EmissionMap";
    readonly string strSD_EmissionScaleUI = "_EmissionScaleUI";

    public void ConfigurarLetreiroTemp() {
    }

    public void ConfigurarPortasTemp() {
    }

    /// <summary>
    /// Keeps the stop component of the latest trigger tagged CYVEVIABusStop and ignores other
    /// triggers. GetComponent yields null if the tagged object lacks the component.
    /// </summary>
    void OnTriggerEnter(Collider pontoX) {
        if (pontoX.CompareTag("CYVEVIABusStop")) {
            pontoQueOBusaoTah = pontoX.gameObject.GetComponent<CYVEVIABusStop>();
        }
    }


    /// <summary>
    /// Fills lamp, gauge, panel and steering-wheel fields by hierarchy path, hides the F1
    /// duplicates of needles and wheels, points the EVP wheels at the model and moves the exhaust
    /// smoke. ConfiguraPecasComNomesNovos then overrides fields by name tags. GameObject.Find
    /// returns null for a missing path without throwing, so an absent path overwrites its field
    /// with null. The try blocks only catch calls made on such a null, like SetActive.
    /// </summary>
    public void ConfiguraBusaoTemp() {
        ConfigurarLetreiroTemp();
        ConfigurarPortasTemp();

        //EXT LIGHTS
        try {
            // Paths under meshCompleto feed the plain set and paths under meshCompletoT1 feed the
            // T1 set, whose leaf names also end in T1. Paths under meshF1 feed the F1 set.
            texLanternasAcesas = GameObject.Find("meshCompleto/model/lights_ext_common");
            texLanternasAcesasT1 = GameObject.Find("meshCompletoT1/model/lights_ext_commonT1");
        } catch {
        }
        try {
            texObjetosAcesosBusaoLigado = GameObject.Find("meshCompleto/model/lights_int_elec_on");
            texObjetosAcesosBusaoLigadoT1 = GameObject.Find("meshCompletoT1/model/lights_int_elec_onT1");
        } catch {
        }
        try {
            texObjLuzFarolAlto = GameObject.Find("meshCompleto/model/lights_ext_high_beam");
            texObjLuzFarolAltoT1 = GameObject.Find("meshCompletoT1/model/lights_ext_high_beamT1");
        } catch {
        }
        try {
            texObjLuzFarolBaixo = GameObject.Find("meshCompleto/model/lights_ext_low_beam");
            texObjLuzFarolBaixoT1 = GameObject.Find("meshCompletoT1/model/lights_ext_low_beamT1");
        } catch {
        }
        try {
            texObjSetasE = GameObject.Find("meshCompleto/model/lights_ext_left_blinkers");
            texObjSetasET1 = GameObject.Find("meshCompletoT1/model/lights_ext_left_blinkersT1");
        } catch {
        }
        try {
            texObjSetasD = GameObject.Find("meshCompleto/model/lights_ext_right_blinkers");
            texObjSetasDT1 = GameObject.Find("meshCompletoT1/model/lights_ext_right_blinkersT1");
        } catch {
        }
        try {
            texObjSetasRe = GameObject.Find("meshCompleto/model/lights_ext_reverse");
            texObjSetasReT1 = GameObject.Find("meshCompletoT1/model/lights_ext_reverseT1");
        } catch {
        }
        try {
            texObjSetasFreio = GameObject.Find("meshCompleto/model/lights_ext_break");
            texObjSetasFreioT1 = GameObject.Find("meshCompletoT1/model/lights_ext_breakT1");
        } catch {
        }
        try {
            texObjSetasFreio2 = GameObject.Find("meshCompleto/model/lights_ext_break2");
            texObjSetasFreio2T1 = GameObject.Find("meshCompletoT1/model/lights_ext_break2T1");
        } catch {
        }
        //INT LIGHTS
        try {
            texObjLuzInterna1 = GameObject.Find("meshCompleto/model/lights_int_internal1");
            texObjLuzInterna1T1 = GameObject.Find("meshCompletoT1/model/lights_int_internal1T1");
        } catch {
        }
        try {
            texObjLuzInterna2 = GameObject.Find("meshCompleto/model/lights_int_internal2");
            texObjLuzInterna2T1 = GameObject.Find("meshCompletoT1/model/lights_int_internal2T1");
        } catch {
        }
        try {
            texObjLuzInterna3 = GameObject.Find("meshCompleto/model/lights_int_internal3");
            texObjLuzInterna3T1 = GameObject.Find("meshCompletoT1/model/lights_int_internal3T1");
        } catch {
        }
        try {
            texObjParadaSolicitada = GameObject.Find("meshCompleto/model/lights_int_stop_request");
            texObjParadaSolicitadaT1 = GameObject.Find("meshCompletoT1/model/lights_int_stop_requestT1");
        } catch {
        }

        //EXT LIGHTS F1
        try {
            texLanternasAcesasF1 = GameObject.Find("meshF1/model/lights_ext_common");
        } catch {
        }
        try {
            texObjetosAcesosBusaoLigadoF1 = GameObject.Find("meshF1/model/lights_int_elec_on");
        } catch {
        }
        try {
            texObjLuzFarolAltoF1 = GameObject.Find("meshF1/model/lights_ext_high_beam");
        } catch {
        }
        try {
            texObjLuzFarolBaixoF1 = GameObject.Find("meshF1/model/lights_ext_low_beam");
        } catch {
        }
        try {
            texObjSetasEF1 = GameObject.Find("meshF1/model/lights_ext_left_blinkers");
        } catch {
        }
        try {
            texObjSetasDF1 = GameObject.Find("meshF1/model/lights_ext_right_blinkers");
        } catch {
        }
        try {
            texObjSetasReF1 = GameObject.Find("meshF1/model/lights_ext_reverse");
        } catch {
        }
        try {
            texObjSetasFreioF1 = GameObject.Find("meshF1/model/lights_ext_break");
        } catch {
        }
        try {
            texObjSetasFreio2F1 = GameObject.Find("meshF1/model/lights_ext_break2");
        } catch {
        }
        //INT LIGHTS F1
        try {
            texObjLuzInterna1F1 = GameObject.Find("meshF1/model/lights_int_internal1");
        } catch {
        }
        try {
            texObjLuzInterna2F1 = GameObject.Find("meshF1/model/lights_int_internal2");
        } catch {
        }
        try {
            texObjLuzInterna3F1 = GameObject.Find("meshF1/model/lights_int_internal3");
        } catch {
        }
        try {
            texObjParadaSolicitadaF1 = GameObject.Find("meshF1/model/lights_int_stop_request");
        } catch {
        }

        //PONTEIROS
        try {
            pntVelocidade = GameObject.Find("meshCompleto/model/cp_pnt_speed");
        } catch {
        }
        try {
            pntRPM = GameObject.Find("meshCompleto/model/cp_pnt_rpm");
        } catch {
        }
        try {
            pntNaoAnimados = GameObject.Find("meshCompleto/model/cp_pnt_non_animated");
        } catch {
        }

        //PONTEIROS F1
        try {
            pntVelocidadeF1 = GameObject.Find("meshF1/model/cp_pnt_speed");
        } catch {
        }
        try {
            pntRPMF1 = GameObject.Find("meshF1/model/cp_pnt_rpm");
        } catch {
        }
        try {
            pntNaoAnimadosF1 = GameObject.Find("meshF1/model/cp_pnt_non_animated");
        } catch {
        }
        try {
            // The F1 middle and max needle markers are hidden. Start reads those rotations from
            // pntVelocidadeMeio and pntVelocidadeMax instead.
            GameObject.Find("meshF1/model/cp_pnt_speed_middle").SetActive(false);
        } catch {
        }
        try {
            GameObject.Find("meshF1/model/cp_pnt_speed_max").SetActive(false);
        } catch {
        }
        try {
            GameObject.Find("meshF1/model/cp_pnt_rpm_middle").SetActive(false);
        } catch {
        }
        try {
            GameObject.Find("meshF1/model/cp_pnt_rpm_max").SetActive(false);
        } catch {
        }

        //TEXTURAS DO PAINEL
        try {
            texPainelAceso = GameObject.Find("meshCompleto/model/cp_lights_panel");
        } catch {
        }
        try {
            texPaiSetas = GameObject.Find("meshCompleto/model/cp_lights_blinkers");
        } catch {
        }
        try {
            texPaiSetasD = GameObject.Find("meshCompleto/model/cp_lights_blinkers_right");
        } catch {
        }
        try {
            texPaiSetasE = GameObject.Find("meshCompleto/model/cp_lights_blinkers_left");
        } catch {
        }
        try {
            texPaiBateria = GameObject.Find("meshCompleto/model/cp_lights_battery");
        } catch {
        }
        try {
            texPaiFreioMaoLuz = GameObject.Find("meshCompleto/model/cp_lights_handbrake");
        } catch {
        }
        try {
            texPaiFarolBaixo = GameObject.Find("meshCompleto/model/cp_lights_low_beam");
        } catch {
        }
        try {
            texPaiFarolAlto = GameObject.Find("meshCompleto/model/cp_lights_high_beam");
        } catch {
        }
        try {
            texPaiParadaSolicitada = GameObject.Find("meshCompleto/model/cp_lights_stop_request");
        } catch {
        }

        //TEXTURAS DO PAINEL F1
        try {
            texPainelAcesoF1 = GameObject.Find("meshF1/model/cp_lights_panel");
        } catch {
        }
        try {
            texPaiSetasF1 = GameObject.Find("meshF1/model/cp_lights_blinkers");
        } catch {
        }
        try {
            texPaiSetasDF1 = GameObject.Find("meshF1/model/cp_lights_blinkers_right");
        } catch {
        }
        try {
            texPaiSetasEF1 = GameObject.Find("meshF1/model/cp_lights_blinkers_left");
        } catch {
        }
        try {
            texPaiBateriaF1 = GameObject.Find("meshF1/model/cp_lights_battery");
        } catch {
        }
        try {
            texPaiFreioMaoLuzF1 = GameObject.Find("meshF1/model/cp_lights_handbrake");
        } catch {
        }
        try {
            texPaiFarolBaixoF1 = GameObject.Find("meshF1/model/cp_lights_low_beam");
        } catch {
        }
        try {
            texPaiFarolAltoF1 = GameObject.Find("meshF1/model/cp_lights_high_beam");
        } catch {
        }
        try {
            texPaiParadaSolicitadaF1 = GameObject.Find("meshF1/model/cp_lights_stop_request");
        } catch {
        }

        //PARTES DO PAINEL
        //VOLANTE
        try {
            pecaVolante = GameObject.Find("meshCompleto/model/anim_steering_wheel");
        } catch {
        }

        //VOLANTE F1
        try {
            pecaVolanteF1 = GameObject.Find("meshF1/model/anim_steering_wheel");
        } catch {
        }

        //Ajusta as rodas do carro novo
        if (scriptCarroTipo == tipoControleCarro.EVP5) {
            // Only the EVP back-end gets wheel transforms here. Slots 0 to 3 take the model's
            // wheel_fr, wheel_fl, wheel_rr and wheel_rl in that order.
            try {
                scriptDirigivel = GetComponent<EVP.VehicleController>();
            } catch {
            }
            //EVP
            try {
                scriptDirigivel.wheels[0].wheelTransform = GameObject.Find("meshCompleto/model/wheel_fr").transform;
            } catch {
            }
            try {
                scriptDirigivel.wheels[1].wheelTransform = GameObject.Find("meshCompleto/model/wheel_fl").transform;
            } catch {
            }
            try {
                scriptDirigivel.wheels[2].wheelTransform = GameObject.Find("meshCompleto/model/wheel_rr").transform;
            } catch {
            }
            try {
                scriptDirigivel.wheels[3].wheelTransform = GameObject.Find("meshCompleto/model/wheel_rl").transform;
            } catch {
            }
        }

        // The F1 wheel meshes are switched off. A missing one makes SetActive throw, and the throw
        // is caught so the rest still run.
        try {
            GameObject.Find("meshF1/model/wheel_fl").SetActive(false);
        } catch {
        }
        try {
            GameObject.Find("meshF1/model/wheel_fr").SetActive(false);
        } catch {
        }
        try {
            GameObject.Find("meshF1/model/wheel_rl").SetActive(false);
        } catch {
        }
        try {
            GameObject.Find("meshF1/model/wheel_rr").SetActive(false);
        } catch {
        }
        try {
            GameObject.Find("meshF1/model/wheel_rl2").SetActive(false);
        } catch {
        }
        try {
            GameObject.Find("meshF1/model/wheel_rr2").SetActive(false);
        } catch {
        }
        try {
            // The smoke is found by its scene name, not through fumacaEscapamento. If that object
            // is absent, the throw is caught and the smoke keeps its old position.
            GameObject tubo = GameObject.Find("meshCompleto/model/pos_exhaust");
            if (tubo) {
                GameObject.Find("fumacaEscapamento").transform.position = tubo.transform.position;
            }
        } catch {
        }

        // Runs last, so a tag match inside the bus's own hierarchy wins over the path lookups
        // above.
        ConfiguraPecasComNomesNovos();
    }

    /// <summary>
    /// Scans every descendant, inactive ones and the root included, and assigns a field whenever a
    /// name contains its tag. The loop does not stop at a hit, so the last match in hierarchy order
    /// wins, and a name holding several tags sets several fields. Only plain-set fields are filled
    /// here; T1 and F1 fields keep what the path search gave them.
    /// </summary>
    private void ConfiguraPecasComNomesNovos() {
        Transform[] transforms = transform.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < transforms.Length; i++) {
            Transform target = transforms[i];
            //VOLANTE
            try {
                // The steering tag also sets transformVolante directly;
                // AtualizaVariaveisDosObjetos otherwise derives it from pecaVolante.
                if (target.name.Contains("ASTH")) {
                    pecaVolante = target.gameObject;
                    transformVolante = target;
                }
            } catch {
            }

            try {
                if (target.name.Contains("CLP")) {
                    texPainelAceso = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("CBC")) {
                    texPaiSetas = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("CBR")) {
                    texPaiSetasD = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("CBL")) {
                    texPaiSetasE = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("CBA")) {
                    texPaiBateria = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("CHK")) {
                    texPaiFreioMaoLuz = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("CLB")) {
                    texPaiFarolBaixo = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("CHB")) {
                    texPaiFarolAlto = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("CSR")) {
                    texPaiParadaSolicitada = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("LEC")) {
                    texLanternasAcesas = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("LIC")) {
                    texObjetosAcesosBusaoLigado = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("LEH")) {
                    texObjLuzFarolAlto = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("LEL")) {
                    texObjLuzFarolBaixo = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("LRB")) {
                    texObjSetasD = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("LLB")) {
                    texObjSetasE = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("LRE")) {
                    texObjSetasRe = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("LBR")) {
                    texObjSetasFreio = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("LB2")) {
                    texObjSetasFreio2 = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("LI1")) {
                    texObjLuzInterna1 = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("LI2")) {
                    texObjLuzInterna2 = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("LI3")) {
                    texObjLuzInterna3 = target.gameObject;
                }
            } catch {
            }

            try {
                if (target.name.Contains("LSR")) {
                    texObjParadaSolicitada = target.gameObject;
                }
            } catch {
            }
        }
    }

    /// <summary>
    /// Runs after every Awake, and the order matters. The last position is taken first, so the
    /// first Update adds no jump distance. The driver camera is placed from saved prefs, and needle
    /// rotations are sampled before AnimaPonteiros moves them. Audio sources are built before
    /// LigaDesligaOnibus may play the start sounds.
    /// </summary>
    void Start() {
        AcertaUltimaPosicao();
        LoadBancoPosicoes();

        try {
            // transformPntVelocidade comes from Awake, and its rest rotation is the zero end of
            // the dial. If a later object in the block is missing, the rotations after it keep
            // their default value.
            rotLocalPntVelocidadeStart = transformPntVelocidade.localRotation;
            rotLocalPntVelocidadeMaximo = pntVelocidadeMax.transform.localRotation;
            rotLocalPntVelocidadeMid = pntVelocidadeMeio.transform.localRotation;
        } catch {
        }
        try {
            rotLocalPntRPMStart = transformPntRPM.localRotation;
            rotLocalPntRPMMaximo = pntRPMMax.transform.localRotation;
            rotLocalPntRPMMid = pntRPMMeio.transform.localRotation;
        } catch {
        }

        CriaOsAudioSources();

        // Only the EVP back-end sets power and gear here. With the start-engaged option the bus
        // starts powered, in drive (NDR 1), with the handbrake released; otherwise it starts off,
        // in neutral, with the handbrake on. The block shares one try, so a null
        // scriptMobileControls skips everything after the first call and leaves the declared field
        // values.
        try {
            if (scriptCarroTipo == tipoControleCarro.EVP5) {
                scriptMobileControls.DesativaBotoesLigaDesligaMotor();
                if (MEPCONTROL.iniciarComBusLigadoEngatado) {
                    onibusLigado = true;
                    motorLigado = true;
                    NDR = 1;
                    freioDeMaoAtivado = false;
                    LigaDesligaOnibus();
                } else {
                    onibusLigado = false;
                    motorLigado = false;
                    NDR = 0;
                    freioDeMaoAtivado = true;
                }
            } else {
                // On VehiclePhysics only the flags are reset. Update then overwrites motorLigado
                // every frame from the vehicle's EngineWorking value.
                onibusLigado = false;
                motorLigado = false;
                freioDeMaoAtivado = true;
            }
        } catch {
        }

        // The passenger-voice flags in Update are only computed when such a component is found
        // now.
        scriptVoz = FindObjectOfType(typeof(VozesPassageiros)) as VozesPassageiros;
        if (scriptVoz == null) {
            temScriptVoz = false;
        } else {
            temScriptVoz = true;
        }
    }

    /// <summary>
    /// Builds one child GameObject with its own AudioSource for each assigned clip, so sounds can
    /// overlap and stop independently. A null clip leaves its source null, which TocaSom, StopAudio
    /// and ProcessContinuousAudio all skip. Several groups depend on PlayerPrefs toggles that
    /// default to on. When a toggle is off, the clip field is cleared so ProcessaSom skips that
    /// group too.
    /// </summary>
    private void CriaOsAudioSources() {
        //SOM DA buzina
        try {
            if (somBuzina != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomBuzina = objDeSom.GetComponent<AudioSource>();
                ASsomBuzina.playOnAwake = false;
                // The horn loops while held; TocaBuzina starts and stops it.
                ASsomBuzina.loop = true;
                ASsomBuzina.clip = somBuzina;
                ASsomBuzina.maxDistance = 10f;
            }
        } catch {
        }
        //SOM DO BOTAO DE MARCHA
        try {
            if (somLigaBotaoDeMarcha != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomLigaBotaoDeMarcha = objDeSom.GetComponent<AudioSource>();
                ASsomLigaBotaoDeMarcha.playOnAwake = false;
                ASsomLigaBotaoDeMarcha.clip = somLigaBotaoDeMarcha;
                ASsomLigaBotaoDeMarcha.maxDistance = 10f;
            }
        } catch {
        }

        //SOM DO BOTAO DE FAROL
        try {
            if (somBotoesFaroisESetas != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomBotoesFaroisESetas = objDeSom.GetComponent<AudioSource>();
                ASsomBotoesFaroisESetas.playOnAwake = false;
                ASsomBotoesFaroisESetas.clip = somBotoesFaroisESetas;
                ASsomBotoesFaroisESetas.maxDistance = 10f;
            }
        } catch {
        }

        //SOM DA Re
        try {
            if (somDeRe != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomDeRe = objDeSom.GetComponent<AudioSource>();
                ASsomDeRe.playOnAwake = false;
                ASsomDeRe.clip = somDeRe;
                ASsomDeRe.maxDistance = 10f;
            }
        } catch {
        }

        //SOM DE LIGAR A ELETRICA
        try {
            if (somLigandoEletrica != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomLigandoEletrica = objDeSom.GetComponent<AudioSource>();
                ASsomLigandoEletrica.playOnAwake = false;
                // The electric-start click is set to a tenth of full volume.
                ASsomLigandoEletrica.volume = 0.1f;
                ASsomLigandoEletrica.clip = somLigandoEletrica;
                ASsomLigandoEletrica.maxDistance = 10f;
            }
        } catch {
        }

        //SOM DE DESLIGAR A ELETRICA
        try {
            if (somDesligandoEletrica != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomDesligandoEletrica = objDeSom.GetComponent<AudioSource>();
                ASsomDesligandoEletrica.playOnAwake = false;
                ASsomDesligandoEletrica.clip = somDesligandoEletrica;
                ASsomDesligandoEletrica.maxDistance = 10f;
            }

            //SOM DE LIGAR O MOTOR
            if (somLigandoMotor != null) {
                // This engine-start block shares its try with the electric-off block above, so an
                // exception there also skips creating this source.
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomLigandoMotor = objDeSom.GetComponent<AudioSource>();
                ASsomLigandoMotor.playOnAwake = false;
                ASsomLigandoMotor.clip = somLigandoMotor;
                ASsomLigandoMotor.maxDistance = 10f;
            }
        } catch {
        }

        //SOM DE DESLIGAR O MOTOR
        try {
            if (somDesligandoMotor != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomDesligandoMotor = objDeSom.GetComponent<AudioSource>();
                ASsomDesligandoMotor.playOnAwake = false;
                ASsomDesligandoMotor.clip = somDesligandoMotor;
                ASsomDesligandoMotor.maxDistance = 10f;
            }
        } catch {
        }

        //SOM DE MOTOR IDLE
        try {
            if (somMotorIdle != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomMotorIdle = objDeSom.GetComponent<AudioSource>();
                ASsomMotorIdle.playOnAwake = false;
                ASsomMotorIdle.clip = somMotorIdle;
                ASsomMotorIdle.maxDistance = 10f;
            }
        } catch {
        }

        //SOM LIGA BOTAO GENERICO
        try {
            if (somLigaBotaoGenerico != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomLigaBotaoGenerico = objDeSom.GetComponent<AudioSource>();
                ASsomLigaBotaoGenerico.playOnAwake = false;
                ASsomLigaBotaoGenerico.clip = somLigaBotaoGenerico;
                ASsomLigaBotaoGenerico.maxDistance = 10f;
            }
        } catch {
        }

        //SOM DESLIGA BOTAO GENERICO
        try {
            if (somDesligaBotaoGenerico != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomDesligaBotaoGenerico = objDeSom.GetComponent<AudioSource>();
                ASsomDesligaBotaoGenerico.playOnAwake = false;
                ASsomDesligaBotaoGenerico.clip = somDesligaBotaoGenerico;
                ASsomDesligaBotaoGenerico.maxDistance = 10f;
            }
        } catch {
        }

        //SOM FREIO DE MAO LIGANDO
        try {
            if (somFreioDeMaoLigando != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomFreioDeMaoLigando = objDeSom.GetComponent<AudioSource>();
                ASsomFreioDeMaoLigando.playOnAwake = false;
                ASsomFreioDeMaoLigando.clip = somFreioDeMaoLigando;
                ASsomFreioDeMaoLigando.maxDistance = 10f;
            }
        } catch {
        }

        //SOM FREIO DE MAO DESLIGANDO
        try {
            if (somFreioDeMaoDesLigando != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomFreioDeMaoDesLigando = objDeSom.GetComponent<AudioSource>();
                ASsomFreioDeMaoDesLigando.playOnAwake = false;
                ASsomFreioDeMaoDesLigando.clip = somFreioDeMaoDesLigando;
                ASsomFreioDeMaoDesLigando.maxDistance = 10f;
            }
        } catch {
        }

        //SOM BEEP GENERICO
        try {
            if (somBeepGenerico != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomBeepGenerico = objDeSom.GetComponent<AudioSource>();
                ASsomBeepGenerico.playOnAwake = false;
                ASsomBeepGenerico.clip = somBeepGenerico;
                ASsomBeepGenerico.maxDistance = 10f;
            }
        } catch {
        }

        // Turnstile and validator sounds are optional. Turning them off clears the clips, so
        // TocaCatraca and TocaValidador find no source and do nothing.
        bool somValidadorCatraca = PlayerPrefs.GetInt("somValidadorCatraca", 1) == 1;
        if (somValidadorCatraca) {
            //SOM CLICK CATRACA ONIBUS
            try {
                // Only the first clip of the array is used. An empty array throws IndexOutOfRange
                // here, which is caught and leaves no turnstile source.
                if (somCatraca[0] != null) {
                    GameObject objDeSom = new GameObject();
                    objDeSom.transform.parent = transform;
                    // Placed at posCatraca and made fully 3D with spatialBlend 1, so it fades
                    // between 0.3 and 5 m. The other sources keep the AudioSource default
                    // spatialBlend of 0 (2D), where distance settings do not change loudness.
                    if (posCatraca) {
                        objDeSom.transform.localPosition = posCatraca.localPosition;
                    } else {
                        objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                    }
                    objDeSom.AddComponent<AudioSource>();
                    ASsomCatraca = objDeSom.GetComponent<AudioSource>();
                    ASsomCatraca.playOnAwake = false;
                    ASsomCatraca.clip = somCatraca[0];
                    ASsomCatraca.maxDistance = 5f; ASsomCatraca.minDistance = 0.3f; ASsomCatraca.volume = 0.3f;
                    ASsomCatraca.spatialBlend = 1f;
                }
            } catch {
            }

            //SOM VALIDADOR ONIBUS
            try {
                if (somValidador != null) {
                    GameObject objDeSom = new GameObject();
                    objDeSom.transform.parent = transform;
                    if (posCatraca) {
                        objDeSom.transform.localPosition = posCatraca.localPosition;
                    } else {
                        objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                    }
                    objDeSom.AddComponent<AudioSource>();
                    ASsomValidador = objDeSom.GetComponent<AudioSource>();
                    ASsomValidador.playOnAwake = false;
                    ASsomValidador.clip = somValidador;
                    ASsomValidador.maxDistance = 5f; ASsomValidador.minDistance = 0.3f; ASsomValidador.volume = 0.3f;
                    ASsomValidador.spatialBlend = 1f;
                }
            } catch {
            }
        } else {
            somCatraca = null;
            somValidador = null;
        }

        //SOM GENERICO PISCA ALERTA
        try {
            if (somDasSetas != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomDasSetas = objDeSom.GetComponent<AudioSource>();
                ASsomDasSetas.playOnAwake = false;
                ASsomDasSetas.clip = somDasSetas;
                ASsomDasSetas.maxDistance = 10f;
            }
        } catch {
        }

        //SOM PORTA 1 ABRE
        try {
            if (somPorta1Abre != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomPorta1Abre = objDeSom.GetComponent<AudioSource>();
                ASsomPorta1Abre.playOnAwake = false;
                ASsomPorta1Abre.clip = somPorta1Abre;
                ASsomPorta1Abre.maxDistance = 5f; ASsomPorta1Abre.minDistance = 0.3f; ASsomPorta1Abre.volume = 0.5f;
            }
        } catch {
        }

        //SOM PORTA 1 FECHA
        try {
            if (somPorta1Fecha != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomPorta1Fecha = objDeSom.GetComponent<AudioSource>();
                ASsomPorta1Fecha.playOnAwake = false;
                ASsomPorta1Fecha.clip = somPorta1Fecha;
                ASsomPorta1Fecha.maxDistance = 5f; ASsomPorta1Fecha.minDistance = 0.3f; ASsomPorta1Fecha.volume = 0.5f;
            }
        } catch {
        }

        //SOM PORTA 2 ABRE
        try {
            if (somPorta2Abre != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomPorta2Abre = objDeSom.GetComponent<AudioSource>();
                ASsomPorta2Abre.playOnAwake = false;
                ASsomPorta2Abre.clip = somPorta2Abre;
                ASsomPorta2Abre.maxDistance = 5f; ASsomPorta2Abre.minDistance = 0.3f; ASsomPorta2Abre.volume = 0.5f;
            }
        } catch {
        }

        //SOM PORTA 2 FECHA
        try {
            if (somPorta2Fecha != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomPorta2Fecha = objDeSom.GetComponent<AudioSource>();
                ASsomPorta2Fecha.playOnAwake = false;
                ASsomPorta2Fecha.clip = somPorta2Fecha;
                ASsomPorta2Fecha.maxDistance = 5f; ASsomPorta2Fecha.minDistance = 0.3f; ASsomPorta2Fecha.volume = 0.5f;
            }
        } catch {
        }

        //SOM PORTA 3 ABRE (SEMPRE PORTA DA TRASEIRA)
        try {
            if (somPorta3Abre != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomPorta3Abre = objDeSom.GetComponent<AudioSource>();
                ASsomPorta3Abre.playOnAwake = false;
                ASsomPorta3Abre.clip = somPorta3Abre;
                ASsomPorta3Abre.maxDistance = 5f; ASsomPorta3Abre.minDistance = 0.3f; ASsomPorta3Abre.volume = 0.5f;
            }
        } catch {
        }

        //SOM PORTA 3 FECHA (SEMPRE PORTA DA TRASEIRA)
        try {
            if (somPorta3Fecha != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomPorta3Fecha = objDeSom.GetComponent<AudioSource>();
                ASsomPorta3Fecha.playOnAwake = false;
                ASsomPorta3Fecha.clip = somPorta3Fecha;
                ASsomPorta3Fecha.maxDistance = 5f; ASsomPorta3Fecha.minDistance = 0.3f; ASsomPorta3Fecha.volume = 0.5f;
            }
        } catch {
        }

        //SOM CAMPAINHA
        bool usarSomParadaSolicitada = PlayerPrefs.GetInt("somParadaSolicitada", 1) == 1;
        if (usarSomParadaSolicitada) {
            try {
                if (somCampainha != null) {
                    GameObject objDeSom = new GameObject();
                    objDeSom.transform.parent = transform;
                    objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                    objDeSom.AddComponent<AudioSource>();
                    ASsomCampainha = objDeSom.GetComponent<AudioSource>();
                    ASsomCampainha.playOnAwake = false;
                    ASsomCampainha.clip = somCampainha;
                    ASsomCampainha.maxDistance = 5f; ASsomCampainha.minDistance = 0.3f; ASsomCampainha.volume = 0.3f;
                }
            } catch {
            }
        } else {
            somCampainha = null;
        }

        //SOM FREIO
        bool usarSomFreio = PlayerPrefs.GetInt("somArDoFreio", 1) == 1;
        // With the air-brake toggle off, the clip is kept but no source is made, so
        // TocaFreioPisada finds a null source and returns.
        if (usarSomFreio) {
            try {
                if (somFreioPisada != null) {
                    GameObject objDeSom = new GameObject();
                    objDeSom.transform.parent = transform;
                    objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                    objDeSom.AddComponent<AudioSource>();
                    ASsomFreioPisada = objDeSom.GetComponent<AudioSource>();
                    ASsomFreioPisada.playOnAwake = false;
                    ASsomFreioPisada.clip = somFreioPisada;
                    ASsomFreioPisada.maxDistance = 5f; ASsomFreioPisada.minDistance = 0.3f; ASsomFreioPisada.volume = 0.5f;
                }
            } catch {
            }
        }

        //SOM FREIO RASPANDO
        try {
            if (somFreioRaspando != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomFreioRaspando = objDeSom.GetComponent<AudioSource>();
                ASsomFreioRaspando.playOnAwake = false;
                // Looped; ProcessaSom sets its volume every frame from the braking counter.
                ASsomFreioRaspando.loop = true;
                ASsomFreioRaspando.clip = somFreioRaspando;
                ASsomFreioRaspando.maxDistance = 5f; ASsomFreioRaspando.minDistance = 0.3f; ASsomFreioRaspando.volume = 0.7f;
            }
        } catch {
        }

        //SOM BARULHEIRA
        bool usarBarulhoCarroceria = PlayerPrefs.GetInt("somBatecao", 1) == 1;
        if (usarBarulhoCarroceria) {
            try {
                if (somBarulhosCarroceria1 != null) {
                    GameObject objDeSom = new GameObject();
                    objDeSom.transform.parent = transform;
                    objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                    objDeSom.AddComponent<AudioSource>();
                    ASsomBarulhosCarroceria1 = objDeSom.GetComponent<AudioSource>();
                    ASsomBarulhosCarroceria1.playOnAwake = false;
                    ASsomBarulhosCarroceria1.clip = somBarulhosCarroceria1;
                    ASsomBarulhosCarroceria1.loop = true;
                    ASsomBarulhosCarroceria1.maxDistance = 5f; ASsomBarulhosCarroceria1.minDistance = 0.3f; ASsomBarulhosCarroceria1.volume = 0.9f;
                }
            } catch {
            }
        } else {
            somBarulhosCarroceria1 = null;
        }

        // A second looping body-noise source that reuses the first clip. ProcessaSom drives this
        // one for both bump and continuous noise.
        if (usarBarulhoCarroceria) {
            try {
                if (somBarulhosCarroceria1 != null) {
                    GameObject objDeSom = new GameObject();
                    objDeSom.transform.parent = transform;
                    objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                    objDeSom.AddComponent<AudioSource>();
                    ASsomBarulhosCarroceria2 = objDeSom.GetComponent<AudioSource>();
                    ASsomBarulhosCarroceria2.playOnAwake = false;
                    ASsomBarulhosCarroceria2.clip = somBarulhosCarroceria1;
                    ASsomBarulhosCarroceria2.loop = true;
                    ASsomBarulhosCarroceria2.maxDistance = 5f; ASsomBarulhosCarroceria2.minDistance = 0.3f; ASsomBarulhosCarroceria2.volume = 0.9f;
                }
            } catch {
            }
        }


        //SOM PASSAGEIROS CONVERSANDO
        bool usarSomConversa = PlayerPrefs.GetInt("somPassEntreSi", 1) == 1;
        // Priority 250 is near the low end of Unity's 0 to 256 scale, so this loop is among the
        // first dropped when voices run short.
        if (usarSomConversa) {
            try {
                if (somPassageirosConversando != null) {
                    GameObject objDeSom = new GameObject();
                    objDeSom.transform.parent = transform;
                    objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                    objDeSom.AddComponent<AudioSource>();
                    ASsomPassageirosConversando = objDeSom.GetComponent<AudioSource>();
                    ASsomPassageirosConversando.playOnAwake = false;
                    ASsomPassageirosConversando.loop = true;
                    ASsomPassageirosConversando.clip = somPassageirosConversando;
                    ASsomPassageirosConversando.maxDistance = 5f; ASsomPassageirosConversando.minDistance = 0.3f; ASsomPassageirosConversando.volume = 0.9f; ASsomPassageirosConversando.priority = 250;
                }
            } catch {
            }
        } else {
            somPassageirosConversando = null;
        }

        //SOM BOTOES FAROIS E SETAS
        try {
            // The source check means this block only creates the button sound when the earlier
            // block did not.
            if (somBotoesFaroisESetas != null && !ASsomBotoesFaroisESetas) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 0, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomBotoesFaroisESetas = objDeSom.GetComponent<AudioSource>();
                ASsomBotoesFaroisESetas.playOnAwake = false;
                ASsomBotoesFaroisESetas.clip = somBotoesFaroisESetas;
                ASsomBotoesFaroisESetas.maxDistance = 10f;
            }
        } catch {
        }

        // Air-conditioning sources sit 1.5 m above the origin. The tem flags set here are both
        // required by ClicouArCondicionado.
        try {
            if (somArCondicionado1 != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 1.5f, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomArCondicionado1 = objDeSom.GetComponent<AudioSource>();
                ASsomArCondicionado1.playOnAwake = false;
                ASsomArCondicionado1.clip = somArCondicionado1;
                ASsomArCondicionado1.loop = true;
                ASsomArCondicionado1.maxDistance = 5f; ASsomArCondicionado1.minDistance = 0.3f; ASsomArCondicionado1.volume = 0.5f; ASsomArCondicionado1.priority = 250;
                temSomArCondicionado1 = true;
            }
        } catch {
        }
        try {
            if (somArCondicionado2 != null) {
                GameObject objDeSom = new GameObject();
                objDeSom.transform.parent = transform;
                objDeSom.transform.localPosition = new Vector3(0, 1.5f, 0);
                objDeSom.AddComponent<AudioSource>();
                ASsomArCondicionado2 = objDeSom.GetComponent<AudioSource>();
                ASsomArCondicionado2.playOnAwake = false;
                ASsomArCondicionado2.clip = somArCondicionado2;
                ASsomArCondicionado2.loop = true;
                ASsomArCondicionado2.maxDistance = 5f; ASsomArCondicionado2.minDistance = 1f; ASsomArCondicionado2.volume = 0.8f; ASsomArCondicionado2.priority = 250;
                temSomArCondicionado2 = true;
            }
        } catch {
        }

        // Frees assets that are no longer referenced, such as clips cleared above.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Plays the source's own clip with PlayOneShot, so repeated calls overlap instead of
    /// restarting. The turnstile gets a random pitch between 0.8 and 1.2 on each play.
    /// </summary>
    private void TocaSom(AudioSource somPraTocar) {
        if (!somPraTocar) {
            return;
        }

        try {
            if (somPraTocar == ASsomCatraca) {
                ASsomCatraca.pitch = Random.Range(0.8f, 1.2f);
            }
            somPraTocar.PlayOneShot(somPraTocar.clip);
        } catch {
        }
    }

    /// <summary>
    /// Call with true while the horn is held and false on release. ProcessContinuousAudio starts
    /// the loop only if it is not playing, so calling it every frame gives one continuous sound.
    /// </summary>
    public void TocaBuzina(bool ehPraTocar) {
        if (ehPraTocar) {
            ProcessContinuousAudio(ASsomBuzina);
        } else {
            StopAudio(ASsomBuzina);
        }
    }

    /// <summary>
    /// Reads piscaAlertaAtivado, which ClicouPiscaAlerta has already toggled. Switching off raises
    /// acabouDeDesativarPiscaAlerta so the next fast-light pass darkens all blinker materials once.
    /// DesligaTodasAsSetas also drops any direction blinker.
    /// </summary>
    private void LigaDesligaPisca() {
        if (piscaAlertaAtivado) {
            ProcessContinuousAudio(ASsomDasSetas);
        } else {
            acabouDeDesativarPiscaAlerta = true;
            StopAudio(ASsomDasSetas);
            DesligaTodasAsSetas();
        }
    }

    /// <summary>
    /// The low beams double as the dashboard backlight: the panel, the low-beam telltale and every
    /// needle material of the plain and F1 sets follow farolBaixoAceso. ProcessaLuzesLentas also
    /// lets the first brake-lamp material follow this flag when not braking.
    /// </summary>
    private void LigaDesligaFarolBaixo() {
        ProcessaMaterialIluminado(MAtexPainelAceso, farolBaixoAceso, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexPainelAcesoF1, farolBaixoAceso, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexObjLuzFarolBaixo, farolBaixoAceso, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjLuzFarolBaixoT1, farolBaixoAceso, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexPaiFarolBaixo, farolBaixoAceso, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MApntVelocidade, farolBaixoAceso, tiposTexturasAcesas.ponteiros);
        ProcessaMaterialIluminado(MApntRPM, farolBaixoAceso, tiposTexturasAcesas.ponteiros);
        ProcessaMaterialIluminado(MApntNaoAnimados, farolBaixoAceso, tiposTexturasAcesas.ponteiros);
        ProcessaMaterialIluminado(MAtexObjLuzFarolBaixoF1, farolBaixoAceso, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexPaiFarolBaixoF1, farolBaixoAceso, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MApntVelocidadeF1, farolBaixoAceso, tiposTexturasAcesas.ponteiros);
        ProcessaMaterialIluminado(MApntRPMF1, farolBaixoAceso, tiposTexturasAcesas.ponteiros);
        ProcessaMaterialIluminado(MApntNaoAnimadosF1, farolBaixoAceso, tiposTexturasAcesas.ponteiros);
        try {
            objluzFarolBaixo.SetActive(farolBaixoAceso);
        } catch {
        }
        try {
            objluzFarolBaixoF1.SetActive(farolBaixoAceso);
        } catch {
        }
    }

    /// <summary>
    /// High beams switch the light objects and the beam and telltale materials of every set; the
    /// panel backlight is left to the low beams.
    /// </summary>
    private void LigaDesligaFarolAlto() {
        try {
            objluzFarolAlto.SetActive(farolAltoAceso);
        } catch {
        }
        try {
            objluzFarolAltoF1.SetActive(farolAltoAceso);
        } catch {
        }

        ProcessaMaterialIluminado(MAtexObjLuzFarolAlto, farolAltoAceso, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjLuzFarolAltoT1, farolAltoAceso, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexPaiFarolAlto, farolAltoAceso, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexObjLuzFarolAltoF1, farolAltoAceso, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexPaiFarolAltoF1, farolAltoAceso, tiposTexturasAcesas.painel);
    }

    /// <summary>
    /// Called after ClicouSetaEsquerda has set setaEsquerdaAtivada. It always clears the right side
    /// and starts the looping tick when left is on. On switch-off it raises
    /// acabouDeDesativarAsSetas so ProcessaLuzesRapidas darkens everything once; the actual
    /// flashing happens there.
    /// </summary>
    private void LigaDesligaSetaEsquerda() {
        setaDireitaAtivada = false;

        if (setaEsquerdaAtivada) {
            ProcessContinuousAudio(ASsomDasSetas);
        } else {
            acabouDeDesativarAsSetas = true;
        }

        try {
            objluzSetaDireita.SetActive(false);
        } catch {
        }
        try {
            objluzSetaDireitaF1.SetActive(false);
        } catch {
        }

        ProcessaMaterialIluminado(MAtexObjSetasD, false, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjSetasDT1, false, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjSetasDF1, false, tiposTexturasAcesas.lanternas);
    }

    /// <summary>
    /// Mirror image of LigaDesligaSetaEsquerda for the right side; it forces the left flag off.
    /// </summary>
    private void LigaDesligaSetaDireita() {
        setaEsquerdaAtivada = false;
        if (setaDireitaAtivada) {
            ProcessContinuousAudio(ASsomDasSetas);
        } else {
            acabouDeDesativarAsSetas = true;
        }
        ProcessaMaterialIluminado(MAtexObjSetasE, false, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjSetasET1, false, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjSetasEF1, false, tiposTexturasAcesas.lanternas);
        try {
            objluzSetaEsquerda.SetActive(false);
        } catch {
        }
        try {
            objluzSetaEsquerdaF1.SetActive(false);
        } catch {
        }
    }

    /// <summary>
    /// Hard reset of every blinker state, hazards included. It zeroes the side and reset counters,
    /// stops the tick, and darkens blinker materials, light objects and panel telltales of every
    /// set at once, without waiting for the fast-light pass. Each pair of SetActive calls shares a
    /// try, so a null right object also skips the left one.
    /// </summary>
    private void DesligaTodasAsSetas() {
        setaFoiProLado = 0;
        contadorResetSetas = 0;
        StopAudio(ASsomDasSetas);
        setaEsquerdaAtivada = false;
        setaDireitaAtivada = false;
        piscaAlertaAtivado = false;

        ProcessaMaterialIluminado(MAtexObjSetasD, false, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjSetasDT1, false, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjSetasDF1, false, tiposTexturasAcesas.lanternas);
        try {
            objluzSetaDireita.SetActive(false);
            objluzSetaEsquerda.SetActive(false);
        } catch {
        }
        try {
            objluzSetaDireitaF1.SetActive(false);
            objluzSetaEsquerdaF1.SetActive(false);
        } catch {
        }
        ProcessaMaterialIluminado(MAtexObjSetasE, false, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjSetasET1, false, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexObjSetasEF1, false, tiposTexturasAcesas.lanternas);
        ProcessaMaterialIluminado(MAtexPaiSetas, false, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexPaiSetasD, false, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexPaiSetasE, false, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexPaiSetasF1, false, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexPaiSetasDF1, false, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexPaiSetasEF1, false, tiposTexturasAcesas.painel);
    }

    private void LigaDesligaLimpadores() {
    }

    /// <summary>
    /// Applies one interior circuit's lamp material to all three sets, then toggles its light
    /// objects. When MEPCONTROL.usarLuzLeveNoBusao is set, only circuit 1 drives objects, namely
    /// each set's single mobile light, and circuits 2 and 3 change materials only. Numbers other
    /// than 1, 2 and 3 do nothing.
    /// </summary>
    private void LigaDesligaLuzInterna(int numeroDaLuz) {
        switch (numeroDaLuz) {
            case 1:
                ProcessaMaterialIluminado(MAtexObjLuzInterna1, luzInterna1Ativada, tiposTexturasAcesas.lampadas);
                ProcessaMaterialIluminado(MAtexObjLuzInterna1T1, luzInterna1Ativada, tiposTexturasAcesas.lampadas);
                ProcessaMaterialIluminado(MAtexObjLuzInterna1F1, luzInterna1Ativada, tiposTexturasAcesas.lampadas);
                try {
                    if (MEPCONTROL.usarLuzLeveNoBusao) {
                        try {
                            objLuzInternaUnicaMobile.SetActive(luzInterna1Ativada);
                        } catch {
                        }
                        try {
                            objLuzInternaUnicaMobileF1.SetActive(luzInterna1Ativada);
                        } catch {
                        }
                        try {
                            objLuzInternaUnicaMobileT1.SetActive(luzInterna1Ativada);
                        } catch {
                        }
                    } else {
                        try {
                            objluzInterna1.SetActive(luzInterna1Ativada);
                        } catch {
                        }
                        try {
                            objluzInterna1F1.SetActive(luzInterna1Ativada);
                        } catch {
                        }
                        try {
                            objluzInterna1T1.SetActive(luzInterna1Ativada);
                        } catch {
                        }
                    }
                } catch {
                }
                break;

            case 2:
                ProcessaMaterialIluminado(MAtexObjLuzInterna2, luzInterna2Ativada, tiposTexturasAcesas.lampadas);
                ProcessaMaterialIluminado(MAtexObjLuzInterna2T1, luzInterna2Ativada, tiposTexturasAcesas.lampadas);
                ProcessaMaterialIluminado(MAtexObjLuzInterna2F1, luzInterna2Ativada, tiposTexturasAcesas.lampadas);
                try {
                    if (MEPCONTROL.usarLuzLeveNoBusao) {
                    } else {
                        try {
                            objluzInterna2.SetActive(luzInterna2Ativada);
                        } catch {
                        }
                        try {
                            objluzInterna2F1.SetActive(luzInterna2Ativada);
                        } catch {
                        }
                        try {
                            objluzInterna2T1.SetActive(luzInterna2Ativada);
                        } catch {
                        }
                    }
                } catch {
                }
                break;

            case 3:
                ProcessaMaterialIluminado(MAtexObjLuzInterna3, luzInterna3Ativada, tiposTexturasAcesas.lampadas);
                ProcessaMaterialIluminado(MAtexObjLuzInterna3T1, luzInterna3Ativada, tiposTexturasAcesas.lampadas);
                ProcessaMaterialIluminado(MAtexObjLuzInterna3F1, luzInterna3Ativada, tiposTexturasAcesas.lampadas);
                try {
                    if (MEPCONTROL.usarLuzLeveNoBusao) {
                    } else {
                        try {
                            objluzInterna3.SetActive(luzInterna3Ativada);
                        } catch {
                        }
                        try {
                            objluzInterna3F1.SetActive(luzInterna3Ativada);
                        } catch {
                        }
                        try {
                            objluzInterna3T1.SetActive(luzInterna3Ativada);
                        } catch {
                        }
                    }
                } catch {
                }
                break;
        }
    }

    /// <summary>
    /// Clears every lamp flag first and then pushes each one out, so the update methods read false.
    /// DesligaTodasAsSetas has already cleared the blinker flags that are set again here.
    /// </summary>
    private void DesligaTodasAsLuzes() {
        DesligaTodasAsSetas();
        farolAltoAceso = false;
        farolBaixoAceso = false;
        setaDireitaAtivada = false;
        setaEsquerdaAtivada = false;
        piscaAlertaAtivado = false;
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
    /// Acts on onibusLigado as already set by the caller. Powering on plays the electric start and,
    /// on EVP, the engine start; powering off plays the shutdown sounds. Interior materials are
    /// updated last, after the off path has cleared the lamps.
    /// </summary>
    private void LigaDesligaOnibus() {
        if (onibusLigado) {
            TocaSom(ASsomLigandoEletrica);
            if (scriptCarroTipo == tipoControleCarro.EVP5) {

                LigaDesligaMotorEVP5();
            }
        } else {
            TocaSom(ASsomDesligandoEletrica);
            if (scriptCarroTipo == tipoControleCarro.EVP5) {

                LigaDesligaMotorEVP5();
            }
            // Switching off also puts out every light and the air conditioning, so nothing comes
            // back on at the next start.
            DesligaTodasAsLuzes();
            estadoArCondicionado = 0;
            ehPraTocarArCondicionado1 = false;
            ehPraTocarArCondicionado2 = false;
            StopAudio(ASsomArCondicionado1);
            StopAudio(ASsomArCondicionado2);
        }
        ProcessaMaterialIluminado(MAtexObjetosAcesosBusaoLigado, onibusLigado, tiposTexturasAcesas.interior);
        ProcessaMaterialIluminado(MAtexObjetosAcesosBusaoLigadoT1, onibusLigado, tiposTexturasAcesas.interior);
        ProcessaMaterialIluminado(MAtexObjetosAcesosBusaoLigadoF1, onibusLigado, tiposTexturasAcesas.interior);
    }

    /// <summary>
    /// On EVP the engine sound follows onibusLigado, because ClicouLigaDesligaOnibus keeps
    /// motorLigado equal to it. VehiclePhysics engine sounds come from Update when EngineWorking
    /// changes.
    /// </summary>
    private void LigaDesligaMotorEVP5() {
        if (scriptCarroTipo == tipoControleCarro.EVP5) {
            if (onibusLigado) {
                TocaSom(ASsomLigandoMotor);
            } else {
                TocaSom(ASsomDesligandoMotor);
            }
        }
    }

    /// <summary>
    /// Enables each mirror camera from the saved choice and sets the side mirrors' far clip from
    /// the saved view distance. With the default of 300, the factor 0.7 gives 210. Mirror
    /// optimisation, on by default, uses 0.5 and gives 150. The middle mirror's clip is not changed
    /// here.
    /// </summary>
    void AtualizaEspelhosMobile() {
        try {
            camEspEsq.SetActive(usarEspelhoEsq);
        } catch {
        }
        try {
            camEspDir.SetActive(usarEspelhoDir);
        } catch {
        }
        try {
            camEspMeio.SetActive(usarEspelhoMeio);
        } catch {
        }

        float distanciaVisivel = PlayerPrefs.GetInt("distanciaVisivel", 300);
        float distanciaVisivelEspelho = distanciaVisivel * 0.7f;
        bool otimizarEspelhos = PlayerPrefs.GetInt("otimizarEspelhos", 1) == 1;
        if (otimizarEspelhos) {
            distanciaVisivelEspelho = distanciaVisivel * 0.5f;
        }

        try {
            camEspEsq.GetComponent<Camera>().farClipPlane = distanciaVisivelEspelho;
        } catch {
        }
        try {
            camEspDir.GetComponent<Camera>().farClipPlane = distanciaVisivelEspelho;
        } catch {
        }
    }

    public void TocaValidador() {
        // Skips while an earlier play is still sounding, so rapid calls give one sound. A null
        // source falls through to TocaSom, which returns.
        if (!ASsomValidador || !ASsomValidador.isPlaying) {
            TocaSom(ASsomValidador);
        }
    }

    public void TocaCatraca() {
        if (!ASsomCatraca || !ASsomCatraca.isPlaying) {
            TocaSom(ASsomCatraca);
        }
    }

    /// <summary>
    /// Rings once per request: the flag blocks later calls until something resets it. If
    /// TemPortaDeSaidaAberta reports true, the request is marked as rung without any sound.
    /// </summary>
    public void TocaCampainha() {
        if (jaTocouCampainha) {
            return;
        }

        if (scritptPortas.TemPortaDeSaidaAberta()) {
            jaTocouCampainha = true;
            return;
        }
        jaTocouCampainha = true;

        TocaSom(ASsomCampainha);
    }

    public void TocaFreioPisada() {
        TocaSom(ASsomFreioPisada);
    }

    /// <summary>
    /// Prepares what Start and Update rely on. That covers the two shaders, the back-end components
    /// for scriptCarroTipo, the door controller, base mass, joint, mirror and particle options,
    /// cached materials, the optional reflection probe, the main camera and the stored total
    /// distance.
    /// </summary>
    void Awake() {

        // Both shaders are looked up by name once. Shader.Find returns null for a shader that is
        // not included in the build.
        shaderLegacyNormal = Shader.Find("Diffuse");
        shaderLegacyAceso = Shader.Find("Self-Illumin/Diffuse");

        if (scriptCarroTipo == tipoControleCarro.EVP5) {
            try {
                scriptDirigivel = GetComponent<EVP.VehicleController>();
            } catch {
            }
            try {
                scriptAudio = GetComponent<EVP.VehicleAudioCyvevia>();
            } catch {
            }
            try {
                scriptInput = GetComponent<EVP.VehicleStandardInputCyvevia>();
            } catch {
            }
        }

        if (scriptCarroTipo == tipoControleCarro.VPPRO) {
            try {
                scriptDirigivelVP = GetComponent<VPVehicleController>();
            } catch {
            }
            try {
                scriptAudioVP = GetComponent<VPAudio>();
            } catch {
            }
            try {
                scriptInputVP = GetComponent<VPStandardInputCyvevia>();
            } catch {
            }
            try {
                vpBase = GetComponent<VehiclePhysics.VehicleBase>();
            } catch {
            }
            // Unless ehMod is set, the VehiclePhysics gearbox type follows ehCambioManual. The
            // local ehEmbreagemSeco is false, so the manual path also takes the torque-converter
            // clutch.
            if (!ehMod) {
                bool ehEmbreagemSeco = false;
                if (ehCambioManual) {
                    scriptDirigivelVP.gearbox.type = VehiclePhysics.Gearbox.Type.Manual;
                    if (ehEmbreagemSeco) {
                        scriptDirigivelVP.clutch.type = VehiclePhysics.Engine.ClutchType.DiskFriction;
                    } else {
                        scriptDirigivelVP.clutch.type = VehiclePhysics.Engine.ClutchType.TorqueConverter;
                    }
                } else {
                    scriptDirigivelVP.gearbox.type = VehiclePhysics.Gearbox.Type.Automatic;
                    scriptDirigivelVP.clutch.type = VehiclePhysics.Engine.ClutchType.TorqueConverter;
                }
            }
        }
        try {
            scritptPortas = GetComponent<CYVEVIACtrlPortasPeds>();
        } catch {
        }

        try {
            // Logs when corpoRigido is unassigned. The next line then throws, the throw is caught,
            // and massaPadraoDoBusao stays 0.
            if (corpoRigido == null) {
                Debug.LogError("FAVOR CONFIGURAR O CORPORIGIDO NO SCRIPT CyveviaControlesBus!");
            }
            massaPadraoDoBusao = corpoRigido.mass;
        } catch {
        }
        try {
            // Falls back to a ConfigurableJoint on the same object when none is assigned.
            if (jointArticulado1 == null) {
                jointArticulado1 = GetComponent<ConfigurableJoint>();
            }
        } catch {
        }

        // Exhaust smoke, where the bus has one, is destroyed unless particles are enabled.
        // ProcessaAnimacoesLentas checks both the setting and the object.
        usarParticulas = PlayerPrefs.GetInt("particulasJogador", 0) == 1;
        if (!usarParticulas && fumacaEscapamento) {
            Destroy(fumacaEscapamento.gameObject);
        }

        // Mirror choices default to off. AtualizaEspelhosMobile applies them now, and
        // ProcessaCameraInterna re-checks them every frame.
        usarEspelhoEsq = PlayerPrefs.GetInt("retrovisorEsq", 0) == 1;
        usarEspelhoDir = PlayerPrefs.GetInt("retrovisorDir", 0) == 1;
        usarEspelhoMeio = PlayerPrefs.GetInt("retrovisorMeio", 0) == 1;
        AtualizaEspelhosMobile();

        // Caches materials from whatever the object fields hold now. This class calls it nowhere
        // else, so objects found later do not get cached materials.
        AtualizaVariaveisDosObjetos();
        // Door-lock option, on by default; this class only stores it.
        temAnjoDaGuarda = PlayerPrefs.GetInt("travaDasPortas", 1) == 1;

        try {
            // With head movement off, the hinge joint and rigidbody on the driver camera's parent
            // are destroyed, so that object no longer swings. Destroy takes effect at the end of
            // the frame.
            if (PlayerPrefs.GetInt("cabecaMove", 1) == 0) {
                Destroy(posicaoCamF1.parent.gameObject.GetComponent<HingeJoint>());
                Destroy(posicaoCamF1.parent.gameObject.GetComponent<Rigidbody>());
            }
        } catch {
        }

        if (MEPCONTROL.usarReflexos) {
            // The probe prefab is loaded from Resources and parented at the bus origin with no
            // rotation, so it travels with the bus.
            refProbe = Instantiate(Resources.Load("refProbeReflexosBus") as GameObject);
            refProbe.transform.SetParent(transform);
            refProbe.transform.localPosition = new Vector3(0, 0, 0);
            refProbe.transform.localRotation = Quaternion.identity;
        }

        // Camera.main at Awake is kept for the mirror viewport test; a later change of main camera
        // is not picked up.
        cameraAtual = Camera.main;
        // The total distance is stored per selected bus, under a key built from the bus name saved
        // in PlayerPrefs.
        distPercorridaTotal = PlayerPrefs.GetFloat("DPT_" + PlayerPrefs.GetString("bus", "pbc"), 0);
    }

    /// <summary>
    /// Takes transforms for the steering wheel and needles, and each lamp object's
    /// Renderer.material. Reading Renderer.material gives that renderer its own material instance,
    /// so later shader swaps light only that object. A null object or missing Renderer throws, and
    /// the catch leaves the field as it was. A null material is then ignored by
    /// ProcessaMaterialIluminado.
    /// </summary>
    void AtualizaVariaveisDosObjetos() {
        //VOLANTE ANIMADO
        try {
            transformVolante = pecaVolante.transform;
        } catch {
        }
        //VELOCIMETRO ANIMADO
        try {
            transformPntVelocidade = pntVelocidade.transform;
        } catch {
        }
        //RPM ANIMADO
        try {
            transformPntRPM = pntRPM.transform;
        } catch {
        }


        ////VAGAO 1
        //EXTERNAS
        try {
            MAtexLanternasAcesas = texLanternasAcesas.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjetosAcesosBusaoLigado = texObjetosAcesosBusaoLigado.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjLuzFarolAlto = texObjLuzFarolAlto.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjLuzFarolBaixo = texObjLuzFarolBaixo.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjSetasE = texObjSetasE.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjSetasD = texObjSetasD.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjSetasRe = texObjSetasRe.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjSetasFreio = texObjSetasFreio.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjSetasFreio2 = texObjSetasFreio2.GetComponent<Renderer>().material;
        } catch {
        }
        //INTERNAS
        try {
            MAtexObjLuzInterna1 = texObjLuzInterna1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjLuzInterna2 = texObjLuzInterna2.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjLuzInterna3 = texObjLuzInterna3.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjParadaSolicitada = texObjParadaSolicitada.GetComponent<Renderer>().material;
        } catch {
        }
        ////VAGAO 2
        //EXTERNAS
        try {
            MAtexLanternasAcesasT1 = texLanternasAcesasT1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjetosAcesosBusaoLigadoT1 = texObjetosAcesosBusaoLigadoT1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjLuzFarolAltoT1 = texObjLuzFarolAltoT1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjLuzFarolBaixoT1 = texObjLuzFarolBaixoT1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjSetasET1 = texObjSetasET1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjSetasDT1 = texObjSetasDT1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjSetasReT1 = texObjSetasReT1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjSetasFreioT1 = texObjSetasFreioT1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjSetasFreio2T1 = texObjSetasFreio2T1.GetComponent<Renderer>().material;
        } catch {
        }
        //INTERNAS
        try {
            MAtexObjLuzInterna1T1 = texObjLuzInterna1T1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjLuzInterna2T1 = texObjLuzInterna2T1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjLuzInterna3T1 = texObjLuzInterna3T1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjParadaSolicitadaT1 = texObjParadaSolicitadaT1.GetComponent<Renderer>().material;
        } catch {
        }

        //PONTEIROS DO PAINEL
        try {
            MApntVelocidade = pntVelocidade.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MApntRPM = pntRPM.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MApntNaoAnimados = pntNaoAnimados.GetComponent<Renderer>().material;
        } catch {
        }

        //TEXTURAS DO PAINEL
        try {
            MAtexPainelAceso = texPainelAceso.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiSetas = texPaiSetas.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiSetasD = texPaiSetasD.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiSetasE = texPaiSetasE.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiBateria = texPaiBateria.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiFreioMaoLuz = texPaiFreioMaoLuz.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiFarolBaixo = texPaiFarolBaixo.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiFarolAlto = texPaiFarolAlto.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiParadaSolicitada = texPaiParadaSolicitada.GetComponent<Renderer>().material;
        } catch {
        }

        //VOLANTE F1
        try {
            transformVolanteF1 = pecaVolanteF1.transform;
        } catch {
        }

        //VELOCIMETRO ANIMADO F1
        try {
            transformPntVelocidadeF1 = pntVelocidadeF1.transform;
        } catch {
        }

        //RPM ANIMADO F1
        try {
            transformPntRPMF1 = pntRPMF1.transform;
        } catch {
        }

        ////VAGAO 1 F1
        //EXTERNAS
        try {
            MAtexLanternasAcesasF1 = texLanternasAcesasF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjetosAcesosBusaoLigadoF1 = texObjetosAcesosBusaoLigadoF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjLuzFarolAltoF1 = texObjLuzFarolAltoF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjLuzFarolBaixoF1 = texObjLuzFarolBaixoF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjSetasEF1 = texObjSetasEF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjSetasDF1 = texObjSetasDF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjSetasReF1 = texObjSetasReF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjSetasFreioF1 = texObjSetasFreioF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjSetasFreio2F1 = texObjSetasFreio2F1.GetComponent<Renderer>().material;
        } catch {
        }
        //INTERNAS
        try {
            MAtexObjLuzInterna1F1 = texObjLuzInterna1F1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjLuzInterna2F1 = texObjLuzInterna2F1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjLuzInterna3F1 = texObjLuzInterna3F1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexObjParadaSolicitadaF1 = texObjParadaSolicitadaF1.GetComponent<Renderer>().material;
        } catch {
        }

        //PONTEIROS DO PAINEL F1
        try {
            MApntVelocidadeF1 = pntVelocidadeF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MApntRPMF1 = pntRPMF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MApntNaoAnimadosF1 = pntNaoAnimadosF1.GetComponent<Renderer>().material;
        } catch {
        }

        //TEXTURAS DO PAINEL F1
        try {
            MAtexPainelAcesoF1 = texPainelAcesoF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiSetasF1 = texPaiSetasF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiSetasDF1 = texPaiSetasDF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiSetasEF1 = texPaiSetasEF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiBateriaF1 = texPaiBateriaF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiFreioMaoLuzF1 = texPaiFreioMaoLuzF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiFarolBaixoF1 = texPaiFarolBaixoF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiFarolAltoF1 = texPaiFarolAltoF1.GetComponent<Renderer>().material;
        } catch {
        }
        try {
            MAtexPaiParadaSolicitadaF1 = texPaiParadaSolicitadaF1.GetComponent<Renderer>().material;
        } catch {
        }
    }

    /// <summary>
    /// Called only from ProcessaCameraInterna, so the gauges and wheel move only in the interior
    /// view. The wheel angle is the steering input times 720 degrees: 0.5 gives 360. Each needle is
    /// slerped over two halves of the dial, rest to middle marker and middle to max. That puts half
    /// scale wherever the middle marker sits.
    /// </summary>
    private void AnimaPonteiros() {
        // With ehMod the whole local rotation is replaced, using the first set flag in the order
        // Y, Z, X. If none is set, the wheel does not move.
        if (ehMod) {
            if (rotateSteeringWheelOnY) {
                transformVolante.localRotation = Quaternion.Euler(0, busSteer * 720, 0);
            } else if (rotateSteeringWheelOnZ) {
                transformVolante.localRotation = Quaternion.Euler(0, 0, busSteer * 720);
            } else if (rotateSteeringWheelOnX) {
                transformVolante.localRotation = Quaternion.Euler(busSteer * 720, 0, 0);
            }
        } else {
            //VOLANTE ANIMADO
            if (scriptCarroTipo == tipoControleCarro.EVP5) {
                // Without ehMod only the z angle changes; x and y keep their Inspector values.
                volanteRotacionadoEulerAngles.z = scriptDirigivel.steerInput * 720;
            } else {
                volanteRotacionadoEulerAngles.z = busSteer * 720;
            }
            try {
                transformVolante.localEulerAngles = volanteRotacionadoEulerAngles;
            } catch {
            }
            try {
                transformVolanteF1.localEulerAngles = volanteRotacionadoEulerAngles;
            } catch {
            }
        }

        //VELOCIMETRO ANIMADO
        try {
            if (scriptCarroTipo == tipoControleCarro.EVP5) {
                // EVP speed is a fraction of its forward top speed, while VehiclePhysics uses km/h
                // over a fixed 120. At 90 km/h the factor is 0.75, in the upper half, so the
                // needle sits halfway from the middle marker to max. Quaternion.Slerp clamps its
                // factor, so 150 km/h stays at max.
                speedFactor = scriptDirigivel.speed / scriptDirigivel.maxSpeedForward;
            } else {
                speedFactor = speedkmh / 120;
            }
            if (speedFactor <= 0.5f) {
                relativeRotation = Quaternion.Slerp(rotLocalPntVelocidadeStart, rotLocalPntVelocidadeMid, (speedFactor * 2));
            } else {
                relativeRotation = Quaternion.Slerp(rotLocalPntVelocidadeMid, rotLocalPntVelocidadeMaximo, ((speedFactor - 0.5f) * 2));
            }
            transformPntVelocidade.localRotation = relativeRotation;
        } catch {
        }

        //RPM ANIMADO
        try {
            // Same two-half mapping for rpm. On VehiclePhysics, 2000 rpm against the fixed 4000
            // gives exactly 0.5, which is the middle marker.
            rpmFactor = busRPM / busMaxRPM;
            if (speedkmh >= 0) {
                //aqui é igual o velocimetro
                if (rpmFactor <= 0.5f) {
                    relativeRotation = Quaternion.Slerp(rotLocalPntRPMStart, rotLocalPntRPMMid, (rpmFactor * 2));
                } else {
                    relativeRotation = Quaternion.Slerp(rotLocalPntRPMMid, rotLocalPntRPMMaximo, ((rpmFactor - 0.5f) * 2));
                }
                transformPntRPM.localRotation = relativeRotation;
            }
        } catch {
        }

        //VELOCIMETRO ANIMADO F1
        try {
            // The F1 needles reuse the plain set's rest, middle and max rotations, so the two
            // models need matching needle pivots for the dials to agree.
            if (scriptCarroTipo == tipoControleCarro.EVP5) {
                speedFactor = scriptDirigivel.speed / scriptDirigivel.maxSpeedForward;
            } else {
                speedFactor = speedkmh / 120;
            }
            if (speedFactor <= 0.5f) {
                relativeRotation = Quaternion.Slerp(rotLocalPntVelocidadeStart, rotLocalPntVelocidadeMid, (speedFactor * 2));
            } else {
                relativeRotation = Quaternion.Slerp(rotLocalPntVelocidadeMid, rotLocalPntVelocidadeMaximo, ((speedFactor - 0.5f) * 2));
            }
            transformPntVelocidadeF1.localRotation = relativeRotation;
        } catch {
        }

        //RPM ANIMADO F1
        try {
            rpmFactor = busRPM / busMaxRPM;
            if (speedkmh >= 0) {
                //aqui é igual o velocimetro
                if (rpmFactor <= 0.5f) {
                    relativeRotation = Quaternion.Slerp(rotLocalPntRPMStart, rotLocalPntRPMMid, (rpmFactor * 2));
                } else {
                    relativeRotation = Quaternion.Slerp(rotLocalPntRPMMid, rotLocalPntRPMMaximo, ((rpmFactor - 0.5f) * 2));
                }
                transformPntRPMF1.localRotation = relativeRotation;
            }
        } catch {
        }
    }

    /// <summary>
    /// Button actions fire on release. The first chain is else-if, so at most one of these actions
    /// runs per frame even if several buttons come up together. The gear buttons are checked
    /// separately, and only on EVP.
    /// </summary>
    private void ProcessaInput() {
        if (Input.GetButtonUp(CyveviaInputConstants.strTurnOnElectric)) {
            ClicouLigaDesligaOnibus();
        } else if (Input.GetButtonUp(CyveviaInputConstants.strHighBeam)) {
            ClicouFarolAlto();
        } else if (Input.GetButtonUp(CyveviaInputConstants.strLowBeam)) {
            ClicouFarolBaixo();
        } else if (Input.GetButtonUp(CyveviaInputConstants.strLeftBlinker)) {
            ClicouSetaEsquerda();
        } else if (Input.GetButtonUp(CyveviaInputConstants.strRightBlinker)) {
            ClicouSetaDireita();
        } else if (Input.GetButtonUp(CyveviaInputConstants.strTurnOffBlinkers)) {
            DesligaTodasAsSetas();
        } else if (Input.GetButtonUp(CyveviaInputConstants.strEmergencyLights)) {
            ClicouPiscaAlerta();
        } else if (Input.GetButtonUp(CyveviaInputConstants.strInternalLights1)) {
            ClicouLuzInterna1();
        } else if (Input.GetButtonUp(CyveviaInputConstants.strInternalLights2)) {
            ClicouLuzInterna2();
        } else if (Input.GetButtonUp(CyveviaInputConstants.strInternalLights3)) {
            ClicouLuzInterna3();
        } else if (Input.GetButtonUp(CyveviaInputConstants.strHandbrake)) {
            ClicouFreioDeMao();
        } else if (Input.GetButtonUp(CyveviaInputConstants.strAirConditioning)) {
            ClicouArCondicionado();
        }
        if (scriptCarroTipo == tipoControleCarro.EVP5) {
            if (Input.GetButtonUp(CyveviaInputConstants.strAutomaticNeutral)) {
                ClicouMarchaN();
            } else if (Input.GetButtonUp(CyveviaInputConstants.strAutomaticDrive)) {
                ClicouMarchaD();
            } else if (Input.GetButtonUp(CyveviaInputConstants.strAutomaticReverse)) {
                ClicouMarchaR();
            }
        }
    }

    /// <summary>
    /// In the interior view, animates the gauges and shows each enabled mirror only while its
    /// camera projects inside the main camera's viewport. Both x and y must lie in 0 to 1, which
    /// Clamp01 leaves unchanged. Outside the interior view, every mirror camera is switched off.
    /// </summary>
    private void ProcessaCameraInterna() {
        if (MEPCONTROL.ehCameraInterna) {
            AnimaPonteiros();

            // The middle mirror is first set from its option, then narrowed by the viewport test
            // below.
            camEspMeio.SetActive(usarEspelhoMeio);
            if (usarEspelhoEsq) {
                posicaoEspelhoEsqViewport = cameraAtual.WorldToViewportPoint(camEspEsq.transform.position);
                if (Mathf.Clamp01(posicaoEspelhoEsqViewport.x) == posicaoEspelhoEsqViewport.x &&
                    Mathf.Clamp01(posicaoEspelhoEsqViewport.y) == posicaoEspelhoEsqViewport.y) {
                    camEspEsq.SetActive(usarEspelhoEsq);
                } else {
                    camEspEsq.SetActive(false);
                }
            }
            if (usarEspelhoDir) {
                posicaoEspelhoDirViewport = cameraAtual.WorldToViewportPoint(camEspDir.transform.position);
                if (Mathf.Clamp01(posicaoEspelhoDirViewport.x) == posicaoEspelhoDirViewport.x &&
                    Mathf.Clamp01(posicaoEspelhoDirViewport.y) == posicaoEspelhoDirViewport.y) {
                    camEspDir.SetActive(usarEspelhoDir);
                } else {
                    camEspDir.SetActive(false);
                }
            }
            if (usarEspelhoMeio) {
                posicaoEspelhoMeioViewport = cameraAtual.WorldToViewportPoint(camEspMeio.transform.position);
                if (Mathf.Clamp01(posicaoEspelhoMeioViewport.x) == posicaoEspelhoMeioViewport.x &&
                    Mathf.Clamp01(posicaoEspelhoMeioViewport.y) == posicaoEspelhoMeioViewport.y) {
                    camEspMeio.SetActive(usarEspelhoMeio);
                } else {
                    camEspMeio.SetActive(false);
                }
            }
        } else {
            camEspEsq.SetActive(false);
            camEspDir.SetActive(false);
            camEspMeio.SetActive(false);
        }
    }

    /// <summary>
    /// Uses speedAbsoluta from the last Update. EVP counts up to 0.01 m/s as stopped;
    /// VehiclePhysics needs exactly 0.
    /// </summary>
    void FixedUpdate() {
        if (scriptCarroTipo == tipoControleCarro.EVP5) {
            tahParado = speedAbsoluta <= 0.01f;
        } else {
            tahParado = speedAbsoluta == 0;
        }
        podeMoverOrigin = tahParado;
    }

    /// <summary>
    /// Each frame runs in this order: read back-end values, braking state, passenger-voice flags,
    /// keys, timed lamps, interior view, sound, distance. The reads must come first, because every
    /// later step uses the bus* fields.
    /// </summary>
    void Update() {
        if (scriptCarroTipo == tipoControleCarro.EVP5) {
            // Speed in m/s from the rigidbody; km/h is that times 3.6, so 10 m/s gives 36 km/h.
            speedAbsoluta = Mathf.Abs(corpoRigido.velocity.magnitude);
            speedkmh = Mathf.Abs(speedAbsoluta * 3.6f);
            busRPM = scriptAudio.simulatedEngineRpm;
            busMaxRPM = scriptAudio.engine.maxRpm;
            busSteer = scriptDirigivel.steerInput;
            busAcelerador = scriptDirigivel.throttleInput;
            busFreio = scriptDirigivel.brakeInput;
            busFreioDeMao = scriptDirigivel.handbrakeInput;
            busMarchaAutomatica = scriptAudio.m_gear;
            busMarchaManual = scriptAudio.m_gear;
        } else {
            // VehiclePhysics values come back scaled. Speed and rpm are divided by 1000 and steer
            // and pedal inputs by 10000 to restore units and fractions. Max rpm is fixed at 4000
            // for the gauge.
            speedAbsoluta = Mathf.Abs(vpBase.data.Get(Channel.Vehicle, VehicleData.Speed) / 1000f);
            speedkmh = Mathf.Abs(speedAbsoluta * 3.6f);
            busRPM = vpBase.data.Get(Channel.Vehicle, VehicleData.EngineRpm) / 1000f;
            busMaxRPM = 4000f;
            busSteer = vpBase.data.Get(Channel.Input, InputData.Steer) / 10000f;
            busAcelerador = vpBase.data.Get(Channel.Input, InputData.Throttle) / 10000f;
            busFreio = vpBase.data.Get(Channel.Input, InputData.Brake) / 10000f;
            busFreioDeMao = vpBase.data.Get(Channel.Input, InputData.Handbrake) / 10000f;
            busMarchaAutomatica = vpBase.data.Get(Channel.Input, InputData.AutomaticGear);
            busMarchaManual = vpBase.data.Get(Channel.Input, InputData.ManualGear);

            // VehiclePhysics engine sounds play on EngineWorking edges: on to off plays shutdown,
            // off to on plays start, once per change.
            motorTavaLigado = motorLigado;
            motorLigado = vpBase.data.Get(Channel.Vehicle, VehicleData.EngineWorking) == 1;
            if (motorTavaLigado & !motorLigado) {
                TocaSom(ASsomDesligandoMotor);
            } else if (!motorTavaLigado & motorLigado) {
                TocaSom(ASsomLigandoMotor);
            }

        }
        // Braking without throttle sets tavaFreiando, and above half pedal also tavaFreiandoFundo.
        // When the pedal returns to exactly 0, the air hiss plays only if the press was deep: 0.8
        // then release plays it, 0.3 then release does not. Throttle while braking clears both
        // flags with no sound.
        if (busFreio > 0 && busAcelerador <= 0) {
            tavaFreiando = true;
            if (busFreio > 0.5f) {
                tavaFreiandoFundo = true;
            }
        } else if (busFreio == 0 && tavaFreiando) {
            if (tavaFreiandoFundo) {
                TocaFreioPisada();
                tavaFreiandoFundo = false;
            }
            tavaFreiando = false;
        } else {
            tavaFreiandoFundo = false;
            tavaFreiando = false;
        }

        if (temScriptVoz) {
            try {
                // Time spent between 7 and 30 km/h accumulates and resets outside that band. After
                // 15 s, a ray from the bus origin looks 30 m ahead. Hitting an AIBus or
                // CYVEVIAForceAIStop tag cancels tahDevagar.
                veSeTahDevagar = speedkmh >= 7 && speedkmh <= 30;
                if (veSeTahDevagar) {
                    contadorTahDevagar += Time.deltaTime;
                } else {
                    contadorTahDevagar = 0;
                }
                float segundosParaFalarDevagar = 15f;
                if (contadorTahDevagar > segundosParaFalarDevagar) {
                    posicaoCentroRaioBus = transform.TransformPoint(0, 0, 0);
                    forwardRay = transform.TransformDirection(Vector3.forward) * 30;
                    if (Physics.Raycast(posicaoCentroRaioBus, forwardRay, out hitFrente, 30)) {
                        if (hitFrente.collider.gameObject.CompareTag("AIBus") || hitFrente.collider.gameObject.CompareTag("CYVEVIAForceAIStop")) {
                            temCarroOuSemaforoAFrente = true;
                        } else {
                            temCarroOuSemaforoAFrente = false;
                        }
                    } else {
                        temCarroOuSemaforoAFrente = false;
                    }
                } else {
                    temCarroOuSemaforoAFrente = false;
                }

                if (temCarroOuSemaforoAFrente) {
                    tahDevagar = false;
                } else {
                    tahDevagar = contadorTahDevagar >= segundosParaFalarDevagar;
                }

                // A flat threshold: 70 km/h or more counts as too fast.
                tahMuitoRapido = speedkmh >= 70;

                // Brake at 0.95 or more above 20 km/h adds frame time. With the handbrake on, each
                // frame adds a further 1, so the 1.5 threshold is passed within two frames.
                // Dropping below either bound resets the count.
                if (busFreio >= 0.95f && speedkmh >= 20) {
                    contadorFreioBrusco += Time.deltaTime;
                    if (freioDeMaoAtivado) {
                        contadorFreioBrusco++;
                    }
                } else {
                    contadorFreioBrusco = 0;
                }
                tahFreiandoBruscamente = contadorFreioBrusco >= 1.5f;
            } catch {
            }
        }
        ProcessaInput();

        // The frame that reaches 0.5 s runs the slow lamps and smoke, then resets the count.
        // Frames from 0.1 s up to that point run the fast lamps. So the first tenth of a second of
        // each cycle and the reset frame do no blinking.
        contadorSegundosTicTac += Time.deltaTime;
        if (contadorSegundosTicTac >= 0.5f) {
            contadorSegundosTicTac = 0f;
            ProcessaLuzesLentas();
            ProcessaAnimacoesLentas();
        } else if (contadorSegundosTicTac >= 0.1f) {
            ProcessaLuzesRapidas();
        }
        ProcessaCameraInterna();
        ProcessaSom();

        // Adds the straight-line movement since last frame, in world units. AcertaUltimaPosicao
        // has to be called after any teleport, or the jump is counted as distance.
        float distPercorridaApartirUltimoCalculo = Vector3.Distance(transform.position, ultimaPosicao);
        distPercorrida += distPercorridaApartirUltimoCalculo;
        distPercorridaTotal += distPercorridaApartirUltimoCalculo;
        AcertaUltimaPosicao();
    }

    /// <summary>
    /// Velocities saved by SetRigidBodiesAsKinematic, one pair for each of the three bodies.
    /// </summary>
    Vector3 m_velocity = Vector3.zero;
    Vector3 m_angularVelocity = Vector3.zero;
    Vector3 m_velocityT1, m_angularVelocityT1, m_velocityT2, m_angularVelocityT2;
    public void AcertaUltimaPosicao() {
        ultimaPosicao = transform.position;
    }

    /// <summary>
    /// Freezes or releases up to three bodies, skipping any that are null. Freezing records linear
    /// and angular velocity; releasing re-applies them as instant velocity changes, which ignore
    /// mass. Calls should alternate true then false. Releasing without an earlier freeze applies
    /// zero or stale values.
    /// </summary>
    public void SetRigidBodiesAsKinematic(bool isKinematic) {
        if (corpoRigido != null) {
            corpoRigido.isKinematic = isKinematic;
            if (isKinematic) {// Save velocity
                m_velocity = corpoRigido.velocity;
                m_angularVelocity = corpoRigido.angularVelocity;
            } else {// Restore velocity
                corpoRigido.AddForce(m_velocity, ForceMode.VelocityChange);
                corpoRigido.AddTorque(m_angularVelocity, ForceMode.VelocityChange);
            }
        }
        if (corpoRigidoT1 != null) {
            corpoRigidoT1.isKinematic = isKinematic;
            if (isKinematic) {// Save velocity
                m_velocityT1 = corpoRigidoT1.velocity;
                m_angularVelocityT1 = corpoRigidoT1.angularVelocity;
            } else {// Restore velocity
                corpoRigidoT1.AddForce(m_velocityT1, ForceMode.VelocityChange);
                corpoRigidoT1.AddTorque(m_angularVelocityT1, ForceMode.VelocityChange);
            }
        }
        if (corpoRigidoT2 != null) {
            corpoRigidoT2.isKinematic = isKinematic;
            if (isKinematic) {// Save velocity
                m_velocityT2 = corpoRigidoT2.velocity;
                m_angularVelocityT2 = corpoRigidoT2.angularVelocity;
            } else {// Restore velocity
                corpoRigidoT2.AddForce(m_velocityT2, ForceMode.VelocityChange);
                corpoRigidoT2.AddTorque(m_angularVelocityT2, ForceMode.VelocityChange);
            }
        }
    }

    /// <summary>
    /// Swings the left outer wiper arm. While tiktakLimpador is true, a counter rises for
    /// tempoLimpador (0.8 s) as the arm eases toward the -80 degree Y target. The counter then
    /// falls back to 0 as the arm eases back to rest. The Slerp factor of 0.8 times frame time
    /// covers a share of the remaining angle each frame, so the arm slows near the target.
    /// </summary>
    void ProcessaLimpadores() {
        bool animarLimpadoresNoLaco = true;
        if (tiktakLimpador) {
            contadorTmepoLimpador += Time.deltaTime;
            if (contadorTmepoLimpador >= tempoLimpador) {
                tiktakLimpador = false;
            }

            if (animarLimpadoresNoLaco) {
                targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(rotacaoXpadrao, grausGirarBracoExtEsq, rotacaoZpadrao);
            } else {
                targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(0, 0, 0);
            }
            bracoLimpadorExternoEsq.transform.localRotation =
            Quaternion.Slerp(bracoLimpadorExternoEsq.transform.localRotation, targetRotBracoLimpadorEsquerdoExt,
                tempoLimpador * Time.deltaTime);
        } else {
            contadorTmepoLimpador -= Time.deltaTime;
            if (contadorTmepoLimpador <= 0) {
                tiktakLimpador = true;
            }
            if (animarLimpadoresNoLaco) {
                targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(rotacaoXpadrao, rotacaoYpadrao, rotacaoZpadrao);
            } else {
                targetRotBracoLimpadorEsquerdoExt = Quaternion.Euler(0, 0, 0);
            }
            bracoLimpadorExternoEsq.transform.localRotation =
            Quaternion.Slerp(bracoLimpadorExternoEsq.transform.localRotation, targetRotBracoLimpadorEsquerdoExt,
                tempoLimpador * Time.deltaTime);
        }
    }

    /// <summary>
    /// Runs every 0.5 s from Update. Brake lamps light for the brake pedal, handbrake input or a
    /// set handbrake. Otherwise the first brake material follows the low beams and the second goes
    /// dark. The whole body shares one try, so an exception skips every later step, including the
    /// door check.
    /// </summary>
    private void ProcessaLuzesLentas() { //Luzes que ligam e desligam, mas que não piscam
        try {
            //LANTERNAS DE FREIO
            if (scriptCarroTipo == tipoControleCarro.EVP5) {
                luzDeFreioMaisForteAtivada = scriptDirigivel.brakeInput > 0 || freioDeMaoAtivado || scriptDirigivel.handbrakeInput > 0;
            } else {
                luzDeFreioMaisForteAtivada = busFreio > 0 || freioDeMaoAtivado || busFreioDeMao > 0;
            }
            if (luzDeFreioMaisForteAtivada) {
                try {
                    objluzFreio.SetActive(true);
                } catch {
                }
                ProcessaMaterialIluminado(MAtexObjSetasFreio, true, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreio2, true, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreioT1, true, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreio2T1, true, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreioF1, true, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreio2F1, true, tiposTexturasAcesas.lanternas);
            }
            else {
                try {
                    objluzFreio.SetActive(false);
                } catch {
                }
                ProcessaMaterialIluminado(MAtexObjSetasFreio, farolBaixoAceso, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreio2, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreioT1, farolBaixoAceso, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreio2T1, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreioF1, farolBaixoAceso, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasFreio2F1, false, tiposTexturasAcesas.lanternas);
            }

            //LANTERNAS DE RE
            if (scriptCarroTipo == tipoControleCarro.EVP5) {
                // Reverse is NDR 2 on EVP, manual gear -1 with ehCambioManual, and automatic gear
                // value 2 otherwise.
                luzDeReAtivada = NDR == 2;
            } else if (ehCambioManual) {
                luzDeReAtivada = busMarchaManual == -1;
            } else {
                luzDeReAtivada = busMarchaAutomatica == 2;
            }
           
            // The reverse beeper loops while reverse is selected and is only restarted if it has
            // stopped.
            if (luzDeReAtivada) {
                ProcessContinuousAudio(ASsomDeRe);
            }
            else {
                StopAudio(ASsomDeRe);
            }

            try {
                objluzRe.SetActive(luzDeReAtivada);
            }
            catch { }
            try {
                objluzReF1.SetActive(luzDeReAtivada);
            }
            catch { }

            ProcessaMaterialIluminado(MAtexObjSetasRe, luzDeReAtivada, tiposTexturasAcesas.lanternas);
            ProcessaMaterialIluminado(MAtexObjSetasReT1, luzDeReAtivada, tiposTexturasAcesas.lanternas);
            ProcessaMaterialIluminado(MAtexObjSetasReF1, luzDeReAtivada, tiposTexturasAcesas.lanternas);

            // Cached for the air-conditioning volume in ProcessaSom, so that volume can lag by up
            // to half a second.
            temPortaAberta = scritptPortas.TemAlgumaPortaAberta();
        }
        catch { }
    }

    /// <summary>
    /// contadorTimer counts down only on frames that reach this method and wraps to 1.0 below zero;
    /// above 0.4 means lit. Starting from 1.0, a lamp is lit for the first 0.6 s of counted time
    /// and dark for the last 0.4. Hazards override direction blinkers. A direction blinker also
    /// enables the trigger object for its side.
    /// </summary>
    private void ProcessaLuzesRapidas() { //Que são rápidas e piscam
                                          //Setas
        contadorTimer -= Time.deltaTime;
        if (contadorTimer < 0f) {
            contadorTimer = 1.0f;
        }
        if (contadorTimer > 0.4f) {
            luzPiscando = true;
        } else {
            luzPiscando = false;
        }
        if (piscaAlertaAtivado) {
            try {
                objluzSetaDireita.SetActive(luzPiscando);
                objluzSetaEsquerda.SetActive(luzPiscando);
            } catch {
            }
            try {
                objluzSetaDireitaF1.SetActive(luzPiscando);
                objluzSetaEsquerdaF1.SetActive(luzPiscando);
            } catch {
            }

            ProcessaMaterialIluminado(MAtexObjSetasD, luzPiscando, tiposTexturasAcesas.lanternas);
            ProcessaMaterialIluminado(MAtexObjSetasE, luzPiscando, tiposTexturasAcesas.lanternas);

            ProcessaMaterialIluminado(MAtexObjSetasDT1, luzPiscando, tiposTexturasAcesas.lanternas);
            ProcessaMaterialIluminado(MAtexObjSetasET1, luzPiscando, tiposTexturasAcesas.lanternas);

            ProcessaMaterialIluminado(MAtexObjSetasDF1, luzPiscando, tiposTexturasAcesas.lanternas);
            ProcessaMaterialIluminado(MAtexObjSetasEF1, luzPiscando, tiposTexturasAcesas.lanternas);

            ProcessaMaterialIluminado(MAtexPaiSetas, luzPiscando, tiposTexturasAcesas.painel);
            ProcessaMaterialIluminado(MAtexPaiSetasD, luzPiscando, tiposTexturasAcesas.painel);
            ProcessaMaterialIluminado(MAtexPaiSetasE, luzPiscando, tiposTexturasAcesas.painel);

            ProcessaMaterialIluminado(MAtexPaiSetasF1, luzPiscando, tiposTexturasAcesas.painel);
            ProcessaMaterialIluminado(MAtexPaiSetasDF1, luzPiscando, tiposTexturasAcesas.painel);
            ProcessaMaterialIluminado(MAtexPaiSetasEF1, luzPiscando, tiposTexturasAcesas.painel);
        } else {
            // One-shot clear after hazards end; the flag is lowered at the end of the block.
            if (acabouDeDesativarPiscaAlerta) {
                try {
                    objluzSetaDireita.SetActive(false);
                    objluzSetaEsquerda.SetActive(false);
                } catch {
                }
                try {
                    objluzSetaDireitaF1.SetActive(false);
                    objluzSetaEsquerdaF1.SetActive(false);
                } catch {
                }

                ProcessaMaterialIluminado(MAtexObjSetasD, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasE, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasDT1, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasET1, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasDF1, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasEF1, false, tiposTexturasAcesas.lanternas);

                ProcessaMaterialIluminado(MAtexPaiSetas, false, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetasD, false, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetasE, false, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetasF1, false, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetasDF1, false, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetasEF1, false, tiposTexturasAcesas.painel);
                acabouDeDesativarPiscaAlerta = false;
            }
            // Left wins if both flags are ever set, though each LigaDesliga method clears the
            // other side.
            if (setaEsquerdaAtivada) {
                trgSetaEsquerda.SetActive(true);
                trgSetaDireita.SetActive(false);

                ProcessaMaterialIluminado(MAtexObjSetasE, luzPiscando, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasET1, luzPiscando, tiposTexturasAcesas.lanternas);

                ProcessaMaterialIluminado(MAtexPaiSetasE, luzPiscando, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetas, luzPiscando, tiposTexturasAcesas.painel);

                ProcessaMaterialIluminado(MAtexObjSetasEF1, luzPiscando, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexPaiSetasEF1, luzPiscando, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetasF1, luzPiscando, tiposTexturasAcesas.painel);
                try {
                    objluzSetaEsquerda.SetActive(luzPiscando);
                } catch {
                }
                try {
                    objluzSetaEsquerdaF1.SetActive(luzPiscando);
                } catch {
                }
            } else if (setaDireitaAtivada) {
                trgSetaEsquerda.SetActive(false);
                trgSetaDireita.SetActive(true);

                ProcessaMaterialIluminado(MAtexObjSetasD, luzPiscando, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasDT1, luzPiscando, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexPaiSetasD, luzPiscando, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetas, luzPiscando, tiposTexturasAcesas.painel);

                ProcessaMaterialIluminado(MAtexObjSetasDF1, luzPiscando, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexPaiSetasDF1, luzPiscando, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetasF1, luzPiscando, tiposTexturasAcesas.painel);
                try {
                    objluzSetaDireita.SetActive(luzPiscando);
                } catch {
                }
                try {
                    objluzSetaDireitaF1.SetActive(luzPiscando);
                } catch {
                }
            } else if (acabouDeDesativarAsSetas) {

                // One-shot clear after a direction blinker is switched off; the flag is lowered at
                // the end so this runs once.
                ProcessaMaterialIluminado(MAtexObjSetasE, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasET1, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexPaiSetasE, false, tiposTexturasAcesas.painel);

                ProcessaMaterialIluminado(MAtexObjSetasD, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexObjSetasDT1, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexPaiSetasD, false, tiposTexturasAcesas.painel);

                ProcessaMaterialIluminado(MAtexPaiSetas, false, tiposTexturasAcesas.painel);

                ProcessaMaterialIluminado(MAtexObjSetasEF1, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexPaiSetasEF1, false, tiposTexturasAcesas.painel);

                ProcessaMaterialIluminado(MAtexObjSetasDF1, false, tiposTexturasAcesas.lanternas);
                ProcessaMaterialIluminado(MAtexPaiSetasDF1, false, tiposTexturasAcesas.painel);
                ProcessaMaterialIluminado(MAtexPaiSetasF1, false, tiposTexturasAcesas.painel);
                try {
                    objluzSetaDireita.SetActive(false);
                    objluzSetaEsquerda.SetActive(false);
                } catch {
                }
                try {
                    objluzSetaDireitaF1.SetActive(false);
                    objluzSetaEsquerdaF1.SetActive(false);
                } catch {
                }
                acabouDeDesativarAsSetas = false;
            } else {
                trgSetaEsquerda.SetActive(false);
                trgSetaDireita.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs every 0.5 s. Smoke runs only if particles are enabled and the system still exists,
    /// since Awake destroys it otherwise. The rate is throttle times 3, at least 0.3, times 30.
    /// That gives 9 particles per second at idle and 90 at full throttle.
    /// </summary>
    private void ProcessaAnimacoesLentas() { //Que devem ser ajustadas a determinados times
        try {
            if (usarParticulas && fumacaEscapamento) {
                if (motorLigado) {
                    fumacaEscapamento.gameObject.SetActive(true);
                    float fumacaRate = busAcelerador * 3;
                    if (fumacaRate < 0.3f) {
                        fumacaRate = 0.3f;
                    }
                    fumacaRate = fumacaRate * 30;
                    fumacaEscapamento.emissionRate = fumacaRate;
                } else {
                    fumacaEscapamento.gameObject.SetActive(false);
                    fumacaEscapamento.emissionRate = 0;
                }
            }
        }
        catch { }
            
        
    }

    /// <summary>
    /// Per-frame sound mixing. Each group is skipped when its clip field is null, which covers both
    /// an unassigned clip and a PlayerPrefs toggle that is off.
    /// </summary>
    private void ProcessaSom() {
        //SOM FREIO
        if (somFreioRaspando) {
            // Throttle resets the counter. Braking past a quarter pedal raises it by frame time
            // until it exceeds 5 s; otherwise it decays to 0.
            if (busAcelerador > 0) {
                contadorSomFreio = 0;
            }
            else if (tavaFreiando && busFreio > 0.25f) {
                if (contadorSomFreio <= 5f) {
                    contadorSomFreio += Time.deltaTime;
                }
            }
            else {
                if (contadorSomFreio > 0) {
                    contadorSomFreio -= Time.deltaTime;
                    if (contadorSomFreio < 0) {
                        contadorSomFreio = 0;
                    }
                } else {
                    contadorSomFreio = 0;
                }
            }
            // The scrape becomes audible after 0.5 s of braking, and only between 0.25 and 50
            // km/h. Volume is the counter over 8: 2 s gives 0.25, and near the 5 s cap it is about
            // 0.63.
            vaiTocarFreioRaspando = contadorSomFreio > 0.5f && speedkmh < 50 && speedkmh >= 0.25f;
            if (vaiTocarFreioRaspando) {
                volumeFreioRaspando = Mathf.Clamp01(contadorSomFreio / 8);
                ProcessContinuousAudio(ASsomFreioRaspando, 1f, 1f, 1f, 0f, volumeFreioRaspando);
            } else {
                StopAudio(ASsomFreioRaspando);
            }
        }

        if (somBarulhosCarroceria1) {
            // The base level is speed over speedkmhMax, halved: 60 of 120 km/h gives 0.25.
            somBarulhosCarroceria1Volume = Mathf.Clamp01(speedkmh / speedkmhMax) * 0.5f;
            // During a bump window the second source plays at speed/30 times the seconds left,
            // clamped and halved. At 30 km/h with 2 s left that gives 0.5; at 10 km/h with 1 s
            // left, about 0.17. At 0.01 or below, the volume is left as it was.
            if (contadorBarulheiraBump > 0) {
                contadorBarulheiraBump -= Time.deltaTime;
                if (contadorBarulheiraBump < 0) {
                    contadorBarulheiraBump = 0;
                }
                else {
                    somBarulhosCarroceria2Volume = Mathf.Clamp01((speedkmh / 30) * contadorBarulheiraBump) * 0.5f;
                    if (somBarulhosCarroceria2Volume > 0.01f) {
                        ProcessContinuousAudio(ASsomBarulhosCarroceria2, 1f, 1f, 1f, 0f, somBarulhosCarroceria2Volume);
                    }
                }

            }
            else {
                // With no bump, a quiet continuous rumble at speed/800: 40 km/h gives 0.05. At 8
                // km/h or less the value is 0.01 or less and the source stops.
                somBarulhosCarroceria2Continuo = Mathf.Clamp01(speedkmh / 800) ;
                if (somBarulhosCarroceria2Continuo > 0.01f) {
                    ProcessContinuousAudio(ASsomBarulhosCarroceria2, 1f, 1f, 1f, 0f, somBarulhosCarroceria2Continuo);
                }
                else {
                    StopAudio(ASsomBarulhosCarroceria2);
                }
            }

        }

        if (somPassageirosConversando) {
            // Chatter starts at seven passengers, at passengers/150 capped at 0.2: 15 passengers
            // give 0.1, and 30 or more give 0.2.
            if (qtdePassageirosNoBusao >= 7) {
                somPassageirosConversandoVolume = Mathf.Clamp(qtdePassageirosNoBusao / 150f, 0f, 0.2f);
                ProcessContinuousAudio(ASsomPassageirosConversando, 1f, 1f, 1f, 0f, somPassageirosConversandoVolume);
            } else {
                StopAudio(ASsomPassageirosConversando);
            }
        }


        // Level 1 plays at 0.3, or 0.5 with a door open; level 2 plays at 0.6, or 0.8. With
        // neither flag set nothing starts here; ClicouArCondicionado and the power-off path stop
        // the sources.
        float volumeArCond = 1f;
        //VOLUMES AR
        if (ehPraTocarArCondicionado1) {
            if (temPortaAberta) {
                volumeArCond = 0.5f;
            } else {
                volumeArCond = 0.3f;
            }
            
            ProcessContinuousAudio(ASsomArCondicionado1, 1f, 1f, 1f, 0f, volumeArCond);
           
        }else if (ehPraTocarArCondicionado2) {
            if (temPortaAberta) {
                volumeArCond = 0.8f;
            } else {
                volumeArCond = 0.6f;
            }
            ProcessContinuousAudio(ASsomArCondicionado2, 1f, 1f, 1f, 0f, volumeArCond);
            
        }
    }

    /// <summary>
    /// Adds kg to the body mass; pass a negative value to remove. If qtdePassageirosNoBusao is zero
    /// or less at the call, the mass snaps back to the Awake value instead.
    /// </summary>
    public void AlteraMassaBusao(float kg) {
        try {
            corpoRigido.mass += kg;
            if (qtdePassageirosNoBusao <= 0) {
                corpoRigido.mass = massaPadraoDoBusao;
            }
        } catch {
        }
    }

    /// <summary>
    /// Brake-scrape state: seconds of sustained braking, plus this frame's play decision and
    /// volume.
    /// </summary>
    float contadorSomFreio;
    bool vaiTocarFreioRaspando;
    float volumeFreioRaspando;

    /// <summary>
    /// Opens a bump window of 1.3 to 3.5 s, which ProcessaSom counts down.
    /// </summary>
    public void TocaBarulheiraBump() {
        contadorBarulheiraBump = Random.Range(1.3f, 3.5f);
    }

    /// <summary>
    /// Toggles power; on EVP the engine follows. LigaDesligaOnibus then plays the sounds and, when
    /// switching off, clears the lamps and air conditioning.
    /// </summary>
    public void ClicouLigaDesligaOnibus() {
        onibusLigado = !onibusLigado;
        if (scriptCarroTipo == tipoControleCarro.EVP5) {
            motorLigado = onibusLigado;
        }
        LigaDesligaOnibus();
    }

    /// <summary>
    /// On EVP, gears change only while powered and just set NDR, with a click. On VehiclePhysics
    /// the request goes to scriptInputVP, and a null script is caught.
    /// </summary>
    public void ClicouMarchaN() {
        if (scriptCarroTipo == tipoControleCarro.EVP5) {
            if (onibusLigado) {
                NDR = 0;
                TocaSom(ASsomLigaBotaoDeMarcha);
            }
        } else {
            try {
                scriptInputVP.TocaMarchaN();
            } catch { }
        }
    }

    public void TocaSomGenericoPortas() { }
    /// <summary>
    /// Each door stops its own opening and closing sounds first, so the new sound never overlaps
    /// the previous one for that door.
    /// </summary>
    public void TocaSomPorta1Abrindo() {
        ASsomPorta1Abre.Stop();
        ASsomPorta1Fecha.Stop();
        TocaSom(ASsomPorta1Abre);
    }
    public void TocaSomPorta2Abrindo() {
        ASsomPorta2Abre.Stop();
        ASsomPorta2Fecha.Stop();
        TocaSom(ASsomPorta2Abre);
    }
    public void TocaSomPorta3Abrindo() {
        ASsomPorta3Abre.Stop();
        ASsomPorta3Fecha.Stop();
        TocaSom(ASsomPorta3Abre);
    }

    public void TocaSomPorta1Fechando() {
        ASsomPorta1Abre.Stop();
        ASsomPorta1Fecha.Stop();
        TocaSom(ASsomPorta1Fecha);
    }
    public void TocaSomPorta2Fechando() {
        ASsomPorta2Abre.Stop();
        ASsomPorta2Fecha.Stop();
        TocaSom(ASsomPorta2Fecha);
    }
    public void TocaSomPorta3Fechando() {
        ASsomPorta3Abre.Stop();
        ASsomPorta3Fecha.Stop();
        TocaSom(ASsomPorta3Fecha);
    }

    /// <summary>
    /// Drive is NDR 1 on EVP.
    /// </summary>
    public void ClicouMarchaD() {
        if (scriptCarroTipo == tipoControleCarro.EVP5) {
            if (onibusLigado) {
                NDR = 1;
                TocaSom(ASsomLigaBotaoDeMarcha);
            }
        } else {
            try {
                scriptInputVP.TocaMarcha1();
            } catch { }
        }
    }

    /// <summary>
    /// Reverse is NDR 2 on EVP, which also lights the reverse lamps and beeper on the next slow
    /// pass.
    /// </summary>
    public void ClicouMarchaR() {
        if (scriptCarroTipo == tipoControleCarro.EVP5) {
            if (onibusLigado) {
                NDR = 2;
                TocaSom(ASsomLigaBotaoDeMarcha);
            }
        } else {
            try {
                scriptInputVP.TocaMarchaR();
            } catch { }
        }
    }

    /// <summary>
    /// Hazards need power. Plays the generic on or off click plus the lamp-switch click, then
    /// LigaDesligaPisca applies the new state.
    /// </summary>
    public void ClicouPiscaAlerta() {
        if (!onibusLigado) {
            return;
        }
        piscaAlertaAtivado = !piscaAlertaAtivado;
        if (piscaAlertaAtivado) {
            TocaSom(ASsomLigaBotaoGenerico);
        } else {
            TocaSom(ASsomDesligaBotaoGenerico);
        }
        TocaSom(ASsomBotoesFaroisESetas);
        LigaDesligaPisca();
    }

    /// <summary>
    /// Pressing the lit side turns it off. Pressing the unlit side first clears every blinker,
    /// hazards included, then lights this one, recording the side as +1 for right and restarting
    /// the reset counter.
    /// </summary>
    public void ClicouSetaDireita() {
        if (!onibusLigado) {
            return;
        }
        if (setaDireitaAtivada) {
            StopAudio(ASsomDasSetas);
            setaDireitaAtivada = false;
        } else {
            DesligaTodasAsSetas();
            setaDireitaAtivada = true;

            setaFoiProLado = 1f;
            contadorResetSetas = 0;
        }

        TocaSom(ASsomBotoesFaroisESetas);
        LigaDesligaSetaDireita();
    }

    /// <summary>
    /// Same as ClicouSetaDireita, with the side recorded as -1.
    /// </summary>
    public void ClicouSetaEsquerda() {
        if (!onibusLigado) {
            return;
        }
        if (setaEsquerdaAtivada) {
            StopAudio(ASsomDasSetas);
            setaEsquerdaAtivada = false;
        } else {
            DesligaTodasAsSetas();
            setaEsquerdaAtivada = true;

            setaFoiProLado = -1f;
            contadorResetSetas = 0;
        }

        TocaSom(ASsomBotoesFaroisESetas);
        LigaDesligaSetaEsquerda();
    }

    /// <summary>
    /// Works with the power off too, but the telltale material then stays dark because
    /// ProcessaMaterialIluminado forces it off. The brake lamps and the hard-brake counter read
    /// this flag.
    /// </summary>
    public void ClicouFreioDeMao() {
        freioDeMaoAtivado = !freioDeMaoAtivado;
        if (freioDeMaoAtivado) {
            TocaSom(ASsomFreioDeMaoLigando);
        } else {
            TocaSom(ASsomFreioDeMaoDesLigando);
        }
        ProcessaMaterialIluminado(MAtexPaiFreioMaoLuz, freioDeMaoAtivado, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexPaiFreioMaoLuzF1, freioDeMaoAtivado, tiposTexturasAcesas.painel);
    }

    /// <summary>
    /// Without power, a press forces the beam off instead of toggling it, but the switch click
    /// still plays.
    /// </summary>
    public void ClicouFarolAlto() {
        if (!onibusLigado) {
            farolAltoAceso = false;
        } else {
            farolAltoAceso = !farolAltoAceso;
        }
        TocaSom(ASsomBotoesFaroisESetas);
        LigaDesligaFarolAlto();
    }

    /// <summary>
    /// Cycles off, level 1, level 2, back to off, and stops both loops so ProcessaSom starts the
    /// chosen one next frame. The press is ignored without sound unless both air-conditioning
    /// sources exist and the power is on.
    /// </summary>
    public void ClicouArCondicionado() {
        if (!temSomArCondicionado1 || !temSomArCondicionado2) {
            return;
        }

        if (!onibusLigado) {
            return;
        }

        TocaSom(ASsomLigaBotaoGenerico);
        estadoArCondicionado++;
        if (estadoArCondicionado > 2) {
            estadoArCondicionado = 0;
        }

        switch (estadoArCondicionado) {
            case 0:
                ehPraTocarArCondicionado1 = false;
                ehPraTocarArCondicionado2 = false;
                break;

            case 1:
                ehPraTocarArCondicionado1 = true;
                ehPraTocarArCondicionado2 = false;
                break;

            case 2:
                ehPraTocarArCondicionado1 = false;
                ehPraTocarArCondicionado2 = true;
                break;

            default:
                break;
        }
        try {
            StopAudio(ASsomArCondicionado1);
            StopAudio(ASsomArCondicionado2);
        } catch {
        }
    }



    /// <summary>
    /// Same rule as the high beams: without power the press forces the low beams off.
    /// </summary>
    public void ClicouFarolBaixo() {
        if (!onibusLigado) {
            farolBaixoAceso = false;
        } else {
            farolBaixoAceso = !farolBaixoAceso;
        }
        TocaSom(ASsomBotoesFaroisESetas);
        LigaDesligaFarolBaixo();
    }

    /// <summary>
    /// Without power the flag is forced off silently; with power it toggles with the generic on or
    /// off click. Circuits 2 and 3 follow the same pattern.
    /// </summary>
    public void ClicouLuzInterna1() {
        if (!onibusLigado) {
            luzInterna1Ativada = false;
        } else {
            luzInterna1Ativada = !luzInterna1Ativada;
            if (luzInterna1Ativada) {
                TocaSom(ASsomLigaBotaoGenerico);
            } else {
                TocaSom(ASsomDesligaBotaoGenerico);
            }
        }
        LigaDesligaLuzInterna(1);
    }

    public void ClicouLuzInterna2() {
        if (!onibusLigado) {
            luzInterna2Ativada = false;
        } else {
            luzInterna2Ativada = !luzInterna2Ativada;
            if (luzInterna2Ativada) {
                TocaSom(ASsomLigaBotaoGenerico);
            } else {
                TocaSom(ASsomDesligaBotaoGenerico);
            }
        }
        LigaDesligaLuzInterna(2);
    }

    public void ClicouLuzInterna3() {
        if (!onibusLigado) {
            luzInterna3Ativada = false;
        } else {
            luzInterna3Ativada = !luzInterna3Ativada;
            if (luzInterna3Ativada) {
                TocaSom(ASsomLigaBotaoGenerico);
            } else {
                TocaSom(ASsomDesligaBotaoGenerico);
            }
        }
        LigaDesligaLuzInterna(3);
    }

    /// <summary>
    /// The bell rings only when switching on, under TocaCampainha's once-only rule. The lamp
    /// materials use the stop-request and panel textures. The plain and T1 objects share a try, so
    /// a null plain object also skips T1.
    /// </summary>
    public void LigaParadaSolicitada(bool ehPraLigar) {
        if (ehPraLigar) {
            TocaCampainha();
        }

        ProcessaMaterialIluminado(MAtexPaiParadaSolicitada, ehPraLigar, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexObjParadaSolicitada, ehPraLigar, tiposTexturasAcesas.paradaSolicitada);
        ProcessaMaterialIluminado(MAtexObjParadaSolicitadaT1, ehPraLigar, tiposTexturasAcesas.paradaSolicitada);
        ProcessaMaterialIluminado(MAtexPaiParadaSolicitadaF1, ehPraLigar, tiposTexturasAcesas.painel);
        ProcessaMaterialIluminado(MAtexObjParadaSolicitadaF1, ehPraLigar, tiposTexturasAcesas.paradaSolicitada);

        try {
            objluzParadaSolicitada.SetActive(ehPraLigar);
            objluzParadaSolicitadaT1.SetActive(ehPraLigar);
        } catch {
        }
        try {
            objluzParadaSolicitadaF1.SetActive(ehPraLigar);
        } catch {
        }
    }

    /// <summary>
    /// Selects which lit and unlit texture pair ProcessaMaterialIluminado applies.
    /// </summary>
    enum tiposTexturasAcesas {
        paradaSolicitada,
        painel,
        ponteiros,
        interior,
        lampadas,
        lanternas
    }

    /// <summary>
    /// Forces the lamp dark without power, ignores a null material, then picks the texture pair by
    /// tipo. The shader and _MainTex are written only when the shader actually changes, so
    /// per-frame calls cost little. As a result, a material already on the right shader keeps its
    /// current texture even when called with another tipo.
    /// </summary>
    void ProcessaMaterialIluminado(Material materialPraAcender, bool acende, tiposTexturasAcesas tipo) {
        if (!onibusLigado) {
            acende = false;
        }
        if (materialPraAcender == null) {
            return;
        }
        Texture texturaPraAcender = null;

        switch (tipo) {
            case tiposTexturasAcesas.paradaSolicitada:
                if (acende) {
                    texturaPraAcender = imgParadaSolicitadaAcesa;
                } else {
                    texturaPraAcender = imgParadaSolicitadaApagada;
                }
                break;

            case tiposTexturasAcesas.painel:
                if (acende) {
                    texturaPraAcender = imgPainelAceso;
                } else {
                    texturaPraAcender = imgPainelApagado;
                }
                break;

            case tiposTexturasAcesas.ponteiros:
                if (acende) {
                    texturaPraAcender = imgPonteirosAcesos;
                } else {
                    texturaPraAcender = imgPonteirosApagados;
                }
                break;

            case tiposTexturasAcesas.interior:
                if (acende) {
                    texturaPraAcender = imgInteriorAceso;
                } else {
                    texturaPraAcender = imgInteriorApagado;
                }
                break;

            case tiposTexturasAcesas.lampadas:
                if (acende) {
                    texturaPraAcender = texLampadasAcesa;
                } else {
                    texturaPraAcender = texLampadasApagadas;
                }
                break;

            case tiposTexturasAcesas.lanternas:
                if (acende) {
                    texturaPraAcender = texLanternasExtAcesas;
                } else {
                    texturaPraAcender = texLanternasExtApagadas;
                }
                break;

            default:
                break;
        }

        if (acende) {
            if (materialPraAcender.shader != shaderLegacyAceso) {
                materialPraAcender.shader = shaderLegacyAceso;
                materialPraAcender.SetTexture("_MainTex", texturaPraAcender);
            }
        } else {
            if (materialPraAcender.shader != shaderLegacyNormal) {
                materialPraAcender.shader = shaderLegacyNormal;
                materialPraAcender.SetTexture("_MainTex", texturaPraAcender);
            }
        }
    }

    /// <summary>
    /// Stops the source if one exists; a null source is ignored.
    /// </summary>
    private void StopAudio(AudioSource audio) {
        if (audio != null) {
            audio.Stop();
        }
    }
    /// <summary>
    /// Sets pitch and volume by interpolating with ratio, then starts the loop if not playing. With
    /// ratio 1 both come out at their max values, which is how ProcessaSom passes an exact volume
    /// through maxVolume. Play is skipped for a playing source, so per-frame calls do not restart
    /// it.
    /// </summary>
    private void ProcessContinuousAudio(AudioSource audio, float ratio = 1f, float minPitch = 1f, float maxPitch = 1f, float minVolume = 1f, float maxVolume = 1f) {
        if (audio == null) {
            return;
        }
        audio.pitch = Mathf.Lerp(minPitch, maxPitch, ratio);
        audio.volume = Mathf.Lerp(minVolume, maxVolume, ratio);
        if (!audio.isPlaying) {
            audio.Play();
        }
        audio.loop = true;
    }

    /// <summary>
    /// Like ProcessContinuousAudio, but leaves the volume untouched.
    /// </summary>
    private void ProcessContinuousAudioPitch(AudioSource audio, float ratio = 1f, float minPitch = 1f, float maxPitch = 1f) {
        if (audio == null) {
            return;
        }
        audio.pitch = Mathf.Lerp(minPitch, maxPitch, ratio);
        if (!audio.isPlaying) {
            audio.Play();
        }
        audio.loop = true;
    }

    /// <summary>
    /// Eases the volume toward a target at separate rates for rising and falling, scaled by frame
    /// time. With rate 4 at 60 frames per second, each frame closes about 7 percent of the gap.
    /// </summary>
    private void ProcessVolume(AudioSource audio, float volume, float changeRateUp, float changeRateDown) {
        float changeRate = volume > audio.volume ? changeRateUp : changeRateDown;
        audio.volume = Mathf.Lerp(audio.volume, volume, Time.deltaTime * changeRate);
    }

    /// <summary>
    /// Silent below cutoutSpeed. From cutout to minSpeed, pitch moves from cutoutPitch to minPitch
    /// and volume from 0 to minVolume; from minSpeed to maxSpeed both rise to their max.
    /// InverseLerp clamps, so speeds past maxSpeed hold the max values. With cutout 1, min 5 and
    /// speed 3, the ratio is 0.5, giving half of minVolume.
    /// </summary>
    private void ProcessSpeedBasedAudio(AudioSource audio, float speed, float cutoutSpeed, float minSpeed, float maxSpeed, float cutoutPitch, float minPitch, float maxPitch, float minVolume, float maxVolume) {
        if (audio == null) {
            return;
        }
        if (speed < cutoutSpeed) {
            if (audio.isPlaying) {
                audio.Stop();
            }
        } else {
            if (speed < minSpeed) {
                float ratio = Mathf.InverseLerp(cutoutSpeed, minSpeed, speed);
                audio.pitch = Mathf.Lerp(cutoutPitch, minPitch, ratio);
                audio.volume = Mathf.Lerp(0, minVolume, ratio);
            } else {
                float ratio = Mathf.InverseLerp(minSpeed, maxSpeed, speed);
                audio.pitch = Mathf.Lerp(minPitch, maxPitch, ratio);
                audio.volume = Mathf.Lerp(minVolume, maxVolume, ratio);
            }
            if (!audio.isPlaying) {
                audio.Play();
            }
            audio.loop = true;
        }
    }

    /// <summary>
    /// Turns the driver camera half a degree about its local Y per call; a positive sentido turns
    /// it negative. Only the raw quaternion y component is kept, and the restore methods write it
    /// back together with x.
    /// </summary>
    public void SetBancoGiroHoriozntal(int sentido) {
        float valor = 0;
        if (sentido > 0) {
            valor = -0.5f;
        } else {
            valor = 0.5f;
        }
        posicaoCamF1.Rotate(new Vector3(0, valor, 0), Space.Self);
        posicaoMotoristaRotY = posicaoCamF1.localRotation.y;
    }

    /// <summary>
    /// Same as the horizontal turn, but about local X, storing the quaternion x component.
    /// </summary>
    public void SetBancoGiroVertical(int sentido) {
        float valor = 0;
        if (sentido > 0) {
            valor = -0.5f;
        } else {
            valor = 0.5f;
        }
        posicaoCamF1.Rotate(new Vector3(valor, 0, 0), Space.Self);
        posicaoMotoristaRotX = posicaoCamF1.localRotation.x;
    }

    /// <summary>
    /// Returns the camera to the stored offsets, dropping any unstored changes. The rotation takes
    /// the stored x and y components, with z 0 and w 1 from identity.
    /// </summary>
    public void CentralizaPosicaoRotacaoCameraMotorista() {
        Vector3 pos = Vector3.zero;
        pos.x = posicaoMotoristaPosX;
        pos.y = posicaoMotoristaPosY;
        pos.z = posicaoMotoristaPosZ;
        posicaoCamF1.localPosition = pos;

        Quaternion rot = Quaternion.identity;
        rot.x = posicaoMotoristaRotX;
        rot.y = posicaoMotoristaRotY;
        posicaoCamF1.localRotation = rot;
    }


    /// <summary>
    /// Moves 5 cm per step from the stored offset rather than from the transform's current x: three
    /// steps of sentido 1 from 0 give 0.15. The stored field is then read back from the transform.
    /// </summary>
    public void SetBancoLados(int sentido) {
        Vector3 tempVec = posicaoCamF1.localPosition;
        tempVec.x = posicaoMotoristaPosX = posicaoMotoristaPosX + (sentido * 0.05f);
        posicaoCamF1.localPosition = tempVec;
        posicaoMotoristaPosX = posicaoCamF1.localPosition.x;
    }

    /// <summary>
    /// Changes the interior field of view by sentido and reapplies it. If that throws, the stored
    /// value returns to its default and is applied again.
    /// </summary>
    public void SetBancoAjusteFOV(int sentido) {
        try {
            MEPCONTROL.tempFOVinterior += sentido;
            scriptMobileControls.SetFovInterno();
        } catch {
            MEPCONTROL.tempFOVinterior = MEPCONTROL.defaultFOVinterior;
            scriptMobileControls.SetFovInterno();
        }
    }

    /// <summary>
    /// Forward and back in 5 cm steps along local Z, using the same stored-offset rule as
    /// SetBancoLados.
    /// </summary>
    public void SetBancoFrenteTras(int sentido) {
        Vector3 tempVec = posicaoCamF1.localPosition;
        tempVec.z = posicaoMotoristaPosZ = posicaoMotoristaPosZ + (sentido * 0.05f);
        posicaoCamF1.localPosition = tempVec;
        posicaoMotoristaPosZ = posicaoCamF1.localPosition.z;
    }

    /// <summary>
    /// Up and down in 5 cm steps along local Y, using the same stored-offset rule as SetBancoLados.
    /// </summary>
    public void SetBancoCimaBaixo(int sentido) {
        Vector3 tempVec = posicaoCamF1.localPosition;
        tempVec.y = posicaoMotoristaPosY = posicaoMotoristaPosY + (sentido * 0.05f);
        posicaoCamF1.localPosition = tempVec;
        posicaoMotoristaPosY = posicaoCamF1.localPosition.y;
    }

    /// <summary>
    /// Stores the field-of-view values and camera offsets under keys prefixed by this GameObject's
    /// name, so each bus object keeps its own seat. PlayerPrefs.Save writes them to disk
    /// immediately.
    /// </summary>
    public void SalvaBancoPosicoes() {
        PlayerPrefs.SetFloat(gameObject.name + "_fovInt", MEPCONTROL.tempFOVinterior);
        PlayerPrefs.SetFloat(gameObject.name + "_fovExt", MEPCONTROL.tempFOVexterior);
        PlayerPrefs.SetFloat(gameObject.name + "_posX", posicaoMotoristaPosX);
        PlayerPrefs.SetFloat(gameObject.name + "_posY", posicaoMotoristaPosY);
        PlayerPrefs.SetFloat(gameObject.name + "_posZ", posicaoMotoristaPosZ);
        PlayerPrefs.SetFloat(gameObject.name + "_rotX", posicaoMotoristaRotX);
        PlayerPrefs.SetFloat(gameObject.name + "_rotY", posicaoMotoristaRotY);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Zeroes the camera and restores the default fields of view, then saves and reloads so the
    /// stored keys and the applied view agree.
    /// </summary>
    public void ResetBancoPosicoes() {
        posicaoCamF1.localPosition = Vector3.zero;
        posicaoCamF1.localRotation = Quaternion.identity;


        MEPCONTROL.tempFOVinterior = MEPCONTROL.defaultFOVinterior;
        MEPCONTROL.tempFOVexterior = MEPCONTROL.defaultFOVexterior;
        posicaoMotoristaPosX = posicaoMotoristaPosY = posicaoMotoristaPosZ = posicaoMotoristaRotX = posicaoMotoristaRotY = 0;

        SalvaBancoPosicoes();
        LoadBancoPosicoes();
    }

    /// <summary>
    /// Reads back what SalvaBancoPosicoes wrote, defaulting to the MEPCONTROL defaults and zero
    /// offsets. SetFovInterno runs before the camera is placed, so a null scriptMobileControls
    /// leaves the camera where it was.
    /// </summary>
    public void LoadBancoPosicoes() {
        try {
            MEPCONTROL.tempFOVinterior = PlayerPrefs.GetFloat(gameObject.name + "_fovInt", MEPCONTROL.defaultFOVinterior);
            MEPCONTROL.tempFOVexterior = PlayerPrefs.GetFloat(gameObject.name + "_fovExt", MEPCONTROL.defaultFOVexterior);
            scriptMobileControls.SetFovInterno();

            posicaoMotoristaPosX = PlayerPrefs.GetFloat(gameObject.name + "_posX", 0);
            posicaoMotoristaPosY = PlayerPrefs.GetFloat(gameObject.name + "_posY", 0);
            posicaoMotoristaPosZ = PlayerPrefs.GetFloat(gameObject.name + "_posZ", 0);
            posicaoMotoristaRotX = PlayerPrefs.GetFloat(gameObject.name + "_rotX", 0);
            posicaoMotoristaRotY = PlayerPrefs.GetFloat(gameObject.name + "_rotY", 0);
            Vector3 pos = Vector3.zero;
            pos.x = posicaoMotoristaPosX;
            pos.y = posicaoMotoristaPosY;
            pos.z = posicaoMotoristaPosZ;
            posicaoCamF1.localPosition = pos;

            Quaternion rot = Quaternion.identity;
            rot.x = posicaoMotoristaRotX;
            rot.y = posicaoMotoristaRotY;
            posicaoCamF1.localRotation = rot;
        } catch {
        }
    }

    /// <summary>
    /// EVP5 makes the class read EVP.VehicleController and its audio and input components; VPPRO
    /// reads the VehiclePhysics data bus instead.
    /// </summary>
    public enum tipoControleCarro { EVP5, VPPRO }


}

/*
 * Turns the player's chosen control scheme into shared static driving inputs, and runs the in-game
 * bus interface around them. Awake restores sliders, toggles and the scheme from PlayerPrefs.
 * OnEnable captures camera effects. Start applies lighting, touch arrows and the route dropdown.
 * Each frame, Update reads keys, mouse, tilt, the on-screen wheel, pedal sliders or a joystick and
 * writes inputVolante, inputAcelerador, inputFreio and inputEmbreagem. Button handlers forward to
 * the bus, door, gearbox and camera scripts. Picking a new route either moves the bus directly or,
 * on the continuous map, swaps tile scenes in a coroutine first. SalvaControles writes the
 * settings back, including on destroy.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Xefier.Threading.Asynchronous;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;


/// <summary>
/// A single MonoBehaviour holds the Inspector references and the per-frame state for every scheme.
/// The chosen scheme and the resulting inputs live in static fields, so they are shared across
/// instances and can be read without a reference.
/// </summary>
public class CyveviaMobileControls : MonoBehaviour
{
    /// <summary>
    /// Enum order differs from the stored id order: EscolhaControlesAlterou maps id 5 to mouse and
    /// id 6 to tecladoNumerico. Convert saved or dropdown ids through that method, not by casting
    /// to this enum.
    /// </summary>
    public enum tdsControles { tilt1, tilt2, volanteNaTela, setasNaTela, teclado, tecladoNumerico, mouse, mouseETeclado, volanteLogitech, volanteThrustmaster, volanteGenerico }

    /// <summary>
    /// PegaMouseCyvevia writes these each frame in mouse modes. The porcentagem values are the
    /// pointer offset from screen centre as a fraction of half the screen, and the sentido values
    /// are those offsets scaled by the banded gains.
    /// </summary>
    float mousePosX, mousePosY, sentidoGira, sentidoAvanca, porcentagemX, porcentagemY;
    /// <summary>
    /// Half the screen width and height in whole pixels, recomputed on every mouse read, so a
    /// resized window is picked up on the next frame.
    /// </summary>
    int tmpLarguraDaTelaMtd, tmpAlturaDaTelaMtd;
    public GameObject canvasEnviroObj;

    /// <summary>
    /// Static brake value from 0 to 1 in most modes. The generic wheel mode can push it above 1
    /// when its multiplier is larger than 1.
    /// </summary>
    public static float inputFreio;
    /// <summary>
    /// Static clutch value, set to 1 or 0 from the clutch button every frame and then overwritten
    /// by the joystick clutch axis in the generic wheel mode.
    /// </summary>
    public static float inputEmbreagem;
    bool usarAceleradorProgressivo;
    bool usarFreioProgressivo;
    /// <summary>
    /// Static steering value in the range -1 to 1, written by whichever scheme branch Update runs.
    /// </summary>
    public static float inputVolante;
    /// <summary>
    /// Target steering from the on-screen arrow buttons: -1 while the left arrow is held, 1 for the
    /// right arrow, and 0 after release. The handlers registered in Start set it.
    /// </summary>
    public static float inputVolanteTemp;
    float xVolanteSetasTemp;
    public bool desativarSensibilidadeSetas;
    public Dropdown dropEntrypoints;
    public GameObject telaAguarde;
    public Text textoEntrypoint;
    float esperaPraResetarAcelerador;
    int mostrarInterface;
    /// <summary>
    /// Smoothed keyboard steering, kept from frame to frame by the teclado branch of Update. It is
    /// separate from m_SteerValue, which the tilt code uses.
    /// </summary>
    float m_steerValue;

    public GameObject busaoJogador;
    public MouseOrbitCSHARP scriptMouseOrbit;
    public CYVEVIAControlesBus scriptControlesBus;
    public CYVEVIACtrlPortasPeds scriptPortas;
    public GameObject grupoBotoesPortas;
    public GameObject botaoLigaMotor;
    public GameObject botaoDesligaMotor;
    public GameObject[] tdsTelasExtras;
    public GameObject grupoBotoesFuncoesBusao;
    public GameObject grupoBotoesExtras;
    public GameObject grupoBotoesPosicaoBancoMotorista;

    /// <summary>
    /// Flipped by AtivaDesativaDropdownControles. AlteraControleAgora uses it to decide whether the
    /// current scheme's options panel shows, and ClicouPausaDespausa checks it first so Pause
    /// closes that panel before anything else.
    /// </summary>
    bool ehPraMostrarAjusteControles;
    /// <summary>
    /// Set to true in Start. AtivaDesativaUI uses it to restore the GPS map when the interface
    /// returns to its visible states.
    /// </summary>
    bool ehPraMostrarMapaGPS;
    /// <summary>
    /// Set by the slider pointer handlers at the end of the class. While these are true, Update
    /// drains the matching progressive pedal slider back toward 0.
    /// </summary>
    bool podeResetarAceleradorDinamico;
    bool podeResetarFreioDinamico;
    float contadorResetaAceleradorDinamico;
    float contadorResetaFreioDinamico;

    public GameObject objMapaGPS;
    public GameObject objVolante;
    public GameObject objAcelerador;
    public GameObject objFreio;
    public GameObject objAceleradorDinamico;
    public GameObject objFreioDinamico;
    public GameObject objOpcoesVolante;
    public GameObject objDropControles;
    public GameObject objDropControlesSoMobile;
    public GameObject objOpcoesTilt;
    public GameObject objOpcoesSetas;
    public GameObject objOpcoesTeclado;
    public GameObject objCtrlSetaEsq;
    public GameObject objCtrlSetaDir;
    public GameObject objTextoFPS;
    public GameObject objSliderZoom;

    public VPStandardInputCyvevia scriptInputVPP;
    public bool ehCambioManual;
    public GameObject grupoObjetosCambioManual;
    public GameObject btManual1;
    public GameObject btManual2;
    public GameObject btManual3;
    public GameObject btManual4;
    public GameObject btManual5;
    public GameObject btManual6;
    public GameObject btManualR;
    public GameObject btManualN;
    public GameObject btManual1Ativo;
    public GameObject btManual2Ativo;
    public GameObject btManual3Ativo;
    public GameObject btManual4Ativo;
    public GameObject btManual5Ativo;
    public GameObject btManual6Ativo;
    public GameObject btManualRAtivo;
    public GameObject btManualNAtivo;
    public GameObject botaoMarchaD;
    public GameObject botaoMarchaN;
    public GameObject botaoMarchaR;

    public Slider sliderAcelerador;
    public Slider sliderFreio;
    public Slider sldMaxTiltDeviceAngle;
    public Slider sldDeadZone;
    public Slider sldLerpSpeed;
    public Slider sldMaxTargetAngle;

    public GameObject btPortaDir1;
    public GameObject btPortaDir2;
    public GameObject btPortaDir3;
    public GameObject btPortaEsq1;
    public GameObject btPortaEsq2;
    public GameObject btPortaEsq3;

    /// <summary>
    /// Found by name in LocalizaEntrypoints and AtualizaListaDeLinhasNoCombo, and reused later by
    /// AtivaSoEsseEntrypoint and the continuous-map coroutine.
    /// </summary>
    GameObject rootEntrypointsObj;
    rootEntrypoints scriptEntrypoints;
    GameObject rootListaDeLinhasObj;
    rootListaDeLinhas scriptListsaDeLinhas;

    Vector3 posicaoEscondida;

    /// <summary>
    /// Restores every saved setting before the first frame. Each key read here must match the one
    /// written in SalvaControles, or the value silently falls back to the default given beside it.
    /// </summary>
    void Awake()
    {
        // On the continuous map, an unassigned wait screen is looked up by name. MostraTelaEspera
        // tolerates it staying null.
        if (MEPCONTROL.ehMapaContinuo)
        {
            if (!telaAguarde)
            {
                telaAguarde = GameObject.Find("canvasAguardeCarregarBusao");
            }
        }
        posicaoEscondida = new Vector3(0, -900.0f, 0);
        // The tilt sliders are restored with their defaults: 0.9 device angle, 0.05 dead zone,
        // lerp speed 3 and target angle 90. AplicaControleVolanteTilt reads them live every frame.
        sldMaxTiltDeviceAngle.value = PlayerPrefs.GetFloat("ctrlTiltMaxTiltDeviceAngle", 0.9f);
        sldDeadZone.value = PlayerPrefs.GetFloat("ctrlTiltDeadZone", 0.05f);
        sldLerpSpeed.value = PlayerPrefs.GetFloat("ctrlTiltLerpSpeed", 3.0f);
        sldMaxTargetAngle.value = PlayerPrefs.GetFloat("ctrlTiltMaxTargetAngle", 90.0f);
        sliderAngulo.value = PlayerPrefs.GetFloat("ctrlVolanteMaxSteeringAngle", 360f);
        veloVolta.value = PlayerPrefs.GetFloat("ctrlVolanteWheelReleaseSpeed", 200f);
        sensibilidadeSetas.value = PlayerPrefs.GetFloat("sensibilidadeSetas", 10f);
        // Boolean preferences are stored as ints, and only a stored 1 counts as on.
        toggleDesativarSensibilidadeSetas.isOn = PlayerPrefs.GetInt("desativarSensibilidadeSetas", 0) == 1;
        sensibilidadeTeclado.value = PlayerPrefs.GetFloat("sensibilidadeTeclado", 0.25f);
        sensibilidadeTecladoCenter.value = PlayerPrefs.GetFloat("sensibilidadeTecladoCenter", 0.25f);
        toggleDesativarSensibilidadeTeclado.isOn = PlayerPrefs.GetInt("desativarSensibilidadeTeclado", 0) == 1;
        // The sun sliders are restored from the shared constant keys. Start then applies these
        // values to the light.
        objSliderRotSol.value = PlayerPrefs.GetFloat(stringRotSol, 90f);
        objSliderIluminacao.value = PlayerPrefs.GetFloat(stringIntencidadeluminacao, 0.5f);
        // The repositioning toggle defaults to on (1). When it is off, a route change only changes
        // the route and does not move the bus.
        tgPodeMoverOBusao.isOn = PlayerPrefs.GetInt("reposicionarOnibus", 1) == 1;

        usarAceleradorProgressivo = PlayerPrefs.GetInt("usarAceleradorProgressivo", 0) == 1;
        usarFreioProgressivo = PlayerPrefs.GetInt("usarFreioProgressivo", 0) == 1;

        // The saved id goes through the id-to-scheme mapping. With no saved value, id 0 selects
        // tilt1.
        EscolhaControlesAlterou(PlayerPrefs.GetInt("tipoControleIdSalvo", 0));
    }

    /// <summary>
    /// Automatic gearboxes show the D, N and R buttons. Manual ones show 1 to 6, N and R. Every
    /// highlighted "Ativo" copy is hidden here, and AtualizaBotoesCambioManual in Update then
    /// highlights the gear actually engaged.
    /// </summary>
    public void AtualizaCambios()
    {
        botaoMarchaD.SetActive(!ehCambioManual);
        botaoMarchaN.SetActive(!ehCambioManual);
        botaoMarchaR.SetActive(!ehCambioManual);
        btManual1.SetActive(ehCambioManual);
        btManual2.SetActive(ehCambioManual);
        btManual3.SetActive(ehCambioManual);
        btManual4.SetActive(ehCambioManual);
        btManual5.SetActive(ehCambioManual);
        btManual6.SetActive(ehCambioManual);
        btManualN.SetActive(ehCambioManual);
        btManualR.SetActive(ehCambioManual);

        btManual1Ativo.SetActive(false);
        btManual2Ativo.SetActive(false);
        btManual3Ativo.SetActive(false);
        btManual4Ativo.SetActive(false);
        btManual5Ativo.SetActive(false);
        btManual6Ativo.SetActive(false);
        btManualNAtivo.SetActive(false);
        btManualRAtivo.SetActive(false);
    }

    /// <summary>
    /// Maps the pointer position to signed steering and throttle values, measured from the screen
    /// centre.
    /// </summary>
    void PegaMouseCyvevia()
    {
        // Holding Alt zeroes both outputs, so the pointer can move without driving the bus.
        if (MEPCONTROL.apertandoAlt)
        {
            sentidoAvanca = 0.0f;
            sentidoGira = 0.0f;
            return;
        }

        tmpLarguraDaTelaMtd = Screen.width / 2;
        tmpAlturaDaTelaMtd = Screen.height / 2;

        mousePosX = Input.mousePosition.x;
        mousePosY = Input.mousePosition.y;

        // Example on a 1920-wide screen: the half width is 960. A pointer at x=1200 gives
        // -(960-1200)/960 = 0.25, which falls in the middle band, so sentidoGira is 0.125.
        porcentagemX = -1.0f * (tmpLarguraDaTelaMtd - mousePosX) / tmpLarguraDaTelaMtd;

        // Three gain bands. Inside ±0.1 of centre the gain is 0.3 for a soft dead area, beyond
        // ±0.9 it is 0.9, and in between it is 0.5. The output jumps at each band edge, for
        // example from 0.03 to 0.05 at 0.1.
        if (porcentagemX < 0.1 && porcentagemX > -0.1)
        {
            sentidoGira = porcentagemX * 0.3f;
        }
        else if (porcentagemX > 0.9 || porcentagemX < -0.9)
        {
            sentidoGira = porcentagemX * 0.9f;
        }
        else
        {
            sentidoGira = porcentagemX * 0.5f;
        }


        // The same mapping vertically. Above centre gives a positive value (throttle), and below
        // gives a negative value, which the mouse branch of Update turns into brake.
        porcentagemY = -1.0f * (tmpAlturaDaTelaMtd - mousePosY) / tmpAlturaDaTelaMtd;

        // The vertical gains are 0.3, 1.5 and 0.8. At a 1080-high screen with the pointer at
        // y=1000, porcentagemY is 0.852, so sentidoAvanca is 0.681. Beyond 0.9 the value exceeds
        // 1, and Update clamps it.
        if (porcentagemY < 0.1 && porcentagemY > -0.1)
        {
            sentidoAvanca = porcentagemY * 0.3f;
        }
        else if (porcentagemY > 0.9 || porcentagemY < -0.9)
        {
            sentidoAvanca = porcentagemY * 1.5f;
        }
        else
        {
            sentidoAvanca = porcentagemY * 0.8f;
        }
    }

    /// <summary>
    /// This is the same mapping as PegaMouseCyvevia without the Alt release. Nothing shown here calls
    /// it.
    /// </summary>
    void PegaMouseCyvevia2()
    {
        tmpLarguraDaTelaMtd = Screen.width / 2;
        tmpAlturaDaTelaMtd = Screen.height / 2;

        mousePosX = Input.mousePosition.x;
        mousePosY = Input.mousePosition.y;

        porcentagemX = -1.0f * (tmpLarguraDaTelaMtd - mousePosX) / tmpLarguraDaTelaMtd;

        if (porcentagemX < 0.1 && porcentagemX > -0.1)
        {
            sentidoGira = porcentagemX * 0.3f;
        }
        else if (porcentagemX > 0.9 || porcentagemX < -0.9)
        {
            sentidoGira = porcentagemX * 0.9f;
        }
        else
        {
            sentidoGira = porcentagemX * 0.5f;
        }


        porcentagemY = -1.0f * (tmpAlturaDaTelaMtd - mousePosY) / tmpAlturaDaTelaMtd;

        if (porcentagemY < 0.1 && porcentagemY > -0.1)
        {
            sentidoAvanca = porcentagemY * 0.3f;
        }
        else if (porcentagemY > 0.9 || porcentagemY < -0.9)
        {
            sentidoAvanca = porcentagemY * 1.5f;
        }
        else
        {
            sentidoAvanca = porcentagemY * 0.8f;
        }
    }

    /// <summary>
    /// Saves every control and lighting setting whenever this object is destroyed, for example when
    /// BotaoHome loads scene 0.
    /// </summary>
    private void OnDestroy()
    {
        SalvaControles();
    }

    /// <summary>
    /// Toggles the Enviro weather canvas. Nothing happens when the reference is unassigned.
    /// </summary>
    public void MostraOcultaControlesEnviro()
    {
        try
        {
            if (canvasEnviroObj)
            {
                canvasEnviroObj.SetActive(!canvasEnviroObj.activeInHierarchy);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// With Enviro in use, the sky button opens the Enviro panel. Otherwise MEPCONTROL changes the
    /// sky itself.
    /// </summary>
    public void ClicouTrocarCeu()
    {
        if (MEPCONTROL.UsarEnviro())
        {
            MostraOcultaControlesEnviro();
        }
        else
        {
            MEPCONTROL.ClicouTrocaCeu();
        }
    }

    /// <summary>
    /// Reloads the bus skin only when usarSkinEmbutida is 0. With the default of 1, the button does
    /// nothing.
    /// </summary>
    public void ClicouRecarregarSkin()
    {
        if (PlayerPrefs.GetInt("usarSkinEmbutida", 1) == 0)
        {
            try
            {
                busaoJogador.GetComponent<carregaSkin>().AlteraSkinDoBusao();
            }
            catch
            {
            }
            // Garbage collection and unloading of unreferenced assets run even when the skin
            // reload threw, because the catch above is empty.
            System.GC.Collect();
            Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// Shared PlayerPrefs keys for the sun rotation and light intensity, used by both Awake and
    /// SalvaControles.
    /// </summary>
    const string stringRotSol = "rotacaoSol";
    const string stringIntencidadeluminacao = "intensidadeIluminacao";

    /// <summary>
    /// Tilts the sun light x degrees around the world X axis. With Enviro in use, the sun is
    /// managed elsewhere and this returns at once.
    /// </summary>
    void AplicaRotacaoSol(float x)
    {
        if (MEPCONTROL.UsarEnviro()) return;
        try
        {
            objSol.transform.rotation = Quaternion.Euler(x, 0, 0);
        }
        catch
        {
        }
    }
    /// <summary>
    /// Sets the sun light's intensity, except under Enviro or at night. DynamicGI.UpdateEnvironment
    /// then refreshes the ambient lighting, even if setting the light threw.
    /// </summary>
    void AplicaIntensidadeIluminacao(float x)
    {
        if (MEPCONTROL.UsarEnviro()) return;

        if (MEPCONTROL.EhNoite) return;
        try
        {
            objSol.GetComponent<Light>().intensity = x;
            Debug.Log("alterou iluminacao " + objSliderIluminacao.value);
        }
        catch
        {
        }
        DynamicGI.UpdateEnvironment();
    }

    public void MexeuSliderSol()
    {
        AplicaRotacaoSol(objSliderRotSol.value);
    }

    public void MexeuSliderIluminacao()
    {
        AplicaIntensidadeIluminacao(objSliderIluminacao.value);
    }

    /// <summary>
    /// Hides the other extra panels first, then flips this one. If this panel is itself in
    /// tdsTelasExtras, TiraPaineisDaTela skips it, so the toggle still sees its real state.
    /// </summary>
    public void CliqueBotaoFuncoesDoBusao()
    {
        try
        {
            TiraPaineisDaTela(grupoBotoesFuncoesBusao);
            grupoBotoesFuncoesBusao.SetActive(!grupoBotoesFuncoesBusao.activeInHierarchy);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Opening the seat adjustment panel also switches to the driver camera, so changes can be seen
    /// from the seat. Closing it leaves the camera as it is.
    /// </summary>
    public void CliqueBotaoAjusteBancoMotorista()
    {
        try
        {
            TiraPaineisDaTela(grupoBotoesPosicaoBancoMotorista);
            grupoBotoesPosicaoBancoMotorista.SetActive(!grupoBotoesPosicaoBancoMotorista.activeInHierarchy);
            if (grupoBotoesPosicaoBancoMotorista.activeInHierarchy)
            {
                SetCameraMotorista();
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Deactivates each entry in tdsTelasExtras except menosEsse, so only one extra panel is open
    /// at a time. A null entry throws, and the callers' try blocks absorb that.
    /// </summary>
    public void TiraPaineisDaTela(GameObject menosEsse)
    {
        foreach (GameObject tdTela in tdsTelasExtras)
        {
            if (tdTela != menosEsse)
            {
                tdTela.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Toggles the extras panel, then saves all settings. It refreshes the route dropdown when the
    /// bus-functions panel is active.
    /// </summary>
    public void CliqueBotaoExtras()
    {
        try
        {
            TiraPaineisDaTela(grupoBotoesExtras);
            grupoBotoesExtras.SetActive
              (!grupoBotoesExtras.activeInHierarchy);
        }
        catch
        {
        }
        // Saves on every press, so changes made in the extras panel are stored even if the game
        // never reaches OnDestroy.
        SalvaControles();
        //atualiza o dropdown de entrypoints
        if (grupoBotoesFuncoesBusao.activeInHierarchy) LocalizaEntrypoints();
    }
    /// <summary>
    /// The door panel is toggled directly and is not part of the exclusive group, so it can stay
    /// open next to the other panels.
    /// </summary>
    public void CliqueBotaoPortas()
    {
        try
        {
            grupoBotoesPortas.SetActive(!grupoBotoesPortas.activeInHierarchy);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Writes every setting Awake reads back, using the same keys. This method does not call
    /// PlayerPrefs.Save. AtivaDesativaDropdownControles does that after calling it.
    /// </summary>
    public void SalvaControles()
    {
        PlayerPrefs.SetInt("tipoControleIdSalvo", tipoControleIdSalvo);
        PlayerPrefs.SetFloat("ctrlTiltMaxTiltDeviceAngle", sldMaxTiltDeviceAngle.value);
        PlayerPrefs.SetFloat("ctrlTiltDeadZone", sldDeadZone.value);
        PlayerPrefs.SetFloat("ctrlTiltLerpSpeed", sldLerpSpeed.value);
        PlayerPrefs.SetFloat("ctrlTiltMaxTargetAngle", sldMaxTargetAngle.value);

        PlayerPrefs.SetFloat(stringRotSol, objSliderRotSol.value);
        PlayerPrefs.SetFloat(stringIntencidadeluminacao, objSliderIluminacao.value);

        PlayerPrefs.SetFloat("ctrlVolanteMaxSteeringAngle", sliderAngulo.value);
        PlayerPrefs.SetFloat("ctrlVolanteWheelReleaseSpeed", veloVolta.value);

        PlayerPrefs.SetFloat("sensibilidadeSetas", sensibilidadeSetas.value);
        if (toggleDesativarSensibilidadeSetas.isOn)
        {
            PlayerPrefs.SetInt("desativarSensibilidadeSetas", 1);
        }
        else
        {
            PlayerPrefs.SetInt("desativarSensibilidadeSetas", 0);
        }

        PlayerPrefs.SetFloat("sensibilidadeTeclado", sensibilidadeTeclado.value);
        PlayerPrefs.SetFloat("sensibilidadeTecladoCenter", sensibilidadeTecladoCenter.value);
        if (toggleDesativarSensibilidadeTeclado.isOn)
        {
            PlayerPrefs.SetInt("desativarSensibilidadeTeclado", 1);
        }
        else
        {
            PlayerPrefs.SetInt("desativarSensibilidadeTeclado", 0);
        }

        // The FPS visibility in MEPCONTROL.mostrarInfo is stored as 1 or 0.
        if (MEPCONTROL.mostrarInfo) PlayerPrefs.SetInt("mostrarFPS", 1);
        else PlayerPrefs.SetInt("mostrarFPS", 0);

        if (tgPodeMoverOBusao.isOn) PlayerPrefs.SetInt("reposicionarOnibus", 1);
        else PlayerPrefs.SetInt("reposicionarOnibus", 0);
    }
    /// <summary>
    /// Fills the route dropdown with the names of the children of the scene's Entrypoints object.
    /// On the continuous map it returns at once, because AtualizaListaDeLinhasNoCombo fills the
    /// same dropdown with line names instead.
    /// </summary>
    public void LocalizaEntrypoints()
    {
        //No mapa continuo a lista vem das linhas
        if (MEPCONTROL.ehMapaContinuo) return;
        try
        {
            // If no object named Entrypoints exists, GetComponent throws and the catch leaves
            // scriptEntrypoints as it was. The second block then fails on a null script and the
            // dropdown stays cleared.
            rootEntrypointsObj = GameObject.Find("Entrypoints");
            scriptEntrypoints = rootEntrypointsObj.GetComponent<rootEntrypoints>();
        }
        catch
        {
        }
        try
        {
            List<string> meusDados = new List<string>();
            dropEntrypoints.ClearOptions();
            // The placeholder "..." always sits at index 0. AlterouDropEntrypoints ignores index
            // 0, so picking the placeholder does nothing.
            meusDados.Add("...");
            foreach (GameObject entrypoint in scriptEntrypoints.entrypointsFilhos)
            {
                meusDados.Add(entrypoint.name);
            }
            dropEntrypoints.AddOptions(meusDados);
            meusDados.Clear();
        }
        catch
        {
        }
    }
    /// <summary>
    /// Runs after Awake and OnEnable. It sets up lighting, pause state, the gearbox buttons, touch
    /// arrows and the route list.
    /// </summary>
    public void Start()
    {
        // Under Enviro, the built-in sun is switched off and its two sliders are locked.
        objSol.SetActive(!MEPCONTROL.UsarEnviro());
        try
        {
            objSliderRotSol.interactable = !MEPCONTROL.UsarEnviro();
            objSliderIluminacao.interactable = !MEPCONTROL.UsarEnviro();
        }
        catch
        {
        }
        // AtivaPausa needs the camera effects that OnEnable captured. Unity runs OnEnable before
        // Start, so they are already set here.
        taPausado = false;
        AtivaPausa(taPausado);
        ehPraMostrarMapaGPS = true;
        objTextoFPS.SetActive(MEPCONTROL.mostrarInfo);
        // The gearbox type comes from MEPCONTROL.usarBusManual and drives which gear buttons
        // AtualizaCambios shows.
        ehCambioManual = MEPCONTROL.usarBusManual;
        AtualizaCambios();
        // Per CyveviaUtils.AdicionaEventosDeToque, the first handler sets the steering target to
        // -1 or 1 for the left or right arrow, and the second resets it to 0.
        // AplicaControleVolanteSetas then follows that target.
        CyveviaUtils.AdicionaEventosDeToque(objCtrlSetaEsq, e => inputVolanteTemp = -1f, e => inputVolanteTemp = 0f);
        CyveviaUtils.AdicionaEventosDeToque(objCtrlSetaDir, e => inputVolanteTemp = 1f, e => inputVolanteTemp = 0f);

        // Applies the slider values Awake restored, then refreshes the ambient lighting once more.
        AplicaRotacaoSol(objSliderRotSol.value);
        AplicaIntensidadeIluminacao(objSliderIluminacao.value);
        DynamicGI.UpdateEnvironment();

        //atualiza o dropdown de entrypoints
        LocalizaEntrypoints();

        // On the continuous map, this replaces whatever the entrypoint lookup above would have
        // loaded with the list of line names.
        AtualizaListaDeLinhasNoCombo();
    }

    /// <summary>
    /// Continuous-map counterpart of LocalizaEntrypoints. It fills the same dropdown with "..."
    /// followed by the names in tdsAsLinhas, so the entries later passed to ConfiguraNovaLinha are
    /// line names.
    /// </summary>
    void AtualizaListaDeLinhasNoCombo()
    {
        if (MEPCONTROL.ehMapaContinuo)
        {
            try
            {
                // GameObject.Find only returns active objects, so LISTADELINHAS must be active
                // when this runs. If it is not, the catch leaves scriptListsaDeLinhas unset.
                rootListaDeLinhasObj = GameObject.Find("LISTADELINHAS");
                scriptListsaDeLinhas = rootListaDeLinhasObj.GetComponent<rootListaDeLinhas>();
            }
            catch
            {
            }
            try
            {
                List<string> meusDados = new List<string>();
                dropEntrypoints.ClearOptions();
                meusDados.Add("...");
                foreach (string nomeDaLinha in scriptListsaDeLinhas.tdsAsLinhas)
                {
                    meusDados.Add(nomeDaLinha);
                }
                dropEntrypoints.AddOptions(meusDados);
                meusDados.Clear();
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// The first loop deactivates every entrypoint. The second activates the first child whose name
    /// equals the argument and returns its transform. With children A, B and C and name "B", only B
    /// ends up active. With no match, all stay inactive and the method returns null.
    /// </summary>
    Transform AtivaSoEsseEntrypoint(string name)
    {
        for (int i = 0; i < scriptEntrypoints.entrypointsFilhos.Length; i++)
        {
            scriptEntrypoints.entrypointsFilhos[i].SetActive(false);
        }
        for (int i = 0; i < scriptEntrypoints.entrypointsFilhos.Length; i++)
        {
            if (scriptEntrypoints.entrypointsFilhos[i].name == name)
            {
                scriptEntrypoints.entrypointsFilhos[i].SetActive(true);
                return scriptEntrypoints.entrypointsFilhos[i].transform;
            }
        }
        return null;
    }

    /// <summary>
    /// Shows or hides the wait screen if one exists, and logs the state change with Debug.LogError
    /// in both cases.
    /// </summary>
    void MostraTelaEspera(bool ehPraMostrar)
    {
        try
        {
            if (telaAguarde) telaAguarde.SetActive(ehPraMostrar);
            if (ehPraMostrar) Debug.LogError("Aguarde, vai carregar o bus...");
            else Debug.LogError("Busão carregado");
        }
        catch
        {
        }
    }

    /// <summary>
    /// Continuous-map route change, run as a coroutine so tile scenes can unload and load across
    /// frames. FloatingOrigin stays disabled for the whole move and is enabled again only at the
    /// end.
    /// </summary>
    IEnumerator MoveOBusaoNoMapaContinuo(string lugarPraColocar)
    {
        Camera.main.GetComponent<FloatingOrigin>().enabled = false;
        Debug.Log("Vai mover o continuo pra " + lugarPraColocar);

        //salva o campo pra loadar certo
        PlayerPrefs.SetString("entrypoint", lugarPraColocar);

        // idTile counts up in step with i, so when the break fires it equals the index of the
        // matching line name. For example, a match at i=2 leaves idTile at 2.
        int idTile = -1;
        for (int i = 0; i < scriptListsaDeLinhas.tdsAsLinhas.Length; i++)
        {
            idTile++;
            if (scriptListsaDeLinhas.tdsAsLinhas[i].Equals(lugarPraColocar))
            {
                break;
            }
        }
        // tdsOsTilesDasLinhas is read in parallel with tdsAsLinhas: entry i names the tile scene
        // holding line i's entrypoint.
        string cenaNovaTile = scriptListsaDeLinhas.tdsOsTilesDasLinhas[idTile];
        PlayerPrefs.SetString("tileQueTemOEntryPoint", cenaNovaTile);

        //salva pra nem dar erro o troca itinerario
        PlayerPrefs.SetInt("letreiro", -1);

        // The sign index was reset to -1 just before this call, so the automatic itinerary change
        // starts from no custom sign.
        busaoJogador.GetComponent<TrocaItinerario>().TrocaItinerarioAutomatico();

        // Everything inside this branch physically moves the bus. With the toggle off, only the
        // entrypoint, itinerary, GPS and street lights are updated.
        bool moverOBusao = tgPodeMoverOBusao.isOn;
        if (moverOBusao)
        {
            //tira os passageiros DO BUSÃO ANTIGO
            try
            {
                // Every passenger seat script in the bus gets AcabouDeSair, emptying the bus
                // before it is moved.
                Passageiros[] scriptsDeLugares = busaoJogador.GetComponentsInChildren<Passageiros>();
                foreach (Passageiros scriptDeLugares in scriptsDeLugares)
                {
                    scriptDeLugares.AcabouDeSair();
                }
            }
            catch
            {
            }
            // The bus is made kinematic and its controllers disabled, in that order, so neither
            // physics nor input moves it while it is repositioned.
            scriptControlesBus.SetRigidBodiesAsKinematic(true);

            scriptMouseOrbit.enabled = false;
            scriptControlesBus.enabled = false;
            scriptPortas.enabled = false;
            try
            {
                busaoJogador.GetComponent<EVP.VehicleController>().enabled = false;
                busaoJogador.GetComponent<EVP.VehicleStandardInputCyvevia>().enabled = false;
            }
            catch
            {
            }
            // The main camera is detached before the bus is deactivated, so it does not go
            // inactive along with the bus hierarchy.
            Camera.main.transform.parent = null;
            busaoJogador.SetActive(false);

            //Verifica se o tile ainda nao carregou
            if (!GerenciaTiles.ChecaSeJaTaCarregada(cenaNovaTile))
            {
                //AQUI ATIVA A TELA QUE CARREGA!!!!
                MostraTelaEspera(true);

                // Every loaded tile is unloaded one at a time. Its scene name is nomeDoMapa, an
                // underscore, and the tile object's name. Each yield waits until that unload
                // finishes before the next starts.
                CYVEVIATile[] scriptTilesAtuais = FindObjectsOfType(typeof(CYVEVIATile)) as CYVEVIATile[];
                foreach (CYVEVIATile scriptTile in scriptTilesAtuais)
                {
                    Debug.Log("Desativando o tile..." + scriptTile.gameObject.name);
                    AsyncOperation asyncDescarrega = SceneManager.UnloadSceneAsync(GerenciaTiles.nomeDoMapa + "_" + scriptTile.gameObject.name);
                    yield return asyncDescarrega;
                }
                //adiciona esse tile na lista das cenas ativas
                try
                {
                    // The active scene list is reset to hold only the incoming tile, matching what
                    // is about to be loaded.
                    GerenciaTiles.listaDeCenas.Clear();
                    GerenciaTiles.listaDeCenas.Add(cenaNovaTile);
                }
                catch
                {
                }

                Debug.LogError("vai carregar a cena nova " + cenaNovaTile);
                // The new tile is loaded additively, and the coroutine waits for it plus one
                // physics step before hiding the wait screen. When the tile was already loaded,
                // this whole block is skipped.
                AsyncOperation async = SceneManager.LoadSceneAsync(GerenciaTiles.nomeDoMapa + "_" + cenaNovaTile, LoadSceneMode.Additive);
                yield return async;
                yield return new WaitForFixedUpdate();


                //AQUI DESATIVA A TELA QUE CARREGA!!!!
                MostraTelaEspera(false);
            }

            //Posiciona o bus
            Transform entryPointPraPosicionar = GameObject.Find(lugarPraColocar).transform;

            // The bus takes the entrypoint's position and rotation. GameObject.Find only finds
            // active objects, so the entrypoint named after the line must exist in a loaded,
            // active scene by now.
            busaoJogador.transform.position = entryPointPraPosicionar.position;
            busaoJogador.transform.rotation = entryPointPraPosicionar.rotation;

            //Reativa as coisas
            scriptMouseOrbit.enabled = true;
            // Controllers come back first, then one physics step passes before kinematic is turned
            // off. AcertaUltimaPosicao runs after the body is dynamic again.
            scriptControlesBus.enabled = true;
            scriptPortas.enabled = true;
            try
            {
                busaoJogador.GetComponent<EVP.VehicleController>().enabled = true;
                busaoJogador.GetComponent<EVP.VehicleStandardInputCyvevia>().enabled = true;
            }
            catch
            {
            }
            yield return new WaitForFixedUpdate();
            scriptControlesBus.SetRigidBodiesAsKinematic(false);
            scriptControlesBus.AcertaUltimaPosicao();

            // The bus is reactivated only after it has been placed, and the camera is then
            // switched to the F3 view.
            busaoJogador.SetActive(true);
            scriptMouseOrbit.CameraF3();

            //Fix pós teletransporte
            try
            {
                // Tells the car park pool that the bus has just been repositioned.
                CYVEVIACarParkPool.podeSpawnarPertoPqReposicionouOBus = true;
            }
            catch
            {
            }
        }
        //Tem que atualizar os rootGPS, pq eles tem que trocar de rota tmb
        rootGPS[] objsGPSs = FindObjectsOfType(typeof(rootGPS)) as rootGPS[];
        // Each GPS root in the scene switches to the current line's route, whether or not the bus
        // moved.
        foreach (rootGPS objGPS in objsGPSs)
        {
            objGPS.AtivaSoLinhaAtual();
        }

        //atualiza as luzes da rua no mapa continuo
        Async.Run(MEPCONTROL.AtualizaLuzesDaRua);

        //reativa a origem flutuante
        Camera.main.GetComponent<FloatingOrigin>().enabled = true;

        // Ends the coroutine one frame after the floating origin is re-enabled.
        yield return null;
    }

    public void ClicouCiclarCamerasBotoes()
    {
        scriptMouseOrbit.CamerasBotoesPainelAlterna();
    }

    /// <summary>
    /// Applies a route picked in the dropdown. The continuous map hands off to the coroutine. The
    /// normal map does the same steps inline, with no scene loading and no waiting.
    /// </summary>
    void ConfiguraNovaLinha(string novoEntrypoint)
    {
        //Se é mapa continuo tem que fazer a doideira do continuo
        if (MEPCONTROL.ehMapaContinuo)
        {
            StartCoroutine(MoveOBusaoNoMapaContinuo(novoEntrypoint));
            return;
        }
        //trocando de linha no mapa normal

        try
        {
            //salva pra quando recarregar, usar esse novo entrypoint
            Debug.Log(novoEntrypoint);
            // The entrypoint is saved so it is used again the next time the scene loads.
            PlayerPrefs.SetString("entrypoint", novoEntrypoint);
            // If no entrypoint has this name, the null return makes the next line throw. The outer
            // catch then skips the GPS, itinerary and move steps entirely.
            Transform posicaoDoEntypoint = AtivaSoEsseEntrypoint(novoEntrypoint);
            posicaoDoEntypoint.gameObject.SetActive(true);

            //Tem que atualizar os rootGPS, pq eles tem que trocar de rota tmb
            rootGPS[] objsGPSs = FindObjectsOfType(typeof(rootGPS)) as rootGPS[];
            foreach (rootGPS objGPS in objsGPSs)
            {
                objGPS.AtivaSoLinhaAtual();
            }

            //salva pra nem dar erro o troca itinerario
            PlayerPrefs.SetInt("letreiro", -1);

            // As in the continuous path, the sign is reset to -1 before the itinerary is switched
            // automatically.
            busaoJogador.GetComponent<TrocaItinerario>().TrocaItinerarioAutomatico();

            bool moverOBusao = tgPodeMoverOBusao.isOn;
            if (moverOBusao)
            {
                //tira os passageiros DO BUSÃO ANTIGO
                try
                {
                    Passageiros[] scriptsDeLugares = busaoJogador.GetComponentsInChildren<Passageiros>();
                    foreach (Passageiros scriptDeLugares in scriptsDeLugares)
                    {
                        scriptDeLugares.AcabouDeSair();
                    }
                }
                catch
                {
                }
                // Same teleport order as the coroutine: empty the seats, make the bus kinematic,
                // disable its controllers, then move it. Unlike the coroutine, the bus object
                // stays active and kinematic is dropped in the same frame.
                scriptControlesBus.SetRigidBodiesAsKinematic(true);

                scriptMouseOrbit.enabled = false;
                scriptControlesBus.enabled = false;
                scriptPortas.enabled = false;
                try
                {
                    busaoJogador.GetComponent<EVP.VehicleController>().enabled = false;
                    busaoJogador.GetComponent<EVP.VehicleStandardInputCyvevia>().enabled = false;
                }
                catch
                {
                }
                //posiciona o bus
                busaoJogador.transform.position = posicaoDoEntypoint.position;
                // The rotation is copied too, so the bus faces the way the entrypoint faces.
                busaoJogador.transform.rotation = posicaoDoEntypoint.rotation;

                //Liga de novo e espera fazer a fisica
                scriptMouseOrbit.enabled = true;
                // Controllers are re-enabled before physics is restored, and AcertaUltimaPosicao
                // runs after the body is dynamic again.
                scriptControlesBus.enabled = true;
                scriptPortas.enabled = true;
                try
                {
                    busaoJogador.GetComponent<EVP.VehicleController>().enabled = true;
                    busaoJogador.GetComponent<EVP.VehicleStandardInputCyvevia>().enabled = true;
                }
                catch
                {
                }
                scriptControlesBus.SetRigidBodiesAsKinematic(false);
                scriptControlesBus.AcertaUltimaPosicao();

                //Fix pós teletransporte
                try
                {
                    // Same car park flag as the continuous path, set only when the bus was
                    // actually moved.
                    CYVEVIACarParkPool.podeSpawnarPertoPqReposicionouOBus = true;
                }
                catch
                {
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Shows one door button per door the bus reports, up to three per side. For example, two right
    /// doors and one left door show Dir1, Dir2 and Esq1.
    /// </summary>
    public void MostraEscondeBotoesDasPortas()
    {
        try
        {
            btPortaDir1.SetActive(scriptControlesBus.qtdePortasDireitas >= 1);
            btPortaDir2.SetActive(scriptControlesBus.qtdePortasDireitas >= 2);
            btPortaDir3.SetActive(scriptControlesBus.qtdePortasDireitas >= 3);
            btPortaEsq1.SetActive(scriptControlesBus.qtdePortasEsquerdas >= 1);
            btPortaEsq2.SetActive(scriptControlesBus.qtdePortasEsquerdas >= 2);
            btPortaEsq3.SetActive(scriptControlesBus.qtdePortasEsquerdas >= 3);
        }
        catch
        {
        }
    }
    /// <summary>
    /// Index 0 is the "..." placeholder and is ignored. Otherwise the route name is taken from
    /// textoEntrypoint's text, and the dropdown returns to the placeholder. If this method is wired
    /// to the dropdown's change event, the reset comes back here and stops at the guard.
    /// </summary>
    public void AlterouDropEntrypoints()
    {
        if (dropEntrypoints.value <= 0) return;

        ConfiguraNovaLinha(textoEntrypoint.text);
        dropEntrypoints.value = 0;
    }

    /// <summary>
    /// Shows the on-screen parts that belong to the current scheme and hides the rest. The options
    /// panel of the scheme appears only while ehPraMostrarAjusteControles is true. tilt2 and the
    /// three wheel schemes have no case, so their panels stay as they were.
    /// </summary>
    public void AlteraControleAgora()
    {
        try
        {
            switch (tipoControleEscolhido)
            {
                case tdsControles.tilt1:
                    {
                        objVolante.SetActive(false);
                        objCtrlSetaDir.SetActive(false);
                        objCtrlSetaEsq.SetActive(false);
                        objOpcoesVolante.SetActive(false);
                        objOpcoesTilt.SetActive(ehPraMostrarAjusteControles);
                        objOpcoesSetas.SetActive(false);
                        objOpcoesTeclado.SetActive(false);
                        // Touch schemes show either the progressive slider pedal or the button
                        // pedal, chosen by the flags Awake loaded. The same pattern repeats for
                        // the brake and in the next two cases.
                        if (usarAceleradorProgressivo)
                        {
                            objAceleradorDinamico.SetActive(true);
                            objAcelerador.SetActive(false);
                        }
                        else
                        {
                            objAceleradorDinamico.SetActive(false);
                            objAcelerador.SetActive(true);
                        }
                        if (usarFreioProgressivo)
                        {
                            objFreioDinamico.SetActive(true);
                            objFreio.SetActive(false);
                        }
                        else
                        {
                            objFreioDinamico.SetActive(false);
                            objFreio.SetActive(true);
                        }
                        break;
                    }
                case tdsControles.volanteNaTela:
                    {
                        objVolante.SetActive(true);
                        objCtrlSetaDir.SetActive(false);
                        objCtrlSetaEsq.SetActive(false);
                        objOpcoesSetas.SetActive(false);
                        objOpcoesVolante.SetActive(ehPraMostrarAjusteControles);
                        objOpcoesTilt.SetActive(false);
                        objOpcoesTeclado.SetActive(false);
                        if (usarAceleradorProgressivo)
                        {
                            objAceleradorDinamico.SetActive(true);
                            objAcelerador.SetActive(false);
                        }
                        else
                        {
                            objAceleradorDinamico.SetActive(false);
                            objAcelerador.SetActive(true);
                        }
                        if (usarFreioProgressivo)
                        {
                            objFreioDinamico.SetActive(true);
                            objFreio.SetActive(false);
                        }
                        else
                        {
                            objFreioDinamico.SetActive(false);
                            objFreio.SetActive(true);
                        }
                        break;
                    }
                case tdsControles.setasNaTela:
                    {
                        objVolante.SetActive(false);
                        objCtrlSetaDir.SetActive(true);
                        objCtrlSetaEsq.SetActive(true);
                        objOpcoesSetas.SetActive(ehPraMostrarAjusteControles);
                        objOpcoesVolante.SetActive(false);
                        objOpcoesTilt.SetActive(false);
                        objOpcoesTeclado.SetActive(false);
                        if (usarAceleradorProgressivo)
                        {
                            objAceleradorDinamico.SetActive(true);
                            objAcelerador.SetActive(false);
                        }
                        else
                        {
                            objAceleradorDinamico.SetActive(false);
                            objAcelerador.SetActive(true);
                        }
                        if (usarFreioProgressivo)
                        {
                            objFreioDinamico.SetActive(true);
                            objFreio.SetActive(false);
                        }
                        else
                        {
                            objFreioDinamico.SetActive(false);
                            objFreio.SetActive(true);
                        }
                        break;
                    }
                // The keyboard scheme hides the wheel, the arrows and all four pedal objects, and
                // shows only the keyboard options when asked.
                case tdsControles.teclado:
                    {
                        objVolante.SetActive(false);
                        objCtrlSetaDir.SetActive(false);
                        objCtrlSetaEsq.SetActive(false);
                        objOpcoesSetas.SetActive(false);
                        objOpcoesVolante.SetActive(false);
                        objOpcoesTilt.SetActive(false);
                        objOpcoesTeclado.SetActive(ehPraMostrarAjusteControles);
                        objAceleradorDinamico.SetActive(false);
                        objFreioDinamico.SetActive(false);
                        objAcelerador.SetActive(false);
                        objFreio.SetActive(false);
                        break;
                    }
                // The numeric keypad and both mouse schemes show no touch controls and no options
                // panel.
                case tdsControles.tecladoNumerico:
                    {
                        objVolante.SetActive(false);
                        objCtrlSetaDir.SetActive(false);
                        objCtrlSetaEsq.SetActive(false);
                        objOpcoesSetas.SetActive(false);
                        objOpcoesVolante.SetActive(false);
                        objOpcoesTilt.SetActive(false);
                        objOpcoesTeclado.SetActive(false);
                        objAceleradorDinamico.SetActive(false);
                        objFreioDinamico.SetActive(false);
                        objAcelerador.SetActive(false);
                        objFreio.SetActive(false);
                        break;
                    }
                case tdsControles.mouse:
                    {
                        objVolante.SetActive(false);
                        objCtrlSetaDir.SetActive(false);
                        objCtrlSetaEsq.SetActive(false);
                        objOpcoesSetas.SetActive(false);
                        objOpcoesVolante.SetActive(false);
                        objOpcoesTilt.SetActive(false);
                        objOpcoesTeclado.SetActive(false);
                        objAceleradorDinamico.SetActive(false);
                        objFreioDinamico.SetActive(false);
                        objAcelerador.SetActive(false);
                        objFreio.SetActive(false);
                        break;
                    }
                case tdsControles.mouseETeclado:
                    {
                        objVolante.SetActive(false);
                        objCtrlSetaDir.SetActive(false);
                        objCtrlSetaEsq.SetActive(false);
                        objOpcoesSetas.SetActive(false);
                        objOpcoesVolante.SetActive(false);
                        objOpcoesTilt.SetActive(false);
                        objOpcoesTeclado.SetActive(false);
                        objAceleradorDinamico.SetActive(false);
                        objFreioDinamico.SetActive(false);
                        objAcelerador.SetActive(false);
                        objFreio.SetActive(false);
                        break;
                    }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Maps a dropdown or saved id to a scheme: 0 tilt1, 1 tilt2, 2 volanteNaTela, 3 setasNaTela, 4
    /// teclado, 5 mouse, 6 tecladoNumerico, 7 mouseETeclado, 8 to 10 the three wheels. An id
    /// outside 0 to 10 is still stored but leaves the previous scheme selected.
    /// </summary>
    public void EscolhaControlesAlterou(int numInternoDoContorle)
    {
        tipoControleIdSalvo = numInternoDoContorle;
        switch (tipoControleIdSalvo)
        {
            case 0:
                {
                    tipoControleEscolhido = tdsControles.tilt1;
                    break;
                }
            case 1:
                {
                    tipoControleEscolhido = tdsControles.tilt2;
                    break;
                }
            case 2:
                {
                    tipoControleEscolhido = tdsControles.volanteNaTela;
                    break;
                }
            case 3:
                {
                    tipoControleEscolhido = tdsControles.setasNaTela;
                    break;
                }
            case 4:
                {
                    tipoControleEscolhido = tdsControles.teclado;
                    break;
                }
            case 5:
                {
                    tipoControleEscolhido = tdsControles.mouse;
                    break;
                }
            case 6:
                {
                    tipoControleEscolhido = tdsControles.tecladoNumerico;
                    break;
                }
            case 7:
                {
                    tipoControleEscolhido = tdsControles.mouseETeclado;
                    break;
                }
            case 8:
                {
                    tipoControleEscolhido = tdsControles.volanteLogitech;
                    break;
                }
            case 9:
                {
                    tipoControleEscolhido = tdsControles.volanteThrustmaster;
                    break;
                }
            case 10:
                {
                    tipoControleEscolhido = tdsControles.volanteGenerico;
                    break;
                }
        }
        // The id is written at once, without PlayerPrefs.Save, and then the on-screen controls are
        // refreshed for the new scheme.
        PlayerPrefs.SetInt("tipoControleIdSalvo", tipoControleIdSalvo);
        AlteraControleAgora();
    }
    /// <summary>
    /// Opens or closes the control settings. Opening hides the camera joystick and the normal
    /// overlay, enables colour correction, and closes the extras, functions and door panels. Either
    /// way it refreshes the scheme's controls, saves everything and flushes PlayerPrefs to disk.
    /// </summary>
    public void AtivaDesativaDropdownControles()
    {
        try
        {

            ehPraMostrarAjusteControles = !ehPraMostrarAjusteControles;
            objDropControles.SetActive(ehPraMostrarAjusteControles);
            joystickCameras.SetActive(!ehPraMostrarAjusteControles);
            desativarAoPausar.SetActive(!ehPraMostrarAjusteControles);
            // Colour correction is on exactly while the settings are shown. AtivaPausa uses the
            // same component for the pause screen.
            componenteColorCorrectionCurves.enabled = ehPraMostrarAjusteControles;
            grupoBotoesExtras.SetActive(false);
            grupoBotoesFuncoesBusao.SetActive(false);
            grupoBotoesPortas.SetActive(false);
            AlteraControleAgora();
        }
        catch
        {
        }
        SalvaControles();
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Toggles the shared FPS flag, which SalvaControles stores, and shows or hides the FPS text to
    /// match.
    /// </summary>
    public void ClicouBotaoMostrarEsconderFPS()
    {
        MEPCONTROL.mostrarInfo = !MEPCONTROL.mostrarInfo;
        objTextoFPS.SetActive(MEPCONTROL.mostrarInfo);
    }
    /// <summary>
    /// Each call cycles the interface through three levels: 0 fully visible, 1 faint at alpha 0.15,
    /// and 2 hidden at alpha 0. Starting from 2, one call wraps back to 0.
    /// </summary>
    public void AtivaDesativaUI()
    {
        mostrarInterface++;
        if (mostrarInterface > 2)
        {
            mostrarInterface = 0;
        }
        // Only the alpha of each image in botoesDaUI changes. The buttons stay active, so at alpha
        // 0 they are invisible but present.
        foreach (Image imgAlfaBotao in botoesDaUI)
        {
            try
            {
                Color c = imgAlfaBotao.color;
                switch (mostrarInterface)
                {
                    case 0:
                        {
                            c.a = 1.0f;
                            break;
                        }
                    case 1:
                        {
                            c.a = 0.15f;
                            break;
                        }
                    case 2:
                        {
                            c.a = 0.0f;
                            break;
                        }
                }
                imgAlfaBotao.color = c;
            }
            catch
            {
            }
        }
        // Levels 0 and 1 restore the FPS text and GPS map to their own flags. Level 2 hides both,
        // whatever the flags say.
        switch (mostrarInterface)
        {
            case 0:
                {
                    try
                    {
                        objTextoFPS.SetActive(MEPCONTROL.mostrarInfo);
                    }
                    catch
                    {
                    }
                    try
                    {
                        objMapaGPS.SetActive(ehPraMostrarMapaGPS);
                    }
                    catch
                    {
                    }
                    break;
                }
            case 1:
                {
                    try
                    {
                        objTextoFPS.SetActive(MEPCONTROL.mostrarInfo);
                    }
                    catch
                    {
                    }
                    try
                    {
                        objMapaGPS.SetActive(ehPraMostrarMapaGPS);
                    }
                    catch
                    {
                    }
                    break;
                }
            case 2:
                {
                    try
                    {
                        objTextoFPS.SetActive(false);
                    }
                    catch
                    {
                    }
                    try
                    {
                        objMapaGPS.SetActive(false);
                    }
                    catch
                    {
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// These two set whether the orbit script may move the camera, for example while a finger is on
    /// a camera control.
    /// </summary>
    public void LiberaMoverCameraSim()
    {
        scriptMouseOrbit.podeMoverCamera = true;
    }
    public void LiberaMoverCameraNao()
    {
        scriptMouseOrbit.podeMoverCamera = false;
    }
    /// <summary>
    /// Mesh renderers switched off together by MostraPartesExternas. Each is toggled in its own
    /// try, so one missing entry does not stop the rest.
    /// </summary>
    [Space]
    public MeshRenderer[] objsOcultarCamF1;
    public void MostraPartesExternas(bool ehPraMostrar)
    {
        foreach (MeshRenderer objOcultarCamF1 in objsOcultarCamF1)
        {
            try
            {
                objOcultarCamF1.enabled = ehPraMostrar;
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Shows or hides the player's driver model. An unassigned reference is ignored.
    /// </summary>
    [Space]
    public GameObject objMotoristaJogador;
    public void MostraMotorista(bool ehPraMostrar)
    {
        try
        {
            this.objMotoristaJogador.SetActive(ehPraMostrar);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Current custom destination sign. -1 means none, and TrocaLetreiro never lets it go below -1.
    /// </summary>
    [HideInInspector]
    public int idLetreiroAtual = -1;
    /// <summary>
    /// Steps the sign index by i and stores it under the letreiro key, then applies it through
    /// TrocaItinerario. From -1, one step up gives 0, and a step down from -1 stays at -1.
    /// </summary>
    void TrocaLetreiro(int i)
    {
        idLetreiroAtual += i;
        if (idLetreiroAtual < -1)
        {
            idLetreiroAtual = -1;
        }
        //Cria a pasta de html se a pessoa estiver tentando usar
        try
        {
            // For indices 0 to 9, a folder named after the index is created under
            // persistentDataPath/dest if it is missing, for example dest/3 for index 3.
            if (idLetreiroAtual > -1 && idLetreiroAtual < 10)
            {
                string caminhoHtmlBase = Application.persistentDataPath + "/dest/" +
                   idLetreiroAtual.ToString();
                if (!System.IO.Directory.Exists(caminhoHtmlBase))
                {
                    System.IO.Directory.CreateDirectory(caminhoHtmlBase);
                }
            }
        }
        catch
        {
        }
        try
        {
            // If the itinerary call throws, the index goes back to -1. The letreiro key keeps the
            // value already written.
            PlayerPrefs.SetInt("letreiro", idLetreiroAtual);
            busaoJogador.GetComponent<TrocaItinerario>().TrocaItinerarioAutomatico();
        }
        catch
        {
            idLetreiroAtual = -1;
        }
    }
    public void TrocaLetreiroAcima()
    {
        TrocaLetreiro(1);
    }
    public void TrocaLetreiroAbaixo()
    {
        TrocaLetreiro(-1);
    }

    public void GiraCameraEsquerda()
    {
        scriptMouseOrbit.RotacionaPraEsquerda();
    }

    public void GiraCameraDireita()
    {
        scriptMouseOrbit.RotacionaPraDireita();
    }
    public void SetFovInterno()
    {
        Camera.main.fieldOfView = MEPCONTROL.tempFOVinterior;
    }

    public void SetFovExterno()
    {
        Camera.main.fieldOfView = MEPCONTROL.tempFOVexterior;
    }

    public void SetCameraMotorista()
    {
        scriptMouseOrbit.CameraF1();
    }

    /// <summary>
    /// Snaps back to the driver camera, but only when the current camera is the internal or the
    /// dashboard-buttons camera.
    /// </summary>
    public void ResetCameraInternaAgora()
    {
        if (MouseOrbitCSHARP.CYVEVIA_SelCamera == MouseOrbitCSHARP.TipoCamera.camInterna || MouseOrbitCSHARP.CYVEVIA_SelCamera == MouseOrbitCSHARP.TipoCamera.camBotoesPainel)
        {
            scriptMouseOrbit.CameraF1();
        }
    }

    /// <summary>
    /// Cycles views: the internal camera goes to F2, the camSalao camera goes to F3, and any other
    /// camera goes to F1.
    /// </summary>
    public void TrocaCameras()
    {
        if (MouseOrbitCSHARP.CYVEVIA_SelCamera == MouseOrbitCSHARP.TipoCamera.camInterna)
        {
            scriptMouseOrbit.CameraF2();
        }
        else if (MouseOrbitCSHARP.CYVEVIA_SelCamera == MouseOrbitCSHARP.TipoCamera.camSalao)
        {
            scriptMouseOrbit.CameraF3();
        }
        else
        {
            scriptMouseOrbit.CameraF1();
        }
    }
    public void ToqueLimpadores()
    {
        scriptControlesBus.ClicouLimpadores();
    }
    public void ToqueSetaDireita()
    {
        scriptControlesBus.ClicouSetaDireita();
    }

    public void ToqueSetaEsquerda()
    {
        scriptControlesBus.ClicouSetaEsquerda();
    }

    public void TocaFreioDeMao()
    {
        scriptControlesBus.ClicouFreioDeMao();
    }

    public void TocaPortaDir1()
    {
        scriptPortas.AbreFechaPortaDir1();
    }

    public void TocaPortaDir2()
    {
        scriptPortas.AbreFechaPortaDir2();
    }

    public void TocaPortaDir3()
    {
        scriptPortas.AbreFechaPortaDir3();
    }

    public void TocaPortaDir4()
    {
        scriptPortas.AbreFechaPortaDir4();
    }

    public void TocaPortaEsq1()
    {
        scriptPortas.AbreFechaPortaEsq1();
    }

    public void TocaPortaEsq2()
    {
        scriptPortas.AbreFechaPortaEsq2();
    }

    public void TocaPortaEsq3()
    {
        scriptPortas.AbreFechaPortaEsq3();
    }

    public void TocaPortaEsq4()
    {
        scriptPortas.AbreFechaPortaEsq4();
    }

    public void TocaMarchaN()
    {
        scriptControlesBus.ClicouMarchaN();
    }
    public void TocaMarchaD()
    {
        scriptControlesBus.ClicouMarchaD();
    }
    public void TocaMarchaR()
    {
        scriptControlesBus.ClicouMarchaR();
    }

    /// <summary>
    /// Manual gear taps go to the gearbox input script, and each one is ignored when that script is
    /// not assigned.
    /// </summary>
    public void TocaMarchaManual1()
    {
        if (scriptInputVPP != null)
        {
            scriptInputVPP.TocaMarcha1();

        }
    }
    public void TocaMarchaManual2()
    {
        if (scriptInputVPP != null)
        {
            scriptInputVPP.TocaMarcha2();

        }
    }
    public void TocaMarchaManual3()
    {
        if (scriptInputVPP != null)
        {
            scriptInputVPP.TocaMarcha3();

        }
    }
    public void TocaMarchaManual4()
    {
        if (scriptInputVPP != null)
        {
            scriptInputVPP.TocaMarcha4();

        }
    }
    public void TocaMarchaManual5()
    {
        if (scriptInputVPP != null)
        {
            scriptInputVPP.TocaMarcha5();

        }
    }
    public void TocaMarchaManual6()
    {
        if (scriptInputVPP != null)
        {
            scriptInputVPP.TocaMarcha6();

        }
    }
    public void TocaMarchaManualN()
    {
        if (scriptInputVPP != null)
        {
            scriptInputVPP.TocaMarchaN();

        }
    }
    public void TocaMarchaManualR()
    {
        if (scriptInputVPP != null)
        {
            scriptInputVPP.TocaMarchaR();

        }
    }

    public void TocaFarolBaixo()
    {
        scriptControlesBus.ClicouFarolBaixo();
    }

    public void TocaFarolAlto()
    {
        scriptControlesBus.ClicouFarolAlto();
    }

    public void TocaPiscaAlerta()
    {
        scriptControlesBus.ClicouPiscaAlerta();
    }
    public void TocaArCondicionado()
    {
        scriptControlesBus.ClicouArCondicionado();
    }
    /// <summary>
    /// One tap opens or closes both passenger window groups.
    /// </summary>
    public void TocaJanelasPassageiros()
    {
        scriptControlesBus.ClicouAbrirJanelasAWBK();
        scriptControlesBus.ClicouAbrirJanelasAWFR();
    }

    public void TocaJanelasMotorista()
    {
        scriptControlesBus.ClicouAbrirJanelasAWD();
    }
    public void TocaTampoesTeto()
    {
        scriptControlesBus.ClicouAbrirTampoesAEM1();
    }
    public void TocaParasol()
    {
        scriptControlesBus.ClicouAbrirParasolASU();
    }

    /// <summary>
    /// One tap toggles all three interior light circuits.
    /// </summary>
    public void TocaLuzesInternas()
    {
        scriptControlesBus.ClicouLuzInterna1();
        scriptControlesBus.ClicouLuzInterna2();
        scriptControlesBus.ClicouLuzInterna3();
    }

    public void TocaLigaDesligaOnibus()
    {
        scriptControlesBus.ClicouLigaDesligaOnibus();
    }

    /// <summary>
    /// Takes the colour correction and blur from the main camera each time this component is
    /// enabled. AtivaPausa and AtivaDesativaDropdownControles use them afterwards.
    /// </summary>
    void OnEnable()
    {
        //Captura o Color Correction Curves
        componenteColorCorrectionCurves = Camera.main.GetComponent<ColorCorrectionCurves>();

        //Capturo o BlurOptimized pra quando pausar
        componenteBlur = Camera.main.GetComponent<BlurOptimized>();
    }

    /// <summary>
    /// Loads build scene 0 on its own, which destroys this object and triggers the save in
    /// OnDestroy.
    /// </summary>
    public void BotaoHome()
    {
        SceneManager.LoadScene(0, LoadSceneMode.Single);
    }

    public void BotaoSair()
    {
        Application.Quit();
    }


    public Slider objSliderRotSol;
    public Slider objSliderIluminacao;
    public Slider sliderAngulo;
    public Slider veloVolta;
    public Slider sensibilidadeSetas;
    public Toggle toggleDesativarSensibilidadeSetas;
    public Slider sensibilidadeTeclado;
    public Slider sensibilidadeTecladoCenter;
    public Toggle toggleDesativarSensibilidadeTeclado;
    public GameObject objSol;

    public GameObject joystickCameras;


    public Toggle tgPodeMoverOBusao;

    /// <summary>
    /// Images whose alpha AtivaDesativaUI cycles.
    /// </summary>
    public Image[] botoesDaUI;

    private ColorCorrectionCurves componenteColorCorrectionCurves;
    private BlurOptimized componenteBlur;

    /// <summary>
    /// The active scheme is static, so every instance and any other script see the same selection.
    /// </summary>
    public static tdsControles tipoControleEscolhido;
    public static int tipoControleIdSalvo = 0;

    /// <summary>
    /// Static throttle value from 0 to 1, written by whichever scheme branch Update runs.
    /// </summary>
    public static float inputAcelerador = 0;

    // Kept from frame to frame, so the tilt steering eases toward the device's angle.
    float m_SteerValue = 0.0f;

    /// <summary>
    /// Steers from the device's sideways tilt. The tilt reading is clamped, stripped of its dead
    /// zone, shaped by a cube, eased toward over time, and finally scaled into the -1 to 1 steering
    /// range.
    /// </summary>
    void AplicaControleVolanteTilt()
    {
        float accelInput = 0.0f;
        float m_MaxTiltAngle = sldMaxTiltDeviceAngle.value;
        float m_DeadZone = sldDeadZone.value;
        float m_SmoothPow = 3.0f;
        float m_SteerLerpSpeed = sldLerpSpeed.value;
        float m_TargetSteerAngle = sldMaxTargetAngle.value; //por padrao, 20 deveria ser o valor maximo conforme o volante de script. Mas temos uma variavel agora. Ela é ajustável.
        // The normalised acceleration's x axis is clamped to ±m_MaxTiltAngle. With the default
        // 0.9, a reading of 0.5 stays 0.5.
        accelInput = Mathf.Clamp(Input.acceleration.normalized.x, -m_MaxTiltAngle, m_MaxTiltAngle);

        // Remove input inside dead zone and normalize
        float normAccelInput = Mathf.Pow(Mathf.Clamp(Mathf.Abs(accelInput) - m_DeadZone, 0.0f, m_MaxTiltAngle) / (m_MaxTiltAngle - m_DeadZone), m_SmoothPow) * m_MaxTiltAngle;
        // accelInput is within ±max, so max/accelInput always has magnitude 1 or more, and the
        // clamp leaves just its sign. For 0.5: the dead zone gives 0.45, divided by 0.85 gives
        // 0.529, cubed gives 0.148, and times 0.9 gives 0.133, then times +1. A reading of 0 makes
        // normAccelInput 0, so the result is 0.
        float finalAccelInput = Mathf.Clamp(m_MaxTiltAngle / accelInput, -1.0f, 1.0f) * normAccelInput;

        // Interpolate towards accel input for smoothness
        m_SteerValue = Mathf.Lerp(m_SteerValue, finalAccelInput, m_SteerLerpSpeed * Time.deltaTime);

        // Normalize steer angle to +-1 range and allow for a bit more than 90 turns in either direction
        inputVolante = m_SteerValue / m_MaxTiltAngle * m_TargetSteerAngle;

        // With the default target angle of 90, the steering value is multiplied by 100 (90/0.9).
        // Any eased value above 0.01 therefore saturates at full lock, which is why the clamp here
        // matters.
        if (inputVolante > 1f)
        {
            inputVolante = 1f;
        }
        else if (inputVolante < -1f)
        {
            inputVolante = -1f;
        }
    }

    /// <summary>
    /// The on-screen wheel's static angle is used directly, clamped to ±1.
    /// </summary>
    void AplicaControleVolanteVolante()
    {
        inputVolante = SteeringWheel.angle;

        if (inputVolante > 1f)
        {
            inputVolante = 1f;
        }
        else if (inputVolante < -1f)
        {
            inputVolante = -1f;
        }
    }
    float fValueSetas = 0;
    /// <summary>
    /// With sensitivity disabled, steering jumps straight to the arrow target. Otherwise it eases
    /// toward it.
    /// </summary>
    void AplicaControleVolanteSetas()
    {
        if (toggleDesativarSensibilidadeSetas.isOn)
        {
            inputVolante = inputVolanteTemp;
        }
        else
        {
            float velocidadeSetas = 0f;
            // The velocity starts at 0 on every call, and the smoothing time is the slider value
            // times the frame time. With a slider of 10 at 60 FPS, that is about 0.17 seconds.
            inputVolante = Mathf.SmoothDamp(inputVolante, inputVolanteTemp, ref velocidadeSetas, sensibilidadeSetas.value * Time.deltaTime);
        }
    }

    /// <summary>
    /// The progressive modes read the pedal slider positions. Otherwise the throttle comes from the
    /// Accelerator button's value, and the brake becomes all-or-nothing.
    /// </summary>
    void AplicaAceleradorFreioMobile()
    {
        if (usarAceleradorProgressivo)
        {
            inputAcelerador = sliderAcelerador.value;
        }
        else
        {
            inputAcelerador = Accelerator.acceleration;
        }

        if (usarFreioProgressivo)
        {
            inputFreio = sliderFreio.value;

        }
        else
        {
            // The brake button reports -1 while pressed, which becomes full brake here. Any other
            // value releases it.
            if (Brake.brake == -1f)
            {
                inputFreio = 1.0f;
            }
            else
            {
                inputFreio = 0.0f;
            }
        }
    }

    /// <summary>
    /// Each frame, touch pedals are drained, then, unless the console is open, global keys are
    /// handled and the current scheme writes the static inputs.
    /// </summary>
    void Update()
    {
        //diminui o valor dos inputs dinamicos
        if (tipoControleEscolhido == tdsControles.tilt1 || tipoControleEscolhido == tdsControles.tilt2 || tipoControleEscolhido == tdsControles.volanteNaTela || tipoControleEscolhido == tdsControles.setasNaTela)
        {
            // In touch schemes, a released progressive pedal falls by 5 per second. A slider at 1
            // reaches 0 about 0.2 seconds after release.
            if (usarAceleradorProgressivo)
            {
                if (podeResetarAceleradorDinamico)
                {
                    sliderAcelerador.value = Mathf.Clamp01(sliderAcelerador.value - Time.deltaTime * 5f);
                }
                else
                {
                    contadorResetaAceleradorDinamico = 0;
                }
            }
            if (usarFreioProgressivo)
            {
                if (podeResetarFreioDinamico)
                {
                    sliderFreio.value = Mathf.Clamp01(sliderFreio.value - Time.deltaTime * 5f);
                }
                else
                {
                    contadorResetaAceleradorDinamico = 0;
                }
            }
        }

        // While the console is open, none of the following runs, so the static inputs keep their
        // last values.
        if (!CyveviaCanvasPC.consoleAtivo)
        {
            //Toca a buzina caso esteja tocando, pq pode parar se os players ficarem off
            try
            {
                // The horn state is re-sent every frame so the sound continues for as long as
                // Buzina reports it playing.
                scriptControlesBus.TocaBuzina(Buzina.buzinaTocando);
            }
            catch
            {
            }

            // These checks form an else-if chain, so at most one of these actions fires per frame,
            // the first match in this order.
            if (Input.GetButtonUp(CyveviaInputConstants.strPause))
            {
                ClicouPausaDespausa();
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strCamera1))
            {
                TrocaCameras();
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strCamera2))
            {
                GiraCameraEsquerda();
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strCamera3))
            {
                GiraCameraDireita();
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strExtraControls))
            {
                CliqueBotaoExtras();
            }
            else if (MEPCONTROL.apertandoTeclaModificadoraGeral() && Input.GetKeyUp(KeyCode.Space))
            {
                AtivaDesativaUI();
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strCustomDisplayUp))
            {
                TrocaLetreiroAcima();
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strCustomDisplayDown))
            {
                TrocaLetreiroAbaixo();
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strAltKeyAndMouseControl))
            {
                // One key swaps between the keyboard scheme (id 4) and the mouse scheme (id 5). In
                // any other scheme, the key does nothing.
                if (tipoControleEscolhido == tdsControles.teclado)
                {
                    EscolhaControlesAlterou(5);
                }
                else if (tipoControleEscolhido == tdsControles.mouse)
                {
                    EscolhaControlesAlterou(4);
                }
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strControlSelection))
            {
                AtivaDesativaDropdownControles();
            }
            else if (Input.GetKeyUp(KeyCode.Y))
            {
                // Y with either Shift toggles the extra info. Y alone toggles the FPS display.
                if (Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift))
                {
                    MEPCONTROL.mostrarInfoExtra = !MEPCONTROL.mostrarInfoExtra;
                }
                else
                {
                    ClicouBotaoMostrarEsconderFPS();
                }
            }
            else if (Input.GetButtonUp(CyveviaInputConstants.strWeatherAndClimate))
            {
                MostraOcultaControlesEnviro();
            }
            else if (!MEPCONTROL.apertandoTeclaModificadoraGeral() && Input.GetButtonUp(CyveviaInputConstants.strResetCam))
            {
                // Reset-camera fires only when the general modifier key is not held, so the same
                // button can carry another action with the modifier.
                ResetCameraInternaAgora();
            }

            // The clutch button sets the clutch fully on or off. The generic wheel branch below
            // can override it from its axis.
            if (Input.GetButton(CyveviaInputConstants.strClutch))
            {
                inputEmbreagem = 1f;
            }
            else
            {
                inputEmbreagem = 0f;
            }

            switch (tipoControleEscolhido)
            {
                case tdsControles.tilt1:
                    {
                        AplicaControleVolanteTilt();
                        AplicaAceleradorFreioMobile();
                        break;
                    }
                case tdsControles.teclado:
                    {
                        // The keyboard sensitivity sliders are pushed into the shared input
                        // constants every frame, so slider changes take effect immediately.
                        CyveviaInputConstants.usarSensibilidadeTeclado = !toggleDesativarSensibilidadeTeclado.isOn;
                        CyveviaInputConstants.tecladoMovementRate = sensibilidadeTeclado.value;
                        CyveviaInputConstants.tecladoAutoCenterRate = sensibilidadeTecladoCenter.value;

                        // Save game input directly to input manager bus class
                        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
                        {
                            // The raw key direction is -1, 1 or 0. With sensitivity on, the value
                            // below replaces it.
                            inputVolante = -1.0f;
                        }
                        else if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
                        {
                            inputVolante = 1.0f;
                        }
                        else
                        {
                            inputVolante = 0;
                        }

                        // Unity's Mathf.Sign returns 1 for 0. With a rate of 0.25, holding D from
                        // centre follows the same-sign path and reaches full lock in 4 seconds.
                        // Holding A from centre or from the right uses the opposite-sign path at
                        // movement plus centring speed, 0.5 per second.
                        if (CyveviaInputConstants.usarSensibilidadeTeclado)
                        {

                            if (Mathf.Abs(inputVolante) < 0.01f)
                            {
                                m_steerValue = Mathf.MoveTowards(m_steerValue, 0, CyveviaInputConstants.tecladoAutoCenterRate * Time.deltaTime);
                            }
                            else if (Mathf.Sign(m_steerValue) == Mathf.Sign(inputVolante))
                            {
                                // Both branches move toward ±1 and never overshoot, because
                                // MoveTowards stops at its target.
                                m_steerValue = Mathf.MoveTowards(m_steerValue, Mathf.Sign(inputVolante), CyveviaInputConstants.tecladoMovementRate * Time.deltaTime);
                            }
                            else
                            {
                                m_steerValue = Mathf.MoveTowards(m_steerValue, Mathf.Sign(inputVolante), (CyveviaInputConstants.tecladoAutoCenterRate + CyveviaInputConstants.tecladoMovementRate) * Time.deltaTime);
                            }
                            // After this, inputVolante holds the smoothed value, while
                            // m_steerValue keeps it for the next frame.
                            inputVolante = m_steerValue;
                        }

                        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
                        {
                            inputAcelerador = 1.0f;
                        }
                        else
                        {
                            inputAcelerador = 0;
                        }

                        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
                        {
                            inputFreio = 1f;
                        }
                        else
                        {
                            inputFreio = 0;
                        }

                        break;
                    }
                case tdsControles.tecladoNumerico:
                    {

                        // Keypad 8 gives 80% throttle, or full throttle while keypad plus is also
                        // held. Keypad 2 brakes fully.
                        if (Input.GetKey(KeyCode.Keypad8))
                        {
                            if (Input.GetKey(KeyCode.KeypadPlus))
                            {
                                inputAcelerador = 1.0f;
                            }
                            else
                            {
                                inputAcelerador = 0.80f;
                            }
                        }
                        else
                        {
                            inputAcelerador = 0;
                        }

                        if (Input.GetKey(KeyCode.Keypad2))
                        {
                            inputFreio = 1.0f;
                        }
                        else
                        {
                            inputFreio = 0;
                        }

                        if (Input.GetKey(KeyCode.Keypad4))
                        {
                            // The wheel turns 1 a second, whatever the frame rate.
                            inputVolante -= 1f * Time.deltaTime;
                            inputVolante = Mathf.Clamp(inputVolante, -1f, 1f);

                        }
                        else if (Input.GetKey(KeyCode.Keypad6))
                        {
                            inputVolante += 1f * Time.deltaTime;
                            inputVolante = Mathf.Clamp(inputVolante, -1f, 1f);
                        }
                        else if (Input.GetKey(KeyCode.Keypad5))
                        {
                            // Keypad 5 steps the wheel back toward 0 at 1 per second from either
                            // side. Keypad 4 and 6 take priority over it.
                            if (inputVolante > 0)
                            {
                                inputVolante -= 1f * Time.deltaTime;
                            }
                            else if (inputVolante < 0)
                            {
                                inputVolante += 1f * Time.deltaTime;
                            }
                            if (inputVolante != 0)
                            {
                                inputVolante = Mathf.Clamp(inputVolante, -1f, 1f);
                            }
                        }
                        // A final clamp keeps the value inside ±1 on every path, including when no
                        // keypad key is pressed.
                        inputVolante = Mathf.Clamp(inputVolante, -1f, 1f);

                        break;
                    }

                case tdsControles.mouse:
                    {

                        // In the pure mouse scheme, the arrow keys rotate the camera instead of
                        // steering.
                        if (Input.GetKeyUp(KeyCode.LeftArrow))
                        {
                            GiraCameraEsquerda();
                        }
                        else if (Input.GetKeyUp(KeyCode.RightArrow))
                        {
                            GiraCameraDireita();
                        }

                        // Save game input directly to input manager bus class
                        PegaMouseCyvevia();
                        // Pointer above centre gives throttle and below centre gives brake, each
                        // clamped to 0 to 1. For example, sentidoAvanca of -0.4 gives 0 throttle
                        // and 0.4 brake.
                        inputVolante = Mathf.Clamp(sentidoGira, -1, 1);
                        inputAcelerador = Mathf.Clamp01(sentidoAvanca);
                        inputFreio = Mathf.Clamp01(-sentidoAvanca);
                        break;
                    }
                case tdsControles.mouseETeclado:
                    {
                        // Save game input directly to input manager bus class
                        PegaMouseCyvevia();
                        // Mouse steering is combined with W/S or arrow-key pedals, which are
                        // all-or-nothing.
                        inputVolante = Mathf.Clamp(sentidoGira, -1, 1);
                        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
                        {
                            inputAcelerador = 1.0f;
                        }
                        else
                        {
                            inputAcelerador = 0;
                        }

                        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
                        {
                            inputFreio = 1f;
                        }
                        else
                        {
                            inputFreio = 0;
                        }

                        break;
                    }
                case tdsControles.setasNaTela:
                    {
                        AplicaControleVolanteSetas();
                        AplicaAceleradorFreioMobile();
                        break;
                    }
                case tdsControles.volanteNaTela:
                    {
                        AplicaControleVolanteVolante();
                        AplicaAceleradorFreioMobile();
                        break;
                    }
                // Axes come from the input manager and are clamped to their ranges. With the brake
                // multiplier active, the product is not clamped again, so a multiplier of 2 turns
                // a half-pressed pedal into 1.0.
                case tdsControles.volanteGenerico:
                    {
                        inputVolante = Mathf.Clamp(Input.GetAxis(CyveviaInputConstants.strJoySteeringWheel), -1f, 1f);
                        inputAcelerador = Mathf.Clamp01(Input.GetAxis(CyveviaInputConstants.strJoyThrottle));
                        inputFreio = Mathf.Clamp01(Input.GetAxis(CyveviaInputConstants.strJoyBrake));
                        if (MEPCONTROL.multiplicadorFreioVolanteAtivado)
                        {
                            inputFreio = inputFreio * MEPCONTROL.multiplicadorFreioVolante;
                        }
                        inputEmbreagem = Mathf.Clamp01(Input.GetAxis(CyveviaInputConstants.strJoyClutch));

                        break;
                    }
            }//case
            // Runs every frame the console is closed, so the gear highlight follows the gearbox
            // whatever the scheme.
            AtualizaBotoesCambioManual();
        } //se pode aplicar o input global
    }//void update

    /// <summary>
    /// Hides both engine buttons together. Missing references are ignored.
    /// </summary>
    public void DesativaBotoesLigaDesligaMotor()
    {
        try
        {
            botaoLigaMotor.SetActive(false);
            botaoDesligaMotor.SetActive(false);
        }
        catch
        {
        }
    }
    /// <summary>
    /// For manual gearboxes, the engaged gear's normal button is hidden and its "Ativo" copy is
    /// shown. All the other gears show their normal buttons.
    /// </summary>
    void AtualizaBotoesCambioManual()
    {
        try
        {
            if (ehCambioManual)
            {
                // Gear codes: -1 reverse, 0 neutral, 1 to 6 forward. For example, 3 hides
                // btManual3 and shows btManual3Ativo. Any other value changes nothing.
                switch (scriptControlesBus.busMarchaManual)
                {
                    case -1:
                        {
                            btManualR.SetActive(false);
                            btManualN.SetActive(true);
                            btManual1.SetActive(true);
                            btManual2.SetActive(true);
                            btManual3.SetActive(true);
                            btManual4.SetActive(true);
                            btManual5.SetActive(true);
                            btManual6.SetActive(true);

                            btManualRAtivo.SetActive(true);
                            btManualNAtivo.SetActive(false);
                            btManual1Ativo.SetActive(false);
                            btManual2Ativo.SetActive(false);
                            btManual3Ativo.SetActive(false);
                            btManual4Ativo.SetActive(false);
                            btManual5Ativo.SetActive(false);
                            btManual6Ativo.SetActive(false);
                            break;
                        }
                    case 0:
                        {
                            btManualR.SetActive(true);
                            btManualN.SetActive(false);
                            btManual1.SetActive(true);
                            btManual2.SetActive(true);
                            btManual3.SetActive(true);
                            btManual4.SetActive(true);
                            btManual5.SetActive(true);
                            btManual6.SetActive(true);

                            btManualRAtivo.SetActive(false);
                            btManualNAtivo.SetActive(true);
                            btManual1Ativo.SetActive(false);
                            btManual2Ativo.SetActive(false);
                            btManual3Ativo.SetActive(false);
                            btManual4Ativo.SetActive(false);
                            btManual5Ativo.SetActive(false);
                            btManual6Ativo.SetActive(false);
                            break;
                        }
                    case 1:
                        {
                            btManualR.SetActive(true);
                            btManualN.SetActive(true);
                            btManual1.SetActive(false);
                            btManual2.SetActive(true);
                            btManual3.SetActive(true);
                            btManual4.SetActive(true);
                            btManual5.SetActive(true);
                            btManual6.SetActive(true);

                            btManualRAtivo.SetActive(false);
                            btManualNAtivo.SetActive(false);
                            btManual1Ativo.SetActive(true);
                            btManual2Ativo.SetActive(false);
                            btManual3Ativo.SetActive(false);
                            btManual4Ativo.SetActive(false);
                            btManual5Ativo.SetActive(false);
                            btManual6Ativo.SetActive(false);
                            break;
                        }
                    case 2:
                        {
                            btManualR.SetActive(true);
                            btManualN.SetActive(true);
                            btManual1.SetActive(true);
                            btManual2.SetActive(false);
                            btManual3.SetActive(true);
                            btManual4.SetActive(true);
                            btManual5.SetActive(true);
                            btManual6.SetActive(true);

                            btManualRAtivo.SetActive(false);
                            btManualNAtivo.SetActive(false);
                            btManual1Ativo.SetActive(false);
                            btManual2Ativo.SetActive(true);
                            btManual3Ativo.SetActive(false);
                            btManual4Ativo.SetActive(false);
                            btManual5Ativo.SetActive(false);
                            btManual6Ativo.SetActive(false);
                            break;
                        }
                    case 3:
                        {
                            btManualR.SetActive(true);
                            btManualN.SetActive(true);
                            btManual1.SetActive(true);
                            btManual2.SetActive(true);
                            btManual3.SetActive(false);
                            btManual4.SetActive(true);
                            btManual5.SetActive(true);
                            btManual6.SetActive(true);

                            btManualRAtivo.SetActive(false);
                            btManualNAtivo.SetActive(false);
                            btManual1Ativo.SetActive(false);
                            btManual2Ativo.SetActive(false);
                            btManual3Ativo.SetActive(true);
                            btManual4Ativo.SetActive(false);
                            btManual5Ativo.SetActive(false);
                            btManual6Ativo.SetActive(false);
                            break;
                        }
                    case 4:
                        {
                            btManualR.SetActive(true);
                            btManualN.SetActive(true);
                            btManual1.SetActive(true);
                            btManual2.SetActive(true);
                            btManual3.SetActive(true);
                            btManual4.SetActive(false);
                            btManual5.SetActive(true);
                            btManual6.SetActive(true);

                            btManualRAtivo.SetActive(false);
                            btManualNAtivo.SetActive(false);
                            btManual1Ativo.SetActive(false);
                            btManual2Ativo.SetActive(false);
                            btManual3Ativo.SetActive(false);
                            btManual4Ativo.SetActive(true);
                            btManual5Ativo.SetActive(false);
                            btManual6Ativo.SetActive(false);
                            break;
                        }
                    case 5:
                        {
                            btManualR.SetActive(true);
                            btManualN.SetActive(true);
                            btManual1.SetActive(true);
                            btManual2.SetActive(true);
                            btManual3.SetActive(true);
                            btManual4.SetActive(true);
                            btManual5.SetActive(false);
                            btManual6.SetActive(true);

                            btManualRAtivo.SetActive(false);
                            btManualNAtivo.SetActive(false);
                            btManual1Ativo.SetActive(false);
                            btManual2Ativo.SetActive(false);
                            btManual3Ativo.SetActive(false);
                            btManual4Ativo.SetActive(false);
                            btManual5Ativo.SetActive(true);
                            btManual6Ativo.SetActive(false);
                            break;
                        }
                    case 6:
                        {
                            btManualR.SetActive(true);
                            btManualN.SetActive(true);
                            btManual1.SetActive(true);
                            btManual2.SetActive(true);
                            btManual3.SetActive(true);
                            btManual4.SetActive(true);
                            btManual5.SetActive(true);
                            btManual6.SetActive(false);

                            btManualRAtivo.SetActive(false);
                            btManualNAtivo.SetActive(false);
                            btManual1Ativo.SetActive(false);
                            btManual2Ativo.SetActive(false);
                            btManual3Ativo.SetActive(false);
                            btManual4Ativo.SetActive(false);
                            btManual5Ativo.SetActive(false);
                            btManual6Ativo.SetActive(true);
                            break;
                        }
                }//switch
            }//eh cambio manual
        }
        catch
        {
        }
    }

    /// <summary>
    /// Objects shown only while paused and objects hidden while paused, switched together by
    /// AtivaPausa.
    /// </summary>
    public GameObject ativarAoPausar;
    public GameObject desativarAoPausar;

    /// <summary>
    /// Pausing enables blur and colour correction, freezes game time with timeScale 0, and swaps
    /// the paused and unpaused objects. Unpausing reverses each step and restores timeScale to 1.
    /// </summary>
    void AtivaPausa(bool pausar)
    {
        componenteColorCorrectionCurves.enabled = pausar;
        componenteBlur.enabled = pausar;
        if (pausar)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
        this.ativarAoPausar.SetActive(pausar);
        this.desativarAoPausar.SetActive(!pausar);
    }

    /// <summary>
    /// The Pause key first closes the control settings if they are open, then closes the console if
    /// it is active, and only otherwise toggles the pause and runs a garbage collection.
    /// </summary>
    void ClicouPausaDespausa()
    {
        if (ehPraMostrarAjusteControles)
        {
            AtivaDesativaDropdownControles();
        }
        else if (CyveviaCanvasPC.consoleAtivo)
        {
            CyveviaCanvasPC.consoleAtivo = false;
        }
        else
        {
            taPausado = !taPausado;
            AtivaPausa(taPausado);
            System.GC.Collect();
        }
    }
    //Essa muda de pagina ou estado de pausa
    public static bool taPausado = false;

    /// <summary>
    /// Pointer handlers for the progressive pedals. Touching stops the drain in Update, and
    /// releasing lets the slider fall back to 0.
    /// </summary>
    public void SliderAceleraTocou()
    {
        podeResetarAceleradorDinamico = false;
    }
    public void SliderAceleraSoltou()
    {
        podeResetarAceleradorDinamico = true;
    }
    public void SliderFreiaTocou()
    {
        podeResetarFreioDinamico = false;
    }
    public void SliderFreiaSoltou()
    {
        podeResetarFreioDinamico = true;
    }

    /// <summary>
    /// The seat and view adjustment buttons pass their direction argument straight to the bus
    /// controls script.
    /// </summary>
    public void BtAjusteBancoGiroHorizontal(int sentido)
    {
        scriptControlesBus.SetBancoGiroHoriozntal(sentido);
    }

    public void BtAjusteBancoGiroVertical(int sentido)
    {
        scriptControlesBus.SetBancoGiroVertical(sentido);
    }

    public void BtAjusteBancoVaiProsLados(int sentido)
    {
        scriptControlesBus.SetBancoLados(sentido);
    }

    public void BtAjusteBancoFOV(int sentido)
    {
        scriptControlesBus.SetBancoAjusteFOV(sentido);
    }

    public void BtAjusteBancoFrenteTras(int sentido)
    {
        scriptControlesBus.SetBancoFrenteTras(sentido);
    }

    public void BtAjusteBancoCimaBaixo(int sentido)
    {
        scriptControlesBus.SetBancoCimaBaixo(sentido);
    }

    public void BtAjusteBancoSalvaPosicao()
    {
        scriptControlesBus.SalvaBancoPosicoes();
    }

    /// <summary>
    /// Testing a position and closing the screen both just hide the seat panel. Neither saves, so
    /// BtAjusteBancoSalvaPosicao must be pressed to keep a change.
    /// </summary>
    public void BtAjusteBancoTestaPosicao()
    {
        grupoBotoesPosicaoBancoMotorista.SetActive(false);
    }
    public void BtAjusteBancoFechaTela()
    {
        grupoBotoesPosicaoBancoMotorista.SetActive(false);
    }

    /// <summary>
    /// Reloading and resetting the seat are both left entirely to the bus controls script.
    /// </summary>
    public void BtAjusteBancoRecarregaUltimoSave()
    {
        scriptControlesBus.LoadBancoPosicoes();
    }

    public void BtAjusteBancoReset()
    {
        scriptControlesBus.ResetBancoPosicoes();
    }
}

/*
 * Drives a bus built by MontaOnibus through each control scheme and checks that keyboard keys,
 * on-screen buttons, the touch wheel, device tilt and manual gears reach the vehicle controller's
 * inputs and the bus's lights, sounds and gauges. Each test saves a control type in PlayerPrefs,
 * builds the bus while adjusting parts in the callback passed to MontaOnibus, advances the host
 * with Host.Step and then asserts on the resulting state. Most tests end by requiring Host.Errors
 * to be empty, so any error logged along the way fails them. The last two tests build a bare
 * GameObject instead, to check the automatic/manual switch and the engine force that follows the
 * gear.
 */
using UnityEngine;
using Xunit;

public class DirigirTests : CenaDoOnibus
{
    [Fact]
    public void TecladoDirigeOOnibusEVP()
    {
        // The saved control type is written before MontaOnibus, so it is already in place when the
        // bus is built.
        PlayerPrefs.SetInt("tipoControleIdSalvo", 4);
        MontaOnibus(CYVEVIAControlesBus.tipoControleCarro.EVP5, () =>
        {
            // The two speedometer marker points get fixed rotations so the needle assertion below
            // can compare against a known midpoint of -90 degrees.
            bus.pntVelocidadeMeio.transform.localRotation = Quaternion.Euler(0, 0, -90);
            bus.pntVelocidadeMax.transform.localRotation = Quaternion.Euler(0, 0, -180);
            // The engine needs a clip, here one second of silence at 22050 Hz, for its AudioSource
            // to be playing later in the test.
            bus.GetComponent<EVP.VehicleAudioCyvevia>().engine.somMotor = AudioClip.Create("motor", 22050, 1, 22050, false);
        });
        var somMotor = bus.GetComponent<EVP.VehicleAudioCyvevia>();
        var veiculo = bus.GetComponent<EVP.VehicleController>();
        // Half of maxSpeedForward is applied along the bus's forward axis, so after one step the
        // needle should sit on the midpoint marker and the bus should read 50 km/h, rounded to
        // whole units.
        bus.corpoRigido.velocity = bus.transform.forward * veiculo.maxSpeedForward / 2;
        Host.Step();
        Assert.Equal(Quaternion.Euler(0, 0, -90), bus.transformPntVelocidade.localRotation);
        Assert.Equal(50, bus.speedkmh, 0);
        // Velocity is cleared so that the input checks below start from rest.
        bus.corpoRigido.velocity = Vector3.zero;
        Assert.True(bus.onibusLigado);
        Assert.Equal(1, bus.NDR);

        Host.SetKey(KeyCode.W, true);
        Host.SetKey(KeyCode.A, true);
        // Twenty steps give the steering time to move away from zero; the test only checks that
        // steerInput is negative, not how large it is.
        Host.Step(20);
        Assert.Equal(1, veiculo.throttleInput);
        Assert.True(veiculo.steerInput < 0);
        Assert.Equal(1, bus.busAcelerador);
        // The bus's own accelerator and steer values mirror the controller's inputs.
        Assert.Equal(veiculo.steerInput, bus.busSteer);
        Host.SetKey(KeyCode.A, false);

        // W is still held, so once NDR switches to 2 the same key gives a throttle of -1 and
        // drives the bus backwards.
        Aperta(CyveviaInputConstants.strAutomaticReverse);
        Assert.Equal(2, bus.NDR);
        Assert.Equal(-1, veiculo.throttleInput);
        Host.Step(30);
        Assert.True(bus.luzDeReAtivada);

        Host.SetKey(KeyCode.W, false);
        Host.SetKey(KeyCode.S, true);
        // Holding S while pressing the handbrake sets both the brake and the handbrake inputs to
        // full.
        Aperta(CyveviaInputConstants.strHandbrake);
        Assert.Equal(1, veiculo.brakeInput);
        Assert.Equal(1, veiculo.handbrakeInput);
        Host.Step(30);
        Assert.True(bus.luzDeFreioMaisForteAtivada);

        Aperta(CyveviaInputConstants.strHighBeam);
        Aperta(CyveviaInputConstants.strLowBeam);
        Aperta(CyveviaInputConstants.strInternalLights1);
        Aperta(CyveviaInputConstants.strLeftBlinker);
        Assert.True(bus.farolAltoAceso);
        Assert.True(bus.setaEsquerdaAtivada);
        Assert.True(bus.objluzFarolAlto.activeSelf && bus.objluzFarolBaixo.activeSelf && bus.objLuzInternaUnicaMobile.activeSelf);
        // While the bus is on, the engine sound is playing and the simulated rpm is above zero.
        Assert.True(somMotor.GetComponent<AudioSource>().isPlaying);
        Assert.True(somMotor.simulatedEngineRpm > 0);

        // The electric toggle switches the whole bus off: lights, lamp objects and engine sound
        // all go out and the rpm drops to 0.
        Aperta(CyveviaInputConstants.strTurnOnElectric);
        Assert.False(bus.onibusLigado);
        Assert.False(bus.farolAltoAceso);
        Assert.False(bus.objluzFarolAlto.activeSelf || bus.objluzFarolBaixo.activeSelf || bus.objLuzInternaUnicaMobile.activeSelf);
        Assert.False(somMotor.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, somMotor.simulatedEngineRpm);
        // With the bus off, holding W again must leave the throttle at 0.
        Host.SetKey(KeyCode.W, true);
        Host.Step(2);
        Assert.Equal(0, veiculo.throttleInput);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void BotoesDoMotorEMarchasManuaisNoOnibusVPP()
    {
        PlayerPrefs.SetInt("tipoControleIdSalvo", 4);
        // The manual-gearbox preference shows the numbered and R gear buttons and hides the D
        // button.
        PlayerPrefs.SetInt("usarCambioManual", 1);
        MontaOnibus(CYVEVIAControlesBus.tipoControleCarro.VPPRO, () => Camera.main.gameObject.AddComponent<MEPCONTROL>());
        Assert.True(controles.btManual1.activeSelf && controles.btManualR.activeSelf);
        Assert.False(controles.botaoMarchaD.activeSelf);
        // The bus's VPP input component is handed to the controls by hand before the engine
        // buttons are built.
        controles.scriptInputVPP = bus.GetComponent<VPStandardInputCyvevia>();
        Host.Build(() =>
        {
            foreach (var botao in new[] { controles.botaoLigaMotor, controles.botaoDesligaMotor })
                botao.AddComponent<UnityEngine.UI.Image>();
            controles.botaoLigaMotor.AddComponent<BotaoLigaMotor>();
            controles.botaoDesligaMotor.AddComponent<BotaoDesligaMotor>();
        });
        Host.Step();
        Assert.False(bus.motorLigado);
        // The bus starts with the engine off and the handbrake fully on.
        Assert.Equal(1, bus.busFreioDeMao);

        // The start button is pressed and then released a few steps later; the engine counts as
        // started only after both events.
        Host.Pointer(controles.botaoLigaMotor, UnityEngine.EventSystems.EventTriggerType.PointerDown);
        Host.Step(3);
        Host.Pointer(controles.botaoLigaMotor, UnityEngine.EventSystems.EventTriggerType.PointerUp);
        Host.Step(3);
        Assert.True(bus.motorLigado);

        // Third gear plus the up arrow gives gear 3 and full accelerator after three steps.
        controles.TocaMarchaManual3();
        Host.SetKey(KeyCode.UpArrow, true);
        Host.Step(3);
        Assert.Equal(3, bus.busMarchaManual);
        Assert.Equal(1, bus.busAcelerador);
        // Switching to R turns the reversing light on after 30 steps.
        controles.TocaMarchaManualR();
        Host.Step(30);
        Assert.True(bus.luzDeReAtivada);

        Host.Pointer(controles.botaoDesligaMotor, UnityEngine.EventSystems.EventTriggerType.PointerDown);
        Host.Step(3);
        Assert.False(bus.motorLigado);
        // Pressing the stop button also clears the static pressed flag of the start button.
        Assert.False(BotaoLigaMotor.botaoLigaMotorTahApertado);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ControlesDeToqueVolanteAceleradorFreioEBuzina()
    {
        PlayerPrefs.SetInt("tipoControleIdSalvo", 2);
        // The locals are filled inside the build callback so they can be used after the bus
        // exists.
        GameObject acelerador = null, freio = null, buzina = null;
        MontaOnibus(CYVEVIAControlesBus.tipoControleCarro.EVP5, () =>
        {
            // The horn clip is found by reference among all AudioSources at the end of the test.
            bus.somBuzina = AudioClip.Create("buzina", 100, 1, 22050, false);
            controles.objVolante.AddComponent<UnityEngine.UI.Image>();
            controles.objVolante.AddComponent<SteeringWheel>();
            // The wheel centre is at (100, 100); the press at (200, 100) followed by a pointer
            // move to (100, 0) sweeps a quarter turn around that centre, and the test expects a
            // steerInput of 0.25.
            controles.objVolante.transform.position = new Vector3(100, 100, 0);
            acelerador = controles.objAcelerador;
            acelerador.AddComponent<UnityEngine.UI.Image>();
            acelerador.AddComponent<Accelerator>();
            freio = controles.objFreio;
            freio.AddComponent<Brake>();
            // The horn is a separate GameObject that is not a child of the controls.
            buzina = new GameObject("buzina", typeof(Buzina));
        });
        Host.Step();
        var veiculo = bus.GetComponent<EVP.VehicleController>();

        Host.SetMousePosition(new Vector3(200, 100, 0));
        Host.Pointer(controles.objVolante, UnityEngine.EventSystems.EventTriggerType.PointerDown);
        Host.SetMousePosition(new Vector3(100, 0, 0));
        Host.Pointer(acelerador, UnityEngine.EventSystems.EventTriggerType.PointerDown);
        Host.Pointer(buzina, UnityEngine.EventSystems.EventTriggerType.PointerDown);
        Host.Step(80);
        Assert.Equal(0.25f, veiculo.steerInput, 3);
        Assert.Equal(1, veiculo.throttleInput);
        Assert.Contains(Object.FindObjectsOfType<AudioSource>(), a => a.clip == bus.somBuzina && a.isPlaying);

        Host.Pointer(controles.objVolante, UnityEngine.EventSystems.EventTriggerType.PointerUp);
        Host.Pointer(acelerador, UnityEngine.EventSystems.EventTriggerType.PointerUp);
        Host.Pointer(buzina, UnityEngine.EventSystems.EventTriggerType.PointerUp);
        // Releasing everything and pressing the brake must return steering and throttle to 0
        // within 30 steps and stop the horn.
        Host.Pointer(freio, UnityEngine.EventSystems.EventTriggerType.PointerDown);
        Host.Step(30);
        Assert.Equal(0, veiculo.steerInput, 3);
        Assert.Equal(0, veiculo.throttleInput);
        Assert.Equal(1, veiculo.brakeInput);
        Assert.DoesNotContain(Object.FindObjectsOfType<AudioSource>(), a => a.clip == bus.somBuzina && a.isPlaying);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SetasNaTelaViramEnquantoApertadas()
    {
        PlayerPrefs.SetInt("tipoControleIdSalvo", 3);
        MontaOnibus(CYVEVIAControlesBus.tipoControleCarro.EVP5);
        var veiculo = bus.GetComponent<EVP.VehicleController>();
        Host.Pointer(controles.objCtrlSetaEsq, UnityEngine.EventSystems.EventTriggerType.PointerDown);
        Host.Step(30);
        // The left on-screen arrow must push steering past -0.5 while it is held.
        Assert.True(veiculo.steerInput < -0.5f);
        Host.Pointer(controles.objCtrlSetaEsq, UnityEngine.EventSystems.EventTriggerType.PointerUp);
        Host.Pointer(controles.objCtrlSetaDir, UnityEngine.EventSystems.EventTriggerType.PointerDown);
        Host.Step(60);
        Assert.True(veiculo.steerInput > 0.5f);
        Host.Pointer(controles.objCtrlSetaDir, UnityEngine.EventSystems.EventTriggerType.PointerUp);
        // After release, 60 steps bring the steering back to 0 within two decimals.
        Host.Step(60);
        Assert.Equal(0, veiculo.steerInput, 2);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ArCondicionadoSoComOsSeusSonsEApagaComAEletrica()
    {
        PlayerPrefs.SetInt("tipoControleIdSalvo", 4);
        MontaOnibus(CYVEVIAControlesBus.tipoControleCarro.EVP5, () =>
        {
            bus.somArCondicionado1 = AudioClip.Create("ar1", 22050, 1, 22050, false);
            bus.somArCondicionado2 = AudioClip.Create("ar2", 22050, 1, 22050, false);
            // Exhaust smoke is left empty; the final error check shows the bus runs without it.
            bus.fumacaEscapamento = null;
        });
        // A clip counts as playing if any AudioSource in the scene holds it and is playing.
        bool tocando(AudioClip som) => System.Array.Exists(Object.FindObjectsOfType<AudioSource>(), a => a.clip == som && a.isPlaying);
        Aperta(CyveviaInputConstants.strAirConditioning);
        Assert.True(tocando(bus.somArCondicionado1));

        // Turning the electrics off must silence both air-conditioning clips, not just the one
        // that was started.
        Aperta(CyveviaInputConstants.strTurnOnElectric);
        Assert.False(tocando(bus.somArCondicionado1) || tocando(bus.somArCondicionado2));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void VolanteSalvoSemVolanteNaCenaDeixaOTecladoNoOnibus()
    {
        PlayerPrefs.SetInt("tipoControleIdSalvo", (int)CyveviaMobileControls.tdsControles.volanteLogitech);
        MontaOnibus(CYVEVIAControlesBus.tipoControleCarro.VPPRO, () =>
        {
            var canvasPC = new GameObject("CanvasPC").AddComponent<CyveviaCanvasPC>();
            // The PC canvas is opened with two menus marked as open while the saved control is a
            // steering wheel that the scene lacks.
            MenuPrincipal.Liga(canvasPC);
            canvasPC.tdsMenusAbertos = new[] { canvasPC.menuControles, canvasPC.menuAjustesBusao };
        });
        // Without a wheel device, the VPP keyboard input stays enabled.
        Assert.True(bus.GetComponent<VPStandardInputCyvevia>().enabled);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void InclinarOAparelhoViraOVolanteAosPoucos()
    {
        PlayerPrefs.SetInt("tipoControleIdSalvo", (int)CyveviaMobileControls.tdsControles.tilt1);
        // The slider's maxValue is set to 90 so the tilt-to-steer range is known.
        MontaOnibus(CYVEVIAControlesBus.tipoControleCarro.EVP5, () => controles.sldMaxTargetAngle.maxValue = 90);
        var veiculo = bus.GetComponent<EVP.VehicleController>();
        // The device is tilted sideways by 0.2 g; after two steps steering has only just begun,
        // which shows it ramps instead of jumping.
        Host.SetAcceleration(new Vector3(0.2f, -0.98f, 0));
        Host.Step(2);
        Assert.InRange(veiculo.steerInput, 0.005f, 0.05f);
        Host.Step(300);
        // After 300 more steps the steering settles at 0.49.
        Assert.Equal(0.49f, veiculo.steerInput, 2);
    }

    [Fact]
    public void CambioManualDeixaSoAFisicaVPP()
    {
        // usarBusManual is static, so the finally block puts it back even when an assertion fails,
        // keeping it from leaking into other tests.
        MEPCONTROL.usarBusManual = true;
        try
        {
            GameObject onibus = null;
            Host.Build(() =>
            {
                onibus = new GameObject("onibus", typeof(Rigidbody), typeof(EVP.VehicleController), typeof(EVP.VehicleAudioCyvevia),
                    typeof(EVP.VehicleStandardInputCyvevia), typeof(VPVehicleController), typeof(VPStandardInputCyvevia));
                // The controls are added disabled; AlternaAutoManualRT is what acts on this object
                // during the step.
                onibus.AddComponent<CYVEVIAControlesBus>().enabled = false;
                var alterna = onibus.AddComponent<AlternaAutoManualRT>();
                alterna.rodasEVP = new GameObject("rodasEVP");
                alterna.rodasVPP = new GameObject("rodasVPP");
            });
            Host.Step();
            var controlesBus = onibus.GetComponent<CYVEVIAControlesBus>();
            // Manual mode selects VPPRO, removes the EVP controller and the EVP wheel object,
            // keeps the VPP controller and then removes AlternaAutoManualRT itself.
            Assert.True(controlesBus.ehCambioManual);
            Assert.Equal(CYVEVIAControlesBus.tipoControleCarro.VPPRO, controlesBus.scriptCarroTipo);
            Assert.Null(onibus.GetComponent<EVP.VehicleController>());
            Assert.Null(GameObject.Find("rodasEVP"));
            Assert.NotNull(onibus.GetComponent<VPVehicleController>());
            Assert.Null(onibus.GetComponent<AlternaAutoManualRT>());
        }
        finally
        {
            MEPCONTROL.usarBusManual = false;
        }
    }

    [Fact]
    public void ForcaDoMotorSegueAMarchaPelaVelocidade()
    {
        EVP.VehicleController veiculo = null;
        Host.Build(() =>
        {
            var onibus = new GameObject("onibus", typeof(Rigidbody));
            veiculo = onibus.AddComponent<EVP.VehicleController>();
            veiculo.maxSpeedForward = 30;
            veiculo.maxDriveForce = 6000;
            onibus.AddComponent<EVP.VehicleAudioCyvevia>();
            // The vehicle starts with a drive force of 6000 and a top speed of 30;
            // CyveviaEVP5AlteraForcaBusao changes that force according to the gear the audio
            // component reports.
            onibus.AddComponent<CyveviaEVP5AlteraForcaBusao>();
        });
        Host.Step();
        var audio = veiculo.GetComponent<EVP.VehicleAudioCyvevia>();
        // At rest the gear is 0 and the force stays at the configured 6000.
        Assert.Equal(0, audio.m_gear);
        Assert.Equal(6000, veiculo.maxDriveForce);

        veiculo.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 2);
        Host.Step();
        // At 2 along Z the gear is 1; its force is kept to compare with the higher gear.
        Assert.Equal(1, audio.m_gear);
        float forcaPrimeira = veiculo.maxDriveForce;

        veiculo.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 18);
        Host.Step();
        // At 18 the gear is 5, the force drops below first gear's, and the rpm sits above idle.
        Assert.Equal(5, audio.m_gear);
        Assert.True(veiculo.maxDriveForce < forcaPrimeira);
        Assert.True(audio.simulatedEngineRpm > audio.engine.idleRpm);
    }
}

using UnityEngine;
using Xunit;

public class DirigirTests : Cena
{
    CYVEVIAControlesBus bus;
    CyveviaMobileControls controles;

    void MontaOnibus(CYVEVIAControlesBus.tipoControleCarro tipo)
    {
        Host.Build(() =>
        {
            var onibus = new GameObject("onibus") { tag = "Player" };
            var corpo = onibus.AddComponent<Rigidbody>();
            onibus.AddComponent<BoxCollider>();
            if (tipo == CYVEVIAControlesBus.tipoControleCarro.EVP5)
            {
                onibus.AddComponent<EVP.VehicleController>();
                onibus.AddComponent<EVP.VehicleAudioCyvevia>();
                onibus.AddComponent<EVP.VehicleStandardInputCyvevia>();
            }
            else
            {
                onibus.AddComponent<VPVehicleController>();
                onibus.AddComponent<VPAudio>();
                onibus.AddComponent<VPStandardInputCyvevia>();
            }
            bus = onibus.AddComponent<CYVEVIAControlesBus>();
            bus.corpoRigido = corpo;
            bus.scriptCarroTipo = tipo;
            MenuPrincipal.Liga(bus);
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();
            camera.AddComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>();
            camera.AddComponent<UnityStandardAssets.ImageEffects.BlurOptimized>();
            var orbita = camera.AddComponent<MouseOrbitCSHARP>();
            orbita.Target = onibus.transform;
            orbita.PosicaoCamF1 = bus.posicaoCamF1;
            controles = new GameObject("Canvas").AddComponent<CyveviaMobileControls>();
            MenuPrincipal.Liga(controles);
            controles.busaoJogador = onibus;
            controles.scriptControlesBus = bus;
            controles.scriptMouseOrbit = orbita;
            bus.scriptMobileControls = controles;
        });
        Host.Step();
    }

    [Fact]
    public void TecladoDirigeOOnibusEVP()
    {
        PlayerPrefs.SetInt("tipoControleIdSalvo", 4);
        MontaOnibus(CYVEVIAControlesBus.tipoControleCarro.EVP5);
        var veiculo = bus.GetComponent<EVP.VehicleController>();
        Assert.True(bus.onibusLigado);
        Assert.Equal(1, bus.NDR);

        Host.SetKey(KeyCode.W, true);
        Host.SetKey(KeyCode.A, true);
        Host.Step(20);
        Assert.Equal(1, veiculo.throttleInput);
        Assert.True(veiculo.steerInput < 0);
        Assert.Equal(1, bus.busAcelerador);
        Assert.Equal(veiculo.steerInput, bus.busSteer);
        Host.SetKey(KeyCode.A, false);

        Aperta(CyveviaInputConstants.strAutomaticReverse);
        Assert.Equal(2, bus.NDR);
        Assert.Equal(-1, veiculo.throttleInput);
        Host.Step(30);
        Assert.True(bus.luzDeReAtivada);

        Host.SetKey(KeyCode.W, false);
        Host.SetKey(KeyCode.S, true);
        Aperta(CyveviaInputConstants.strHandbrake);
        Assert.Equal(1, veiculo.brakeInput);
        Assert.Equal(1, veiculo.handbrakeInput);
        Host.Step(30);
        Assert.True(bus.luzDeFreioMaisForteAtivada);

        Aperta(CyveviaInputConstants.strHighBeam);
        Aperta(CyveviaInputConstants.strLeftBlinker);
        Assert.True(bus.farolAltoAceso);
        Assert.True(bus.setaEsquerdaAtivada);

        Aperta(CyveviaInputConstants.strTurnOnElectric);
        Assert.False(bus.onibusLigado);
        Assert.False(bus.farolAltoAceso);
        Host.SetKey(KeyCode.W, true);
        Host.Step(2);
        Assert.Equal(0, veiculo.throttleInput);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void BotoesDoMotorEMarchasManuaisNoOnibusVPP()
    {
        PlayerPrefs.SetInt("tipoControleIdSalvo", 4);
        MontaOnibus(CYVEVIAControlesBus.tipoControleCarro.VPPRO);
        controles.ehCambioManual = true;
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
        Assert.Equal(1, bus.busFreioDeMao);

        Host.Pointer(controles.botaoLigaMotor, UnityEngine.EventSystems.EventTriggerType.PointerDown);
        Host.Step(3);
        Host.Pointer(controles.botaoLigaMotor, UnityEngine.EventSystems.EventTriggerType.PointerUp);
        Host.Step(3);
        Assert.True(bus.motorLigado);

        controles.TocaMarchaManual3();
        Host.SetKey(KeyCode.UpArrow, true);
        Host.Step(3);
        Assert.Equal(3, bus.busMarchaManual);
        Assert.Equal(1, bus.busAcelerador);
        controles.TocaMarchaManualR();
        Host.Step(30);
        Assert.True(bus.luzDeReAtivada);

        Host.Pointer(controles.botaoDesligaMotor, UnityEngine.EventSystems.EventTriggerType.PointerDown);
        Host.Step(3);
        Assert.False(bus.motorLigado);
        Assert.False(BotaoLigaMotor.botaoLigaMotorTahApertado);
        Assert.Empty(Host.Errors);
    }
}

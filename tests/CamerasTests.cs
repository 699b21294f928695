/*
 * Drives the camera scripts on a built bus: cycling views with the camera inputs and the panel
 * button, mirror cameras following the saved options, and Backspace switching which bus the orbit
 * camera targets.
 */
using UnityEngine;
using Xunit;

public class CamerasTests : CenaDoOnibus
{
    [Fact]
    public void CamerasTrocamESeguemOOnibus()
    {
        MontaOnibus(CYVEVIAControlesBus.tipoControleCarro.EVP5);
        var camera = Camera.main;
        // A non-zero offset, set before the first step, lets the next asserts tell that the
        // internal camera sits on posicaoCamF1 rather than at the bus origin.
        bus.posicaoCamF1.localPosition = new Vector3(-1, 2, 5);
        Host.Step();
        Assert.Equal(MouseOrbitCSHARP.TipoCamera.camInterna, MouseOrbitCSHARP.CYVEVIA_SelCamera);
        Assert.Equal(bus.posicaoCamF1.position, camera.transform.position);
        Assert.True(MEPCONTROL.ehCameraInterna);
        bus.transform.position = new Vector3(40, 0, 30);
        bus.transform.rotation = Quaternion.Euler(0, 90, 0);
        Host.Step();
        // With the bus moved to (40,0,30) and turned 90 degrees, the camera must still match the
        // same local offset, which shows it follows the bus on each step.
        Assert.Equal(bus.transform.TransformPoint(new Vector3(-1, 2, 5)), camera.transform.position);
        // Rotation goes back to identity so the later checks on the world x and z of the orbit
        // cameras hold in an unturned frame.
        bus.transform.rotation = Quaternion.identity;

        Aperta(CyveviaInputConstants.strCamera1);
        Assert.Equal(MouseOrbitCSHARP.TipoCamera.camSalao, MouseOrbitCSHARP.CYVEVIA_SelCamera);
        Assert.Equal(bus.transform.TransformPoint(new Vector3(0, 2.3f, -1)), camera.transform.position);

        Aperta(CyveviaInputConstants.strCamera1);
        Assert.False(MEPCONTROL.ehCameraInterna);
        Assert.Equal(MEPCONTROL.tempFOVexterior, camera.fieldOfView);
        bus.transform.position = new Vector3(100, 0, 50);
        Host.Step();
        // Precision 1 compares to one decimal place. A z below 50 puts the exterior camera behind
        // the bus along -z.
        Assert.Equal(15.3f, Vector3.Distance(camera.transform.position, bus.transform.position), 1);
        Assert.True(camera.transform.position.z < 50);

        Aperta(CyveviaInputConstants.strCamera2);
        Assert.True(camera.transform.position.x > 100);

        // Camera1 pressed from the Camera2 view brings the camera back onto posicaoCamF1.
        Aperta(CyveviaInputConstants.strCamera1);
        Assert.Equal(bus.posicaoCamF1.position, camera.transform.position);
        controles.ClicouCiclarCamerasBotoes();
        Assert.Equal(MouseOrbitCSHARP.TipoCamera.camBotoesPainel, MouseOrbitCSHARP.CYVEVIA_SelCamera);
        Host.Step();
        Assert.True(camera.transform.forward.y < 0);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void EspelhosSeguemAsOpcoes()
    {
        PlayerPrefs.SetInt("retrovisorEsq", 1);
        PlayerPrefs.SetInt("distanciaVisivel", 400);
        PlayerPrefs.SetInt("otimizarEspelhos", 0);
        MontaOnibus(CYVEVIAControlesBus.tipoControleCarro.EVP5);
        Assert.True(bus.camEspEsq.activeSelf);
        Assert.False(bus.camEspDir.activeSelf);
        // A distanciaVisivel of 400 gives 280, so the mirror's far plane is 0.7 of the saved
        // distance in this case.
        Assert.Equal(280, bus.camEspEsq.GetComponent<Camera>().farClipPlane);

        PlayerPrefs.SetInt("otimizarEspelhos", 1);
        Camera espelho = null;
        Host.Build(() =>
        {
            espelho = new GameObject("espelho").AddComponent<Camera>();
            espelho.gameObject.AddComponent<ativadorCamEspelho>();
            var visivel = new GameObject("vidro").AddComponent<AtivaDesativaEspelhoAutomatico>();
            visivel.cameraToDisable = espelho;
        });
        int ligada = 0;
        for (int i = 0; i < 12; i++) { Host.Step(); if (espelho.enabled) ligada++; }
        // With otimizarEspelhos set, the mirror camera is on in exactly 3 of the 12 frames rather
        // than left running.
        Assert.Equal(3, ligada);
        GameObject.Find("vidro").SendMessage("OnBecameInvisible");
        Assert.False(espelho.enabled);
    }

    [Fact]
    public void CameraTrocaDeOnibusComBackspace()
    {
        GameObject[] onibus = new GameObject[2];
        MouseOrbitCSHARP orbita = null;
        Host.Build(() =>
        {
            for (int i = 0; i < 2; i++)
            {
                onibus[i] = new GameObject("onibus" + i);
                var motorista = new GameObject("Motorista").transform;
                // Each bus gets the nesting CamPos/CabecaMotorista/Motorista, built from the
                // innermost object outward by reparenting.
                motorista.SetParent(new GameObject("CabecaMotorista").transform);
                motorista.parent.SetParent(new GameObject("CamPos").transform);
                motorista.parent.parent.SetParent(onibus[i].transform);
            }
            var camera = CameraPrincipal();
            orbita = camera.AddComponent<MouseOrbitCSHARP>();
            var troca = camera.AddComponent<CYVEVIACameraTrocaVeiculo>();
            troca.ListaDeOnibus = onibus;
            troca.ListaDePartesExtras = new GameObject[2];
        });
        Host.Step();
        Assert.Same(onibus[0].transform, orbita.Target);
        Assert.False(onibus[1].activeSelf);
        // The key is held across one step and released across the next, as a single press.
        Host.SetKey(KeyCode.Backspace, true);
        Host.Step();
        Host.SetKey(KeyCode.Backspace, false);
        Host.Step();
        Assert.Same(onibus[1].transform, orbita.Target);
        Assert.True(onibus[1].activeSelf);
        Assert.False(onibus[0].activeSelf);
    }
}

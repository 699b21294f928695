/*
 * Base for bus tests. MontaOnibus builds the bus, main camera and controls canvas inside one
 * Host.Build and links them to each other. It lets a test add more objects through monta in that
 * same build, then steps the host once.
 */
using UnityEngine;

/// <summary>
/// The player's bus as a map scene holds it: the vehicle, CYVEVIAControlesBus with its parts, the
/// main camera with MouseOrbitCSHARP, and the controls canvas.
/// </summary>
public abstract class CenaDoOnibus : Cena
{
    protected CYVEVIAControlesBus bus;
    protected CyveviaMobileControls controles;

    /// <summary>A bus as the player's one is built: its vehicle, and CYVEVIAControlesBus with its parts.</summary>
    protected static CYVEVIAControlesBus Onibus(string nome, CYVEVIAControlesBus.tipoControleCarro tipo)
    {
        var onibus = new GameObject(nome) { tag = "Player" };
        var corpo = onibus.AddComponent<Rigidbody>();
        onibus.AddComponent<BoxCollider>();
        // EVP5 gets the EVP vehicle, audio and input components, and any other type gets the VP
        // ones, so scriptCarroTipo always matches the components added here.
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
        var controle = onibus.AddComponent<CYVEVIAControlesBus>();
        controle.corpoRigido = corpo;
        controle.scriptCarroTipo = tipo;
        MenuPrincipal.Liga(controle);
        // The three mirror objects are read from controle after Liga. Each gets a Camera so tests
        // can read its enabled state and far plane.
        foreach (var espelho in new[] { controle.camEspEsq, controle.camEspDir, controle.camEspMeio })
            espelho.AddComponent<Camera>();
        return controle;
    }

    protected void MontaOnibus(CYVEVIAControlesBus.tipoControleCarro tipo, System.Action monta = null)
    {
        Host.Build(() =>
        {
            bus = Onibus("onibus", tipo);
            var camera = CameraPrincipal();
            camera.AddComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>();
            camera.AddComponent<UnityStandardAssets.ImageEffects.BlurOptimized>();
            var orbita = camera.AddComponent<MouseOrbitCSHARP>();
            // Target and PosicaoCamF1 point the orbit camera at this bus. The lines below then
            // wire the canvas and the bus to each other in both directions.
            orbita.Target = bus.transform;
            orbita.PosicaoCamF1 = bus.posicaoCamF1;
            controles = new GameObject("Canvas").AddComponent<CyveviaMobileControls>();
            MenuPrincipal.Liga(controles);
            controles.busaoJogador = bus.gameObject;
            controles.scriptControlesBus = bus;
            controles.scriptMouseOrbit = orbita;
            bus.scriptMobileControls = controles;
            monta?.Invoke();
        });
        Host.Step();
    }
}

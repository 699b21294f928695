using UnityEngine;

/// <summary>
/// The player's bus as a map scene holds it: the vehicle, CYVEVIAControlesBus with its parts, the
/// main camera with MouseOrbitCSHARP, and the controls canvas.
/// </summary>
public abstract class CenaDoOnibus : Cena
{
    protected CYVEVIAControlesBus bus;
    protected CyveviaMobileControls controles;

    protected void MontaOnibus(CYVEVIAControlesBus.tipoControleCarro tipo, System.Action monta = null)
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
            foreach (var espelho in new[] { bus.camEspEsq, bus.camEspDir, bus.camEspMeio })
                espelho.AddComponent<Camera>();
            var camera = CameraPrincipal();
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
            monta?.Invoke();
        });
        Host.Step();
    }
}

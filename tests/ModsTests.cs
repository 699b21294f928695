/*
 * Builds bus mods from files written under pasta and checks that MEPCONTROL spawns them in place
 * of the player's bus. Each test writes its ini, model and sound files and registers a base prefab
 * built by BaseDoMod. It then builds the map with Mapa, calls a loader, and inspects the spawned
 * bus's position, physics, wheels, lights and sound. ToqueAgeNoNovo finishes each test by checking
 * that the touch controls, first wired to the player's bus, now drive only the mod bus. The
 * resources are always registered before Mapa and the loader call.
 */
using System.IO;
using NAudio.Wave;
using UnityEngine;
using Xunit;

public class ModsTests : CenaDoOnibus
{
    /// <summary>
    /// A box 2 by 3 by 10 built from eight vertices and two quad faces. The mod test expects the
    /// hull mesh to keep all 8 vertices.
    /// </summary>
    const string Cubo = "o casco\nv 0 0 0\nv 2 0 0\nv 2 3 0\nv 0 3 0\nv 0 0 10\nv 2 0 10\nv 2 3 10\nv 0 3 10\nf 1 2 3 4\nf 5 6 7 8\n";
    /// <summary>
    /// A single triangle with three vertices, used for every wheel and for the low beam.
    /// </summary>
    const string Roda = "o roda\nv 0 0 0\nv 0 1 0\nv 0 1 1\nf 1 2 3\n";

    void Escreve(string arquivo, string texto)
    {
        // Missing folders are created first, because paths such as mod/1/... and
        // buses/meubus_arquivos/... are nested under pasta.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(pasta, arquivo)));
        File.WriteAllText(Path.Combine(pasta, arquivo), texto);
    }

    /// <summary>A mod's base bus, as the player's one is built, with the driver's camera point.</summary>
    static GameObject BaseDoMod(string nome, CYVEVIAControlesBus.tipoControleCarro tipo, params System.Type[] tipos) => Host.Prefab(() =>
    {
        var onibus = Onibus(nome, tipo);
        // The control script is disabled in the prefab. The extra component types are those each
        // test's base needs, VeiculoSimples or TrocaItinerario.
        onibus.enabled = false;
        foreach (var t in tipos) onibus.gameObject.AddComponent(t);
        // Each new object is parented one level up in turn, giving bus, then CamPos, then
        // CabecaMotorista, then Motorista.
        var motorista = new GameObject("Motorista").transform;
        motorista.SetParent(new GameObject("CabecaMotorista").transform);
        motorista.parent.SetParent(new GameObject("CamPos").transform);
        motorista.parent.parent.SetParent(onibus.transform);
        return onibus.gameObject;
    });

    /// <summary>
    /// The map with the player's bus, the main camera with MEPCONTROL and the mod loaders, the touch
    /// arrows and accelerator, and an entry point turned 90 degrees.
    /// </summary>
    MEPCONTROL Mapa()
    {
        // Control id 3 is saved before the player's bus is built.
        PlayerPrefs.SetInt("tipoControleIdSalvo", 3);
        MEPCONTROL controle = null;
        MontaOnibus(CYVEVIAControlesBus.tipoControleCarro.EVP5, () =>
        {
            // VeiculoSimples on the player's bus lets the first test check that loading a mod
            // disables it.
            bus.gameObject.AddComponent<VeiculoSimples>();
            var camera = Camera.main.gameObject;
            camera.AddComponent<CarregaBusao>();
            camera.AddComponent<CarregaModBusV1>();
            controle = camera.AddComponent<MEPCONTROL>();
            // The spawned bus must take both this position (100, 0, 50) and this 90-degree turn
            // about Y, as the tests assert.
            controle.entryPoint = new GameObject("garagem").transform;
            controle.entryPoint.position = new Vector3(100, 0, 50);
            controle.entryPoint.rotation = Quaternion.Euler(0, 90, 0);
            // The accelerator object gets an Image and an Accelerator, which the pointer events in
            // ToqueAgeNoNovo are sent to.
            controles.objAcelerador.AddComponent<UnityEngine.UI.Image>();
            controles.objAcelerador.AddComponent<Accelerator>();
        });
        return controle;
    }

    /// <summary>The touch accelerator, left arrow and left blinker act on the new bus and not the old.</summary>
    void ToqueAgeNoNovo(GameObject novo, System.Action comAceleradorApertado)
    {
        Assert.Empty(Host.Errors);
        // The mod bus inherits the entry point's rotation, and the orbit camera now targets it.
        Assert.Equal(Quaternion.Euler(0, 90, 0), novo.transform.rotation);
        Assert.Same(novo.transform, Camera.main.GetComponent<MouseOrbitCSHARP>().Target);
        var novoControle = novo.GetComponent<CYVEVIAControlesBus>();
        // Pointer-down on the accelerator and on the left arrow, plus ToqueSetaEsquerda, are held
        // through 80 steps. The caller's checks then run while both are still pressed.
        Host.Pointer(controles.objAcelerador, UnityEngine.EventSystems.EventTriggerType.PointerDown);
        Host.Pointer(controles.objCtrlSetaEsq, UnityEngine.EventSystems.EventTriggerType.PointerDown);
        controles.ToqueSetaEsquerda();
        Host.Step(80);
        comAceleradorApertado();
        // The old bus's throttle stays at 0 and its blinker stays off, so touch input no longer
        // reaches it.
        Assert.Equal(0, bus.GetComponent<EVP.VehicleController>().throttleInput);
        Assert.True(novoControle.setaEsquerdaAtivada);
        Assert.False(bus.setaEsquerdaAtivada);
        // Both pointers are released and 60 more steps run, so no error may appear after the
        // release either.
        Host.Pointer(controles.objAcelerador, UnityEngine.EventSystems.EventTriggerType.PointerUp);
        Host.Pointer(controles.objCtrlSetaEsq, UnityEngine.EventSystems.EventTriggerType.PointerUp);
        Host.Step(60);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void OnibusDeModMontadoDosArquivosEDirigidoPeloControle()
    {
        // modmepbus.ini only names the models and physics files, which are read from the same mod
        // folder.
        Escreve("mod/1/modmepbus.ini", "busModels=_models.ini\nbusPhysics=_physics.ini\n");
        // The front-left wheel is offset to x -1 and the rear-left wheel to z -6. roda.obj is also
        // used as the low beam model.
        Escreve("mod/1/_models.ini", "; modelos\nmodelBase=casco.obj\nmodelWheelFL=roda.obj\nmodelWheelFL_centerPosX=-1\nmodelWheelRL=roda.obj\nmodelWheelRL_centerPosZ=-6\nmodelLowBeam=roda.obj\n");
        // mepcontrol_torque 3000.7 is asserted back as torque 3000, so the fraction is dropped on
        // load.
        Escreve("mod/1/_physics.ini", "rigidbody_mass=9000\nmepcontrol_torque=3000.7\naxle1_wheelRadius=0.6\nboxCollider_sizeZ=12\n");
        Escreve("mod/1/casco.obj", Cubo);
        Escreve("mod/1/roda.obj", Roda);
        Host.RegisterResource("BUSBASETESTE", BaseDoMod("onibusMod", CYVEVIAControlesBus.tipoControleCarro.EVP5, typeof(VeiculoSimples)));
        var controle = Mapa();
        // Mod "1" is read from mod/1. The spawned bus is then found by its base prefab's name plus
        // "(Clone)".
        controle.CarregaModNumero("1");
        Host.Step();

        var novo = GameObject.Find("onibusMod(Clone)");
        Assert.Equal(new Vector3(100, 0, 50), novo.transform.position);
        // Loading the mod disables the player's VeiculoSimples.
        Assert.False(bus.GetComponent<VeiculoSimples>().enabled);
        Assert.Equal(9000, novo.GetComponent<Rigidbody>().mass);
        Assert.Equal(12, novo.GetComponent<BoxCollider>().size.z);
        // The hull appears as casco/casco and keeps the cube's 8 vertices.
        Assert.Equal(8, novo.transform.Find("casco/casco").GetComponent<MeshFilter>().sharedMesh.vertices.Length);
        var veiculo = novo.GetComponent<VeiculoSimples>();
        Assert.Equal(3000, veiculo.torque);
        Assert.Equal(0.6f, veiculo.ColisorRodas[0].radius);
        // Wheel 0's collider sits at local (-1, 0, 0) from centerPosX=-1. Wheel 2 faces the bus's
        // forward, so the 90-degree entry turn carries over to the wheels.
        Assert.Equal(novo.transform.TransformPoint(new Vector3(-1, 0, 0)), veiculo.ColisorRodas[0].transform.position);
        Assert.Equal(novo.transform.forward, veiculo.ColisorRodas[2].transform.forward);

        ToqueAgeNoNovo(novo, () =>
        {
            // With the accelerator held, rear wheel 2 gets the full 3000 torque, and the left
            // arrow turns front wheel 0 past -30 degrees. Each wheel mesh keeps the same offset
            // from its collider.
            Assert.Equal(3000, veiculo.ColisorRodas[2].motorTorque);
            Assert.True(veiculo.ColisorRodas[0].steerAngle < -30);
            Assert.Equal(veiculo.ColisorRodas[0].transform.position, veiculo.MeshRodas[0].TransformPoint(new Vector3(-1, 0, 0)));
            Assert.Equal(veiculo.ColisorRodas[2].transform.position, veiculo.MeshRodas[2].TransformPoint(new Vector3(0, 0, -6)));
        });
        // The low beam key lights the mod's beam at an emission scale of 1.5.
        Aperta(CyveviaInputConstants.strLowBeam);
        Assert.Equal(1.5f, novo.GetComponent<CYVEVIAControlesBus>().texObjLuzFarolBaixo.GetComponent<Renderer>().material.GetFloat("_EmissionScaleUI"));
    }

    [Fact]
    public void OnibusDeModV1ComRodasSomECambio()
    {
        // A V1 mod: the [config] section of buses/meubus gives baseDir and each part's ini inside
        // meubus_arquivos. [data] and [collision1] give the axle count, the mass and the box size
        // directly.
        Escreve("buses/meubus", "[config]\nbaseDir=meubus_arquivos\nmodels1=modelos.ini\nwheels1=rodas.ini\nsounds1=sons.ini\nengine1auto=cambio.ini\nlights1=luzes.ini\n[mod]\nname=Meu Bus\n[data]\nnumAxles1=2\nmass1=12000\n[collision1]\nsizeX=2.5\nsizeY=3\nsizeZ=12\n");
        Escreve("buses/meubus_arquivos/modelos.ini", "[part1_3ds]\nmodel1=casco.3ds\nmodel1_posY=1\n");
        Escreve("buses/meubus_arquivos/casco.3ds", "3ds");
        Escreve("buses/meubus_arquivos/rodas.ini", "[leftwheel1]\nposX=-2\nposY=1\nposZ=3\nmass=80\nradius=0.55\n");
        Escreve("buses/meubus_arquivos/sons.ini", "[sounds]\nuse_multiple_sounds=0\n[engine_unique]\nfile=motor.wav\nmax_distance=90\n");
        // Colour 255, 102, 0 is asserted as (1, 0.4, 0), which is each channel divided by 255; for
        // example, 102 / 255 = 0.4.
        Escreve("buses/meubus_arquivos/luzes.ini", "[interior_light_1]\ncolorR=255\ncolorG=102\ncolorB=0\n");
        Escreve("buses/meubus_arquivos/cambio.ini", "[engine]\nmax_rpm=2800\n[automatic_gearbox]\nnum_forward_ratios=3\nfwd_ratio_1=3.5\nfwd_ratio_2=2\nfwd_ratio_3=1\n");
        // A silent mono WAV of 800 samples at 8000 Hz, which must come back as the engine clip
        // with the same counts.
        using (var wav = new WaveFileWriter(Path.Combine(pasta, "buses/meubus_arquivos/motor.wav"), new WaveFormat(8000, 16, 1)))
            wav.WriteSamples(new short[800], 0, 800);

        Host.RegisterResource("baseBusMod4x2", BaseDoMod("base4x2", CYVEVIAControlesBus.tipoControleCarro.VPPRO, typeof(TrocaItinerario)));
        var baseMod = (GameObject)Resources.Load("baseBusMod4x2");
        // The registered base is changed inside Host.Prefab. It gets SetupModsCyveviaBus through
        // MenuPrincipal.Liga and an AudioSource child for VPAudio's engine.
        Host.Prefab(() =>
        {
            MenuPrincipal.Liga(baseMod.AddComponent<SetupModsCyveviaBus>());
            var som = baseMod.GetComponent<VPAudio>();
            som.engine.audioSource = new GameObject("motor", typeof(AudioSource)).GetComponent<AudioSource>();
            som.engine.audioSource.transform.SetParent(baseMod.transform);
            return baseMod;
        });
        // The UniFBXCyvevia resource carries UniFBXImport, registered alongside the 3ds model
        // file.
        Host.RegisterResource("UniFBXCyvevia", Host.Prefab(() => new GameObject("UniFBX", typeof(UniFBXImport))));
        Mapa().CarregaModV1("meubus");

        var onibus = GameObject.Find("meubus");
        Assert.Equal(new Vector3(100, 0, 50), onibus.transform.position);
        Assert.Equal(12000, onibus.GetComponent<Rigidbody>().mass);
        Assert.Equal(new Vector3(2.5f, 3, 12), onibus.GetComponent<BoxCollider>().size);
        // model1_posY=1 places the model child, named after the mod's name entry, at local (0, 1,
        // 0).
        Assert.Equal(new Vector3(0, 1, 0), onibus.transform.Find("Meu Bus").localPosition);
        var roda = onibus.GetComponent<SetupModsCyveviaBus>().clLeftWheel1;
        Assert.Equal((80f, 0.55f), (roda.mass, roda.radius));
        Assert.Equal(new Vector3(-2, 1, 3), roda.transform.localPosition);
        var motor = onibus.GetComponent<VPAudio>().engine.audioSource;
        // max_distance=90 reaches the engine source together with the WAV's 800 samples and 8000
        // Hz.
        Assert.Equal((800, 8000, 90f), (motor.clip.samples, motor.clip.frequency, motor.maxDistance));
        var controlador = onibus.GetComponent<VPVehicleController>();
        Assert.Equal(new[] { 3.5f, 2f, 1f }, controlador.gearbox.forwardGearRatios);
        Assert.Equal(2800, controlador.engine.maxRpm);
        Assert.True(onibus.GetComponent<CYVEVIAControlesBus>().ehMod);
        var luz = onibus.GetComponent<SetupModsCyveviaBus>().parentLuzInterna1.GetComponentInChildren<Light>();
        // The interior light culls everything except the IluminacaoBusao layer.
        Assert.Equal(1 << LayerMask.NameToLayer("IluminacaoBusao"), luz.cullingMask);
        Assert.Equal((1f, 0.4f, 0f), (luz.color.r, luz.color.g, luz.color.b));

        // Electric power is switched on first. While the accelerator is held, the new bus's
        // throttle channel must read 10000.
        Aperta(CyveviaInputConstants.strTurnOnElectric);
        ToqueAgeNoNovo(onibus, () => Assert.Equal(10000, controlador.data.Get(VehiclePhysics.Channel.Input, VehiclePhysics.InputData.Throttle)));
    }
}

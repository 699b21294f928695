/*
 * Tests the scenery scripts: objects and renderers that switch with camera distance, Player-tagged
 * trigger volumes, random track pieces and houses, rare objects kept by a draw, and a prop loaded
 * from Resources near the camera and dropped when far away.
 */
using UnityEngine;
using Xunit;

public class CenarioTests : Cena
{
    [Fact]
    public void ObjetosERenderersLigamPertoEDesligamLonge()
    {
        Transform camera = null;
        GameObject casa = null, praca = null;
        MeshRenderer telhado = null;
        Host.Build(() =>
        {
            camera = CameraPrincipal().transform;
            casa = new GameObject("casa", typeof(AtivaOuDesativaViaTriggerPREPARADOR));
            telhado = new GameObject("telhado").AddComponent<MeshRenderer>();
            telhado.transform.SetParent(casa.transform);
            var perto = new GameObject("pracaPerto").AddComponent<CYVEVIAAtivaCenarioPerto>();
            praca = new GameObject("praca");
            perto.objPraAtivar = praca;
            perto.distanciaPraChecar = 300;
        });
        // At 500 units out, the camera is beyond the 300 that pracaPerto checks, so after 150
        // steps both the roof renderer and praca are off.
        camera.position = new Vector3(0, 0, 500);
        Host.Step(150);
        Assert.False(telhado.enabled);
        Assert.False(praca.activeSelf);
        Assert.Equal(30, casa.transform.parent.gameObject.layer);

        // At 50 units, the camera is inside the 300 range, so both come back on.
        camera.position = new Vector3(0, 0, 50);
        Host.Step(150);
        Assert.True(telhado.enabled);
        Assert.True(praca.activeSelf);
    }

    [Fact]
    public void GatilhosDoJogadorLigamEDesligamObjetos()
    {
        GameObject predio = null, bloco = null;
        AtivaDesativaObjetoViaTrigger gatilho = null;
        CYVEVIABlocos blocos = null;
        Host.Build(() =>
        {
            gatilho = new GameObject("gatilho").AddComponent<AtivaDesativaObjetoViaTrigger>();
            gatilho.objPraDesativar = predio = new GameObject("predio");
            blocos = new GameObject("blocos").AddComponent<CYVEVIABlocos>();
            blocos.objetoPraAtivarOuDesativar = bloco = new GameObject("bloco");
        });
        // Made after Host.Build with only a tag and a collider. carro is built the same way but
        // untagged, so its Enter must change nothing.
        var jogador = new GameObject("bus") { tag = "Player" }.AddComponent<BoxCollider>();
        var carro = new GameObject("carro").AddComponent<BoxCollider>();
        // Exit from gatilho turns predio off, while Enter on blocos turns bloco off, so the two
        // scripts act on opposite events.
        Host.Trigger(gatilho.gameObject, jogador, "Exit");
        Host.Trigger(blocos.gameObject, jogador, "Enter");
        Assert.False(predio.activeSelf);
        Assert.False(bloco.activeSelf);
        Host.Trigger(gatilho.gameObject, carro, "Enter");
        Assert.False(predio.activeSelf);
        Host.Trigger(gatilho.gameObject, jogador, "Enter");
        Host.Trigger(blocos.gameObject, jogador, "Exit");
        Assert.True(predio.activeSelf);
        Assert.True(bloco.activeSelf);
    }

    [Fact]
    public void CenarioAleatorioColocaPecasECasas()
    {
        Transform camera = null;
        RandoBaseCenario trecho = null;
        Host.Build(() =>
        {
            camera = CameraPrincipal().transform;
            var predio = Host.Prefab(() => new GameObject("predio"));
            trecho = new GameObject("trecho").AddComponent<RandoBaseCenario>();
            trecho.pontoInicio = new GameObject("inicio").transform;
            trecho.pontoFinal = new GameObject("fim").transform;
            trecho.pontoInicio.SetParent(trecho.transform);
            trecho.pontoFinal.SetParent(trecho.transform);
            trecho.pontoFinal.localPosition = new Vector3(0, 0, 1000);
            var controladora = new GameObject("rando").AddComponent<RandoControladora>();
            controladora.pecasPraSpawnAqui = new[] { Host.Prefab(() => new GameObject("pista")) };
            controladora.objPrediosAltosAqui = new[] { predio };
            controladora.objPrediosNYCAqui = new[] { predio };
            var bairro = new GameObject("bairro").AddComponent<RandoSpawnCasasArea>();
            bairro.mapWidth = bairro.mapHeight = 4;
            bairro.transform.SetParent(new GameObject("cidade").transform);
        });
        Host.Step();
        // bairro is the only object placed under cidade here, so the 17 children expected after
        // one step are bairro plus 16 spawned ones.
        Assert.Equal(17, GameObject.Find("cidade").transform.childCount);
        Assert.Equal(new Vector3(90, 0, 90), GameObject.Find("cidade").transform.GetChild(16).position);
        // The single spawned piece lands at pontoFinal's world position, 1000 along z from the
        // trecho at the origin.
        Assert.Equal(new Vector3(0, 0, 1000), GameObject.Find("pista(Clone)").transform.position);

        // At z 1600 the camera is 600 past the trecho's end. After one step the trecho is
        // destroyed and a single pista clone is left.
        camera.position = new Vector3(0, 0, 1600);
        Host.Step();
        Assert.False(trecho);
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "pista(Clone)");
    }

    [Fact]
    public void ObjetoRaroSoFicaComSorteio()
    {
        GameObject raro = null, sempre = null;
        Host.Build(() =>
        {
            raro = new GameObject("raro", typeof(ApareceDeVezEmNunca));
            // The thresholds sit on either side of the draw so both outcomes are fixed, as the
            // asserts after one step require.
            raro.GetComponent<ApareceDeVezEmNunca>().soFicaSeForMenorQue = -1;
            sempre = new GameObject("sempre", typeof(ApareceDeVezEmNunca));
            sempre.GetComponent<ApareceDeVezEmNunca>().soFicaSeForMenorQue = 10000;
            new GameObject("luzReal", typeof(desativaSeNaoTemRealtimeLights));
        });
        Host.Step();
        Assert.False(raro);
        Assert.True(sempre);
        // GameObject.Find returns null for a destroyed object, so this checks that luzReal was
        // removed, with no light created here.
        Assert.Null(GameObject.Find("luzReal"));
    }

    [Fact]
    public void PropPesadoCarregaPertoESaiLonge()
    {
        Transform camera = null;
        InstanciaObjAsync prop = null;
        // Registered before Host.Build so the resource exists before the prop script can run.
        Host.RegisterResource("props/estatua", Host.Prefab(() => new GameObject("estatua")));
        Host.Build(() =>
        {
            camera = CameraPrincipal().transform;
            prop = new GameObject("pracinha").AddComponent<InstanciaObjAsync>();
            prop.resourcePath = "props/estatua";
            prop.transform.position = new Vector3(10, 0, 0);
        });
        // 100 steps are allowed for the load, and the clone must end up under the prop at zero
        // local offset.
        Host.Step(100);
        var estatua = prop.transform.Find("estatua(Clone)");
        Assert.NotNull(estatua);
        Assert.Equal(Vector3.zero, estatua.localPosition);

        // At 900 units away, 400 steps remove the clone. Moving back to the origin brings a new
        // one after another 400 steps.
        camera.position = new Vector3(0, 0, 900);
        Host.Step(400);
        Assert.Null(prop.transform.Find("estatua(Clone)"));

        camera.position = Vector3.zero;
        Host.Step(400);
        Assert.NotNull(prop.transform.Find("estatua(Clone)"));
    }
}

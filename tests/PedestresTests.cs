/*
 * Drives the pedestrian side of the traffic system through scenes built with Host.Build: pooled
 * walkers spawned on a sidewalk path and sent back, passengers that retarget at a waypoint trigger
 * or vanish when far, a street walker halting at the player, path joining and a seated driver.
 * SoPedestres zeroes the car and bus limits and registers one prefab under every pedestrian
 * resource name. It has to run before Host.Build so the controller fills its pool. Each test then
 * advances with Host.Step and checks the static pools, positions and Host.Errors.
 */
using UnityEngine;
using Xunit;

public class PedestresTests : Cena
{
    /// <summary>Only pedestrians in the traffic, up to maxPeds, from the pool's prefabs.</summary>
    static void SoPedestres(int maxPeds)
    {
        // These keys are read when the controller starts, as the pool count of 2 later shows, so
        // they must be set before Host.Build.
        PlayerPrefs.SetInt("maxCars", 0);
        PlayerPrefs.SetInt("maxPeds", maxPeds);
        PlayerPrefs.SetInt("maxBuses", 0);
        // One prefab serves all four names, so whichever name the controller picks, the walker is
        // built from the same object.
        var pedestre = PassageirosTests.Passageiro();
        foreach (var nome in new[] { "Civilian_Female01", "Civilian_Male03", "Civilian_Male04", "Security_officer_Male01" })
            Host.RegisterResource("pedsAI/" + nome, pedestre);
    }

    [Fact]
    public void PedestresSurgemAndamOCaminhoESaoTiradosLonge()
    {
        SoPedestres(2);
        Host.Build(() =>
        {
            var camera = CameraPrincipal();
            camera.AddComponent<MEPAI_Traffic_System_Controller>();
            WaiPointPeds proximo = null;
            // Points are made from the far end down so each can link to the one already built.
            // calcada2 at z 204 ends the path, calcada1 at 202 points to it, and calcada0 at 200
            // is the spawner pointing to calcada1.
            for (int i = 2; i >= 0; i--)
            {
                var ponto = new GameObject("calcada" + i).AddComponent<WaiPointPeds>();
                ponto.transform.position = new Vector3(0, 0, 200 + 2 * i);
                ponto.nextWayPoint = proximo?.transform;
                ponto.isSpawner = i == 0;
                proximo = ponto;
            }
        });
        Host.Step();
        // After the first step the pool holds exactly maxPeds walkers, and they must not carry a
        // Passageiros component.
        Assert.Equal(2, MEPAI_Traffic_System_Controller.poolPeople.Count);
        Assert.Null(MEPAI_Traffic_System_Controller.poolPeople[0].GetComponent<Passageiros>());

        PedsCYVEVIASegueWayPointSoPedestre andando = null;
        // Polls for up to 2000 steps for a walker past z 200.5, meaning one that has left the
        // spawner at 200 along the path.
        for (int f = 0; f < 2000 && andando == null; f++)
        {
            Host.Step();
            andando = System.Array.Find(Object.FindObjectsOfType<PedsCYVEVIASegueWayPointSoPedestre>(), p => p.transform.position.z > 200.5f);
        }
        Assert.NotNull(andando);
        // A walking pedestrian's Animator must report Speed 1.
        Assert.Equal(1, andando.GetComponent<Animator>().GetFloat("Speed"));
        // After 300 more steps it must be inactive yet still listed in poolPeople, so it was
        // returned rather than destroyed.
        Host.Step(300);
        Assert.False(andando.gameObject.activeSelf);
        Assert.Contains(andando.gameObject, MEPAI_Traffic_System_Controller.poolPeople);

        // calcada2 is moved to z 600 and a walker is spawned straight at 590 aiming for it; within
        // 400 steps that distant walker must be put away too.
        var longe = GameObject.Find("calcada2").transform;
        longe.position = new Vector3(0, 0, 600);
        MEPAI_Traffic_System_Controller.CYVEVIASpawnPedAgora(new Vector3(0, 0, 590), Quaternion.identity, ref longe);
        var distante = System.Array.Find(Object.FindObjectsOfType<PedsCYVEVIASegueWayPointSoPedestre>(), p => p.transform.position.z > 500);
        Assert.NotNull(distante);
        Host.Step(400);
        Assert.False(distante.gameObject.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PassageiroSemDestinoQueChegaAUmPontoDoCaminhoSegueProProximo()
    {
        SoPedestres(1);
        // The controller gets a step of its own before the waypoint and the passenger exist.
        Host.Build(() => CameraPrincipal(typeof(MEPAI_Traffic_System_Controller)));
        Host.Step();
        PedsCYVEVIAWayPoint ponto = null;
        PedsCYVEVIASegueWayPoint passageiro = null;
        Host.Build(() =>
        {
            ponto = new GameObject("ponto").AddComponent<PedsCYVEVIAWayPoint>();
            ponto.nextWayPoint = new GameObject("proximo").transform;
            passageiro = Object.Instantiate(PassageirosTests.Passageiro()).GetComponent<PedsCYVEVIASegueWayPoint>();
        });
        Host.Step();
        // Entering the PedsCYVEVIAWayPoint trigger must set the passenger's waypoint to that
        // point's nextWayPoint.
        Host.Trigger(ponto.gameObject, passageiro.GetComponent<Collider>());
        Assert.Same(ponto.nextWayPoint, passageiro.waypoint);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PedestreDaRuaParaComOJogadorNaFrente()
    {
        CYVEVIATraffic_PedWalk pedestre = null;
        GameObject jogador = null;
        Host.Build(() =>
        {
            // No controller or PlayerPrefs here: a lone walker starts at the origin, bound for z
            // 500.
            pedestre = new GameObject("pedestre", typeof(Animator)).AddComponent<CYVEVIATraffic_PedWalk>();
            pedestre.posicaoDosRaycast = new GameObject("olhos").transform;
            pedestre.posicaoDosRaycast.SetParent(pedestre.transform);
            pedestre.waypoint = new GameObject("esquina").transform;
            pedestre.waypoint.position = new Vector3(0, 0, 500);
            jogador = new GameObject("onibus") { tag = "Player" };
            // The player's box is 1 deep at z 30, so its near face at 29.5 is the top of the range
            // the stopped walker must be in.
            jogador.AddComponent<BoxCollider>().size = new Vector3(4, 2, 1);
            jogador.transform.position = new Vector3(0, 0, 30);
        });
        Host.Step(300);
        Assert.InRange(pedestre.transform.position.z, 20, 29.5f);

        // Once the player is gone the walker must resume and pass z 35 within 100 steps.
        jogador.SetActive(false);
        Host.Step(100);
        Assert.True(pedestre.transform.position.z > 35);
    }

    [Fact]
    public void PassageiroEsperandoLongeESaiDeCena()
    {
        // All limits are zero, so only the two passengers placed by hand exist.
        PlayerPrefs.SetInt("maxCars", 0);
        PlayerPrefs.SetInt("maxPeds", 0);
        PlayerPrefs.SetInt("maxBuses", 0);
        GameObject longe = null, perto = null;
        Host.Build(() =>
        {
            CameraPrincipal(typeof(MEPAI_Traffic_System_Controller));
            foreach (var distancia in new[] { 1000, 100 })
            {
                var ped = Object.Instantiate(PassageirosTests.Passageiro());
                // ehPedNoPonto marks each passenger as waiting at a stop.
                ped.GetComponent<PedsCYVEVIASegueWayPoint>().ehPedNoPonto = true;
                ped.transform.position = new Vector3(0, 0, distancia);
                if (distancia > 500) longe = ped; else perto = ped;
            }
        });
        Host.Step(800);
        // A destroyed UnityEngine.Object converts to false, so the passenger at z 1000 must be
        // gone after 800 steps while the one at 100 remains.
        Assert.False(longe);
        Assert.True(perto);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void CaminhosDePedestreQueSeTocamSeJuntamEFaixaDeCarroNao()
    {
        WaiPointPeds fim = null, inicio = null;
        WaiPointCYVEVIA fimDaFaixa = null;
        Host.Build(() =>
        {
            // fim ends a pedestrian path at the origin and inicio starts one 0.5 away. After 200
            // steps fim must point past inicio to what follows it. The car lane end, also 0.5
            // away, must stay unlinked.
            fim = new GameObject("fim").AddComponent<WaiPointPeds>();
            fim.ehFinal = true;
            inicio = new GameObject("inicio").AddComponent<WaiPointPeds>();
            inicio.ehInicio = true;
            inicio.transform.position = new Vector3(0, 0, 0.5f);
            inicio.nextWayPoint = new GameObject("depois").transform;
            fimDaFaixa = new GameObject("fimDaFaixa").AddComponent<WaiPointCYVEVIA>();
            fimDaFaixa.ehFinal = true;
            fimDaFaixa.transform.position = new Vector3(0, 0, -0.5f);
        });
        Host.Step(200);
        Assert.Same(inicio.nextWayPoint, fim.nextWayPoint);
        Assert.Null(fimDaFaixa.nextWayPoint);
    }

    [Fact]
    public void MotoristaSentadoNoOnibusLongeFicaNoBanco()
    {
        // Only this driver resource is registered; the seat must end up with a driver from it as
        // its child.
        Host.RegisterResource("pedsAI/Model_M_Salesman", Host.Prefab(() =>
            new GameObject("motorista", typeof(Animator), typeof(Rigidbody), typeof(PedsCYVEVIASegueWayPoint))));
        Transform banco = null;
        Host.Build(() =>
        {
            // Camera and seat share x 1000 and are 370 apart in z. After 1000 steps the driver
            // must still be active and seated.
            CameraPrincipal(typeof(MEPAI_Traffic_System_Controller)).transform.position = new Vector3(1000, 0, 0);
            banco = new GameObject("banco", typeof(spawnMotorista)).transform;
            banco.position = new Vector3(1000, 0, 370);
        });
        Host.Step(1000);
        var motorista = banco.GetComponentInChildren<PedsCYVEVIASegueWayPoint>();
        Assert.True(motorista.gameObject.activeSelf);
        Assert.True(motorista.tahSentado);
        Assert.Empty(Host.Errors);
    }
}

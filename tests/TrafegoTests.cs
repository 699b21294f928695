/*
 * Exercises car and bus traffic. Vehicles leave the controller's pools, follow WaiPointCYVEVIA
 * paths, stop at red lights, at the player, at side cars and after crashes, and then return to the
 * pools. It also covers a bus placed by a tile marker and parked cars filling slots.
 * RegistraVeiculos registers one car prefab under every car name plus one bus prefab, and Caminho
 * builds a linked straight path. UmCarro combines these with the controller to put one car on the
 * road north. Limits come from PlayerPrefs, which each test sets before Host.Build.
 */
using UnityEngine;
using Xunit;

public class TrafegoTests : Cena
{
    static readonly string[] carros =
    {
        "Compact_1A", "Compact_2A", "Compact_2B", "Coupe_1A", "Coupe_1B", "Coupe_1C", "Coupe_2A", "Interceptor_1A", "Taxi_1B", "Sedan_1A",
        "Ambulance_1A", "PickUp_1A", "Interceptor_2A", "Van_1A", "Sedan_2A", "Sedan_3A", "Sedan_4A", "Firetruck_1A", "Sedan_4B", "PickupVan",
    };

    /// <summary>
    /// Every vehicle is a 2 by 2 by 4 box tagged AIBus. Its sensor sits 2.5 ahead of centre, 0.5
    /// past the front face at 2. The bus variant adds MEPAI_Bus.
    /// </summary>
    static GameObject Veiculo(string nome, bool onibus) => Host.Prefab(() =>
    {
        var veiculo = new GameObject(nome) { tag = "AIBus" };
        veiculo.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
        veiculo.AddComponent<AudioSource>();
        var ai = veiculo.AddComponent<NovoAI_SegueWaypoint>();
        ai.posicaoDosRaycast = new GameObject("sensor").transform;
        ai.posicaoDosRaycast.SetParent(veiculo.transform);
        ai.posicaoDosRaycast.localPosition = new Vector3(0, 0, 2.5f);
        if (onibus) veiculo.AddComponent<MEPAI_Bus>();
        return veiculo;
    });

    internal static void RegistraVeiculos()
    {
        // One prefab is shared by all twenty car names, so changing the one loaded as Compact_1A
        // changes every car.
        var carro = Veiculo("carro", false);
        foreach (var nome in carros) Host.RegisterResource("carrosAI/" + nome, carro);
        Host.RegisterResource("busAI/PBCAI", Veiculo("onibusAI", true));
    }

    internal static WaiPointCYVEVIA[] Caminho(Vector3 inicio, Vector3 passo, int pontos)
    {
        var caminho = new WaiPointCYVEVIA[pontos];
        // Points are filled from the last back so each links to the next one already made; the
        // last has no next. With inicio at z 300, passo 20 and 5 points, the path runs 300, 320,
        // 340, 360, 380.
        for (int i = pontos - 1; i >= 0; i--)
        {
            caminho[i] = new GameObject("wp" + i).AddComponent<WaiPointCYVEVIA>();
            caminho[i].transform.position = inicio + passo * i;
            if (i < pontos - 1) caminho[i].nextWayPoint = caminho[i + 1].transform;
        }
        return caminho;
    }

    [Fact]
    public void CarrosEOnibusSaemDoPoolSeguemOCaminhoParamNoSinalEVoltam()
    {
        PlayerPrefs.SetInt("maxCars", 2);
        PlayerPrefs.SetInt("maxPeds", 0);
        PlayerPrefs.SetInt("maxBuses", 1);
        RegistraVeiculos();
        GameObject vermelho = null;
        Host.Build(() =>
        {
            var camera = CameraPrincipal();
            camera.AddComponent<MEPAI_Traffic_System_Controller>();
            // One spawner path runs north from z 300 and a custom spawner path runs west from x
            // -300.
            Caminho(new Vector3(0, 0, 300), new Vector3(0, 0, 20), 5)[0].isSpawner = true;
            Caminho(new Vector3(-300, 0, 0), new Vector3(-20, 0, 0), 3)[0].isCustomSpawner = true;
            // The red phase is a 1-deep CYVEVIAForceAIStop box at z 330, with its near face at
            // 329.5; both phases have an eachPhaseTimer of 12.
            var semaforo = new GameObject("semaforo").AddComponent<MEPAI_TrafficLights>();
            vermelho = new GameObject("vermelho") { tag = "CYVEVIAForceAIStop" };
            vermelho.AddComponent<BoxCollider>().size = new Vector3(10, 10, 1);
            vermelho.transform.position = new Vector3(0, 0, 330);
            semaforo.Phases = new[] { vermelho, new GameObject("verde") };
            semaforo.eachPhaseTimer = new[] { 12, 12 };
        });
        // After 255 steps one of the two cars and the only bus are out, and the bus shows TESTE.
        Host.Step(255);
        Assert.Single(MEPAI_Traffic_System_Controller.poolCar);
        Assert.Empty(MEPAI_Traffic_System_Controller.poolBuses);
        var onibus = Object.FindObjectOfType<MEPAI_Bus>();
        Assert.Equal("TESTE", onibus.destinoLetreiro);
        // The car is the NovoAI_SegueWaypoint without MEPAI_Bus.
        var carro = System.Array.Find(Object.FindObjectsOfType<NovoAI_SegueWaypoint>(), c => !c.GetComponent<MEPAI_Bus>());
        bool voltou = false, onibusVoltou = false;
        // Last seen positions, compared and refreshed by Passos on every step.
        float zDoCarro = carro.transform.position.z, xDoOnibus = onibus.transform.position.x;
        void Passos(int quantos)
        {
            for (int f = 0; f < quantos; f++)
            {
                Host.Step();
                // Each drives one way along its path, so a step back means it went to the pool: parked
                // at the origin, or already out again at a spawner in the same frame.
                voltou |= carro.transform.position.z < zDoCarro;
                onibusVoltou |= onibus.transform.position.x > xDoOnibus;
                (zDoCarro, xDoOnibus) = (carro.transform.position.z, onibus.transform.position.x);
            }
        }

        Passos(200);
        // The car must wait short of the red face at 329.5, and still be there 100 steps later.
        Assert.InRange(carro.transform.position.z, 320, 329);
        Passos(100);
        Assert.InRange(carro.transform.position.z, 320, 329);

        Passos(200);
        // After 200 more steps the red phase is off and the car has passed z 335.
        Assert.False(vermelho.activeSelf);
        Assert.True(carro.transform.position.z > 335);

        Passos(400);
        // Within 400 more steps both vehicles must have gone back to their pools at least once.
        Assert.True(voltou);
        Assert.True(onibusVoltou);
    }

    [Fact]
    public void CarroNoFimDoCaminhoVoltaUmaVezProPool()
    {
        PlayerPrefs.SetInt("maxCars", 1);
        PlayerPrefs.SetInt("maxPeds", 0);
        PlayerPrefs.SetInt("maxBuses", 0);
        RegistraVeiculos();
        Host.Build(() =>
        {
            // The camera is at z 1000 beside a two-point path from 990 to 1010, with a one-car
            // limit.
            CameraPrincipal(typeof(MEPAI_Traffic_System_Controller)).transform.position = new Vector3(0, 0, 1000);
            Caminho(new Vector3(0, 0, 990), new Vector3(0, 0, 20), 2);
        });
        Host.Step();
        MEPAI_Traffic_System_Controller.CYVEVIASpawnCarroAgora(new Vector3(0, 0, 990), Quaternion.identity, GameObject.Find("wp1").transform);
        // The direct spawn takes the only car, and once it leaves the path's end the pool must
        // hold exactly one again.
        Assert.Empty(MEPAI_Traffic_System_Controller.poolCar);
        Host.Step(300);
        Assert.Single(MEPAI_Traffic_System_Controller.poolCar);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void MarcadorDeOnibusNumTileColocaUmOnibusNoSeuLugar()
    {
        var onibusAI = Host.Prefab(() => new GameObject("onibusAI", typeof(MEPAI_Bus)));
        Host.Build(() =>
        {
            // The marker sits at local (10, 0, 5) in tile 1x0 at x 3000, so after 2 steps one bus
            // must stand at world (3010, 0, 5).
            var tile = new GameObject("1x0");
            tile.transform.position = new Vector3(3000, 0, 0);
            var marcador = new GameObject("marcador", typeof(MeshRenderer)).AddComponent<CYVEVIASpawnBusAUTOMATICO>();
            marcador.transform.SetParent(tile.transform, false);
            marcador.transform.localPosition = new Vector3(10, 0, 5);
            marcador.carrosPraSpawn = onibusAI;
        });
        Host.Step(2);
        var onibus = Object.FindObjectsOfType<MEPAI_Bus>();
        Assert.Single(onibus);
        Assert.Equal(new Vector3(3010, 0, 5), onibus[0].transform.position);
    }

    [Fact]
    public void CarroParaPeloOnibusDoJogadorNaFrente()
    {
        // The bus box is 12 long and centred at z 40, so its rear face is at 34.
        var carro = UmCarro(() => Caixa("onibus", "Player", new Vector3(3, 3, 12), new Vector3(0, 0, 40)));
        Host.Step(300);
        // The side rays find the bus 7 units ahead and stop the car there.
        Assert.InRange(carro.transform.position.z, 24.5f, 26);
        // A stopped car must show its brake light flag, then pass z 40 within 100 steps once the
        // bus is gone.
        Assert.True(carro.ativaLuzFreio);

        GameObject.Find("onibus").SetActive(false);
        Host.Step(100);
        Assert.True(carro.transform.position.z > 40);
    }

    /// <summary>One car from the pool of carros on a straight road north, with the scene's objects from monta.</summary>
    static NovoAI_SegueWaypoint UmCarro(System.Action monta, int carros = 1)
    {
        // The path runs from z 10 to 410. After one step a car is spawned at z 10 aiming for wp1,
        // and the active one is returned.
        PlayerPrefs.SetInt("maxCars", carros);
        RegistraVeiculos();
        Host.Build(() =>
        {
            CameraPrincipal(typeof(MEPAI_Traffic_System_Controller));
            Caminho(new Vector3(0, 0, 10), new Vector3(0, 0, 400), 2);
            monta();
        });
        Host.Step();
        MEPAI_Traffic_System_Controller.CYVEVIASpawnCarroAgora(new Vector3(0, 0, 10), Quaternion.identity, GameObject.Find("wp1").transform);
        return System.Array.Find(Object.FindObjectsOfType<NovoAI_SegueWaypoint>(), c => c.gameObject.activeSelf);
    }

    static GameObject Caixa(string nome, string tag, Vector3 tamanho, Vector3 posicao)
    {
        var caixa = new GameObject(nome) { tag = tag };
        caixa.AddComponent<BoxCollider>().size = tamanho;
        caixa.transform.position = posicao;
        return caixa;
    }

    [Fact]
    public void CarroQueSegueOJogadorDePertoNaoPassaDoSeuLimite()
    {
        GameObject jogador = null;
        // monta runs before the spawn, so the accel of 0.7 set on the shared prefab reaches the
        // car.
        var carro = UmCarro(() =>
        {
            ((GameObject)Resources.Load("carrosAI/Compact_1A")).GetComponent<NovoAI_SegueWaypoint>().accel = 0.7f;
            jogador = Caixa("onibus", "Player", new Vector3(2, 3, 12), Vector3.zero);
        });
        float maiorPasso = 0;
        for (int f = 0; f < 300; f++)
        {
            // The player drives just ahead, 6 units past the car's sensor: near enough to slow down.
            jogador.transform.position = carro.transform.position + new Vector3(0, 0, 14.5f);
            float z = carro.transform.position.z;
            Host.Step();
            maiorPasso = Mathf.Max(maiorPasso, carro.transform.position.z - z);
        }
        // The car must move at least 0.01 in some step, yet no step may exceed speedLimit times
        // 0.02 plus a small tolerance.
        Assert.InRange(maiorPasso, 0.01f, carro.speedLimit * 0.02f + 0.0001f);
    }

    [Fact]
    public void CarroParaPeloCarroQueOSensorDoLadoVe()
    {
        // The side box spans x -2.5 to -1.1 and z 38 to 42, clear of the car's own x span of -1 to
        // 1.
        var carro = UmCarro(() => Caixa("lado", "AIBus", new Vector3(1.4f, 2, 4), new Vector3(-1.8f, 0, 40)));
        Host.Step(300);
        float parado = carro.transform.position.z;
        // The car must stop between 28.5 and 31 and hold that exact z for 200 steps.
        Assert.InRange(parado, 28.5f, 31);
        Host.Step(200);
        Assert.Equal(parado, carro.transform.position.z);

        // An untagged wall further on at z 55 must not move the stopped car either.
        Host.Build(() => Caixa("muro", "Untagged", new Vector3(1, 5, 1), new Vector3(0, 0, 55)));
        Host.Step(200);
        Assert.Equal(parado, carro.transform.position.z);
    }

    [Fact]
    public void CarroQueBateNoCarroJaBatidoTambemFicaBatido()
    {
        // batido is the first car at z 10; the second is spawned behind it at z 8.
        var batido = UmCarro(() => { }, 2);
        MEPAI_Traffic_System_Controller.CYVEVIASpawnCarroAgora(new Vector3(0, 0, 8), Quaternion.identity, GameObject.Find("wp1").transform);
        var atras = System.Array.Find(Object.FindObjectsOfType<NovoAI_SegueWaypoint>(), c => c.gameObject.activeSelf && c != batido);
        batido.MakeTheCollision();
        // Stay triggers fire both ways after MakeTheCollision; the car behind must become crashed
        // too, yet stay active.
        Host.Trigger(batido.gameObject, atras.GetComponent<Collider>(), "Stay");
        Host.Trigger(atras.gameObject, batido.GetComponent<Collider>(), "Stay");
        Host.Step();
        Assert.True(atras.crashAlreadyConfigured);
        Assert.True(atras.gameObject.activeSelf);
    }

    [Fact]
    public void LimparOTrafegoRefazAsPoolsMesmoSemPedestresNemOnibus()
    {
        // As in a new game, no pool was made before this map's Start.
        MEPAI_Traffic_System_Controller.poolPeople = MEPAI_Traffic_System_Controller.poolBuses = null;
        PlayerPrefs.SetInt("maxPeds", 0);
        PlayerPrefs.SetInt("maxBuses", 0);
        UmCarro(() => { });
        MEPAI_Traffic_System_Controller.MatarTodosCarros();
        // MatarTodosCarros must leave one car in poolCar, and poolPeople must exist again because
        // Assert.Empty throws on null.
        Assert.Single(MEPAI_Traffic_System_Controller.poolCar);
        Assert.Empty(MEPAI_Traffic_System_Controller.poolPeople);
    }

    [Fact]
    public void CarrosEstacionadosOcupamAsVagasPelaPorcentagem()
    {
        // Ten percent parking, with 16 names sharing one box prefab, for 200 slots along x 0 to
        // 199 at z 350.
        PlayerPrefs.SetInt("porcentagemCarrosEstacionados", 10);
        var estacionado = Host.Prefab(() => new GameObject("estacionado", typeof(BoxCollider)));
        foreach (var nome in new[] { "Compact_1A", "Compact_2A", "Compact_2B", "Coupe_1A", "Coupe_1B", "Coupe_1C", "Coupe_2A", "Interceptor_1A", "Interceptor_2A", "Van_1A", "Sedan_1A", "Sedan_2A", "Sedan_3A", "Sedan_4A", "Sedan_4B", "Taxi_1B" })
            Host.RegisterResource("parkedCars/" + nome, estacionado);
        Host.Build(() =>
        {
            CameraPrincipal();
            new GameObject("estacionamento", typeof(CYVEVIACarParkPool));
            var tile = new GameObject("0x0").AddComponent<CYVEVIATile>();
            tile.jaEncaixouOTile = true;
            for (int i = 0; i < 200; i++)
            {
                var vaga = new GameObject("vaga" + i, typeof(CYVEVIACarPark));
                vaga.transform.SetParent(tile.transform);
                vaga.transform.position = new Vector3(i, 0, 350);
            }
        });
        // Right after Build, before any step, the pool must hold all maxParkedCars, which must be
        // 29 or 30.
        int carros = CYVEVIACarParkPool.maxParkedCars;
        Assert.Equal(carros, CYVEVIACarParkPool.poolParkedCars.Count);
        Assert.InRange(carros, 29, 30);
        Host.Step(150);
        // After 150 steps between 5 and 40 slots remain. Each is filled while cars last, and the
        // rest stay pooled.
        int vagas = Object.FindObjectsOfType<CYVEVIACarPark>().Length;
        Assert.InRange(vagas, 5, 40);
        int carrosNasVagas = System.Array.FindAll(Object.FindObjectsOfType<BoxCollider>(), c => c.name == "estacionado(Clone)").Length;
        Assert.Equal(System.Math.Min(vagas, carros), carrosNasVagas);
        Assert.Equal(carros - carrosNasVagas, CYVEVIACarParkPool.poolParkedCars.Count);

        // With the camera moved to z 2000, every parked car must be back in the pool within 400
        // steps.
        Camera.main.transform.position = new Vector3(0, 0, 2000);
        Host.Step(400);
        Assert.Equal(carros, CYVEVIACarParkPool.poolParkedCars.Count);
    }
}

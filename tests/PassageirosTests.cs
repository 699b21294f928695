/*
 * Builds a bus with doors, a turnstile, seats and an exit path, plus bus stops and passenger
 * prefabs. It then checks that passengers board, pass the turnstile, sit, ask to stop and get off,
 * and that voice lines depend on the driver-talk option. Two more tests cover the pause on a
 * walker blocked from the front and the door keys. OnibusEPontos zeroes AI traffic, sets
 * MEPCONTROL.porcentagemPassageiros to 1, and registers one prefab under four pedsAI names, so
 * every spawned passenger comes from Passageiro. Stop triggers are raised by hand through
 * Host.Trigger, so a stop reacts only when a test says the bus entered or left it.
 */
using UnityEngine;
using Xunit;

public class PassageirosTests : CenaDoOnibus
{
    static Transform Ponto(string nome, Transform pai, Vector3 local)
    {
        var ponto = new GameObject(nome).transform;
        // The parent is set without keeping world position, so local is relative to the parent.
        // With a null parent, the object stays at the root and local becomes its world position.
        ponto.SetParent(pai, false);
        ponto.localPosition = local;
        return ponto;
    }

    /// <summary>A passenger as the pool's prefabs hold it: the walker, Passageiros and its two triggers.</summary>
    internal static GameObject Passageiro() => Host.Prefab(() =>
    {
        // The capsule and the CYVEVIAPeds tag are what other passengers' front triggers detect.
        var pessoa = new GameObject("passageiro", typeof(Animator), typeof(CapsuleCollider)) { tag = "CYVEVIAPeds" };
        var andante = pessoa.AddComponent<PedsCYVEVIASegueWayPoint>();
        andante.speed = 1;
        var passageiro = pessoa.AddComponent<Passageiros>();
        passageiro.meuSexo = VozesPassageiros.Sexo.Homem;
        // The back trigger sits at the body's origin and the front one a unit ahead. The front
        // trigger holds references to both the walker and the passenger.
        passageiro.objTriggerNasCostas = Ponto("costas", pessoa.transform, Vector3.zero).gameObject;
        var frente = Ponto("frente", pessoa.transform, Vector3.forward).gameObject.AddComponent<pessoaNaFrente>();
        frente.scriptMovimento = andante;
        frente.scriptPassageiro = passageiro;
        passageiro.scriptTriggerPessoaNaFrente = frente;
        return pessoa;
    });

    static CYVEVIABusStop PontoDeOnibus(Vector3 posicao)
    {
        // A 10 by 3 by 10 trigger tagged CYVEVIABusStop, with its standing and seated anchors at
        // its centre.
        var ponto = new GameObject("ponto") { tag = "CYVEVIABusStop" }.AddComponent<CYVEVIABusStop>();
        var area = ponto.gameObject.AddComponent<BoxCollider>();
        area.isTrigger = true;
        area.size = new Vector3(10, 3, 10);
        ponto.transform.position = posicao;
        ponto.posicoesEmPe = Ponto("emPe", ponto.transform, Vector3.zero);
        ponto.posicoesSentados = Ponto("sentados", ponto.transform, Vector3.zero);
        return ponto;
    }

    /// <summary>The bus with its doors, turnstile and seats, and two stops; passengers come from the pool.</summary>
    (CYVEVIABusStop, CYVEVIABusStop, CYVEVIACtrlPortasPeds) OnibusEPontos()
    {
        // No AI cars, pedestrians or buses are allowed, so only the stop's passengers exist.
        foreach (var (chave, valor) in new[] { ("maxCars", 0), ("maxPeds", 0), ("maxBuses", 0) }) PlayerPrefs.SetInt(chave, valor);
        MEPCONTROL.porcentagemPassageiros = 1;
        var prefab = Passageiro();
        foreach (var nome in new[] { "Civilian_Female01", "Civilian_Male03", "Civilian_Male04", "Security_officer_Male01" })
            Host.RegisterResource("pedsAI/" + nome, prefab);
        CYVEVIABusStop primeiro = null, segundo = null;
        CYVEVIACtrlPortasPeds portas = null;
        MontaOnibus(CYVEVIAControlesBus.tipoControleCarro.EVP5, () =>
        {
            Camera.main.gameObject.AddComponent<MEPAI_Traffic_System_Controller>();
            var vozes = new GameObject("vozes").AddComponent<VozesPassageiros>();
            // One-second male clips only, matching the prefab's meuSexo of Homem.
            vozes.vozesSaudacoes.homem = new[] { AudioClip.Create("oi", 22050, 1, 22050, false) };
            vozes.vozesDespedidas.homem = new[] { AudioClip.Create("tchau", 22050, 1, 22050, false) };
            // The first stop sits beside the bus and has two standing places, which gives the two
            // passengers the tests expect. The second stop is 500 units ahead along z.
            primeiro = PontoDeOnibus(new Vector3(5, 0, 0));
            Ponto("lugar1", primeiro.posicoesEmPe, new Vector3(-1, 0, -1));
            Ponto("lugar2", primeiro.posicoesEmPe, new Vector3(-1, 0, 1));
            segundo = PontoDeOnibus(new Vector3(5, 0, 500));

            var onibus = bus.transform;
            // The entry door is on the right at z 3. The exit door is at z -3, with tipoPorta R2.
            var entrada = Ponto("porta1", onibus, new Vector3(1.5f, 0, 3)).gameObject.AddComponent<CYVEVIACadaPortaBus>();
            entrada.ehEntrada = true;
            var saida = Ponto("porta2", onibus, new Vector3(1.5f, 0, -3)).gameObject.AddComponent<CYVEVIACadaPortaBus>();
            saida.ehSaida = true;
            saida.tipoPorta = CYVEVIACadaPortaBus.idPorta.R2;
            // The boarding path runs antesDaCatraca, depoisDaCatraca, then degrau, corredor and
            // bancos, all under the entry door.
            Ponto("antesDaCatraca", entrada.transform, Vector3.zero);
            var depois = Ponto("depoisDaCatraca", entrada.transform, Vector3.zero);
            Ponto("degrau", depois, new Vector3(-0.5f, 0, 0));
            Ponto("corredor", depois, new Vector3(-1.5f, 0, -1));
            Ponto("bancos", depois, new Vector3(-1.5f, 0, -2));
            bus.posCatraca.localPosition = new Vector3(0.5f, 0, 2.5f);
            bus.posCatraca.gameObject.AddComponent<Catraca>();

            portas = bus.gameObject.AddComponent<CYVEVIACtrlPortasPeds>();
            portas.PortasDireitas = new[] { entrada, saida };
            // Two seats, each with a lugarNoBusao, which the boarded passengers must end up
            // parented to.
            portas.pedsSentados = new[] { Ponto("banco1", onibus, new Vector3(-0.5f, 0, 1)), Ponto("banco2", onibus, new Vector3(-0.5f, 0, 0)) };
            foreach (var banco in portas.pedsSentados) banco.gameObject.AddComponent<lugarNoBusao>();

            // The exit path under saidas/saidaDir: descida is tagged PathsSaidaBus with a 0.2
            // sphere, naPorta waits at the exit door, and calcada releases the passenger from the
            // bus.
            var caminhoSaida = Ponto("saidaDir", Ponto("saidas", onibus, Vector3.zero), Vector3.zero);
            var descida = Ponto("descida", caminhoSaida, new Vector3(0, 0, -0.5f));
            descida.tag = "PathsSaidaBus";
            descida.gameObject.AddComponent<SphereCollider>().radius = 0.2f;
            descida.gameObject.AddComponent<PathBus>();
            var naPorta = Ponto("naPorta", caminhoSaida, new Vector3(1, 0, -3)).gameObject.AddComponent<PathBus>();
            naPorta.esperaNaPortaDeSaida = true;
            naPorta.scriptDaPortaDeSaida = saida;
            Ponto("calcada", caminhoSaida, new Vector3(3, 0, -3)).gameObject.AddComponent<PathBus>().releaseParent = true;
        });
        return (primeiro, segundo, portas);
    }

    [Fact]
    public void PassageirosEmbarcamPassamACatracaSentamEDescemNoutroPonto()
    {
        // Driver talk is on, so the greeting and farewell must appear in the status text.
        PlayerPrefs.SetInt("somPassageirosComMotorista", 1);
        var (primeiro, segundo, portas) = OnibusEPontos();
        // The empty mass is kept so the boarding load can be seen as an increase of more than 100.
        float massaVazio = bus.corpoRigido.mass;
        var colisorDoOnibus = bus.GetComponent<Collider>();
        // Entering the first stop spawns its two passengers within 100 steps.
        Host.Trigger(primeiro.gameObject, colisorDoOnibus);
        Host.Step(100);
        var passageiros = Object.FindObjectsOfType<Passageiros>();
        Assert.Equal(2, passageiros.Length);
        Assert.All(passageiros, p => Assert.Same(primeiro, p.meuPonto));

        // Door 1 stays open for 1000 steps. By then both passengers have boarded, passed the
        // turnstile and sat down, and the turnstile is free again.
        portas.AbreFechaPortaDir1();
        Host.Step(1000);
        Assert.Equal(2, bus.qtdePassageirosNoBusao);
        Assert.True(bus.corpoRigido.mass > massaVazio + 100);
        Assert.All(passageiros, p => Assert.True(p.jaPassouNaCatraca));
        Assert.All(passageiros, p => Assert.Contains(p.transform.parent, portas.pedsSentados));
        Assert.Null(bus.posCatraca.GetComponent<Catraca>().passageiroNaCatraca);
        Assert.Contains("falou Saudacao", GerenciaTiles.textoStatusTiles);

        // Door 1 is closed, the bus leaves the first stop, and it jumps to z 250, between the two
        // stops.
        portas.AbreFechaPortaDir1();
        Host.Trigger(primeiro.gameObject, colisorDoOnibus, "Exit");
        bus.transform.position = new Vector3(0, 0, 250);
        Passageiros descendo = null;
        // Runs up to 2000 steps until a passenger decides to get off. That passenger must already
        // have rung the bell.
        for (int f = 0; f < 2000 && descendo == null; f++)
        {
            Host.Step(1, 2f);
            descendo = System.Array.Find(passageiros, p => p.vaiDescer);
        }
        Assert.NotNull(descendo);
        Assert.True(descendo.jaTocouSinal);
        // Away from any stop, 300 more steps do not let it off the bus.
        Host.Step(300);
        Assert.False(descendo.jaDesceu);

        // At the second stop, door 2 opens. After 300 steps the passenger who got off has been
        // destroyed, and the onboard count equals the survivors.
        bus.transform.position = new Vector3(0, 0, 500);
        Host.Trigger(segundo.gameObject, colisorDoOnibus);
        portas.AbreFechaPortaDir2();
        Host.Step(300);
        Assert.False(descendo);
        Assert.Equal(System.Array.FindAll(passageiros, p => p).Length, bus.qtdePassageirosNoBusao);
        Assert.Contains("falou Despedida", GerenciaTiles.textoStatusTiles);
    }

    [Fact]
    public void SemConversaComOMotoristaOsPassageirosNaoFalam()
    {
        // somPassageirosComMotorista is left unset, so passengers must never gain an AudioSource,
        // yet both still board.
        var (primeiro, _, portas) = OnibusEPontos();
        Host.Trigger(primeiro.gameObject, bus.GetComponent<Collider>());
        Host.Step(100);
        var passageiros = Object.FindObjectsOfType<Passageiros>();
        portas.AbreFechaPortaDir1();
        for (int f = 0; f < 1000; f++)
        {
            Host.Step();
            Assert.All(passageiros, p => Assert.Empty(p.GetComponentsInChildren<AudioSource>()));
        }
        Assert.Equal(2, bus.qtdePassageirosNoBusao);
    }

    [Fact]
    public void PassageiroBarradoPorOutroNaFrenteSegueEnquantoADeteccaoPausa()
    {
        // The walker heads to a point 10 units ahead, while a second passenger stands one unit in
        // front of it.
        PedsCYVEVIASegueWayPoint andando = null;
        Collider outro = null;
        Host.Build(() =>
        {
            CameraPrincipal();
            andando = Object.Instantiate(Passageiro()).GetComponent<PedsCYVEVIASegueWayPoint>();
            andando.waypoint = Ponto("destino", null, new Vector3(0, 0, 10));
            andando.tipoMovimento = 1;
            var parado = Object.Instantiate(Passageiro(), new Vector3(0, 0, 1), Quaternion.identity);
            // An extra tagged capsule on the standing passenger is the body the walker's front
            // trigger keeps touching.
            outro = Ponto("corpo", parado.transform, Vector3.zero).gameObject.AddComponent<CapsuleCollider>();
            outro.tag = "CYVEVIAPeds";
        });
        var frente = andando.GetComponent<Passageiros>().scriptTriggerPessoaNaFrente.gameObject;
        // The engine reports the contact after each physics step.
        System.Collections.IEnumerator Contato()
        {
            while (true)
            {
                yield return new WaitForFixedUpdate();
                Host.Trigger(frente, outro, "Stay");
            }
        }
        // The coroutine runs on the walker, so it keeps reporting contact for as long as the
        // walker exists.
        andando.StartCoroutine(Contato());
        // After 10 steps the walker is blocked. By 120 steps the flag has cleared even though
        // contact continues, so detection pauses.
        Host.Step(10);
        Assert.True(andando.temGenteNaFrenteAndando);
        Host.Step(110);
        Assert.False(andando.temGenteNaFrenteAndando);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PortasAbremEAnimamPelasTeclas()
    {
        CYVEVIACadaPortaBus dianteira = null, esquerda = null;
        Transform folha = null;
        MontaOnibus(CYVEVIAControlesBus.tipoControleCarro.EVP5, () =>
        {
            // Right door R1 has two leaves, and leaf 1 turns 90 degrees; veioDoBlender is false.
            dianteira = Ponto("portaR1", bus.transform, Vector3.zero).gameObject.AddComponent<CYVEVIACadaPortaBus>();
            folha = Ponto("folha", dianteira.transform, Vector3.zero);
            dianteira.objPortaFolha1 = new[] { folha };
            dianteira.objPortaFolha2 = new[] { Ponto("folha2", dianteira.transform, Vector3.zero) };
            dianteira.grausGirarFolha1 = 90;
            dianteira.veioDoBlender = false;
            esquerda = Ponto("portaL1", bus.transform, Vector3.zero).gameObject.AddComponent<CYVEVIACadaPortaBus>();
            esquerda.tipoPorta = CYVEVIACadaPortaBus.idPorta.L1;
            var portas = bus.gameObject.AddComponent<PortasBusNOVO>();
            portas.PortasDireitas = new[] { dianteira };
            portas.PortasEsquerdas = new[] { esquerda };
        });
        // A tap on F5 opens the right doors. After 200 steps leaf 1 has turned between 80 and 90.1
        // degrees about z.
        Host.SetKey(KeyCode.F5, true);
        Host.Step();
        Host.SetKey(KeyCode.F5, false);
        Host.Step(200);
        Assert.True(dianteira.tahAberta);
        Assert.True(bus.R1open);
        Assert.InRange(folha.localEulerAngles.z, 80, 90.1f);

        // Shift with F5 opens the left door, and the right door stays open.
        Host.SetKey(KeyCode.LeftShift, true);
        Host.SetKey(KeyCode.F5, true);
        Host.Step();
        Host.SetKey(KeyCode.F5, false);
        Host.Step();
        Assert.True(esquerda.tahAberta);
        Assert.True(bus.L1open);
        Assert.True(dianteira.tahAberta);
    }
}

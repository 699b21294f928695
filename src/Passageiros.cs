/*
 * Moves one pedestrian through a bus ride: waiting at a stop, walking to an open entry door,
 * following interior path nodes through an optional turnstile to a reserved seat, deciding at
 * random to get off, moving to the nearest exit path on the side of the next stop, and leaving the
 * bus. Update runs these stages every frame in a fixed order, each in its own try/catch so an
 * exception in one stage does not stop the later ones. The stages coordinate only through the
 * boolean flags below, and OnDisable clears those flags so a pooled object starts its next ride
 * fresh. Walking itself is done by the PedsCYVEVIASegueWayPoint component, which this class steers
 * by setting its waypoint, teleport waypoint, movement type and walk permission. The passenger
 * adds its mass to the bus when boarding and removes it once when leaving, and it sometimes speaks
 * through the bus's voice script.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Passageiros : MonoBehaviour
{
    /// <summary>
    /// Passed to every voice lookup so the clip matches the passenger.
    /// </summary>
    public VozesPassageiros.Sexo meuSexo;
    public GameObject objTriggerNasCostas;
    public pessoaNaFrente scriptTriggerPessoaNaFrente;
    /// <summary>
    /// Set once in Awake by the integer Random.Range overload, so it is a whole number from 60 to
    /// 89; it is added to the bus mass on boarding and subtracted on leaving.
    /// </summary>
    private float kg;
    /// <summary>
    /// Speaking cooldown: TentaFalar clears it when a clip actually plays, and ResetaPossoFalar
    /// sets it again 10 seconds later.
    /// </summary>
    public bool possoFalar = true;
    /// <summary>
    /// Read every frame by ProcessaEntrada, so it must be set before the passenger is enabled;
    /// inside this class it is only cleared, in OnDisable.
    /// </summary>
    public CYVEVIABusStop meuPonto;
    /// <summary>
    /// Found by the "Player" tag at the moment of boarding, not taken from the stop.
    /// </summary>
    public GameObject MeuBusaoQueTou;
    public CYVEVIAControlesBus scriptDoMeuBusaoQueTou;
    private PedsCYVEVIASegueWayPoint scriptAndante;
    /// <summary>
    /// This class reads and clears this field but never assigns it; while it is null,
    /// ProcessaEntrada asks the stop's door script to reserve a seat and retries on the next frame
    /// if that fails.
    /// </summary>
    public Transform meuLugarNoBusao;
    /// <summary>
    /// Chooses how SentouNoLugar places the passenger: seated with a delayed snap, or standing at
    /// the seat position right away.
    /// </summary>
    public bool passageiroSentadoNoBusao;
    public bool PodeAndarAteAPorta;
    public bool ChegouNaPorta; //flag pra indicar que chegou na porta do busao
    public bool PodeAndarDentroDoBus; //flag de destacar a andada de caminhar dentro do bus
    public Transform posPortaEntrada;
    public bool jaEntrou; //flag que indica que o menino ja entrou no bus
    public bool jaLiberouContagemPassageiroNoBusao;
    public bool jaFoiProPathEsperarPraDescer;
    public Transform pathDeSaidaMaisProximo;
    public Transform pathDeSaidaMaisProximoCandidato;
    public bool podeAssumirPathDeSaida;
    /// <summary>
    /// Filled with GetComponentsInChildren, which also returns the root, so index 0 is the path
    /// root and walking starts at index 1.
    /// </summary>
    public Transform[] pathsInternos;
    /// <summary>
    /// Index of the interior node currently being walked to.
    /// </summary>
    public int pathAtual;
    /// <summary>
    /// Built the same way as pathsInternos, from the parent of the chosen exit node, so index 0 is
    /// that parent.
    /// </summary>
    public Transform[] pathsSaida;

    public int pathSaidaAtual;
    public bool vaiDescer;
    public bool jaTocouSinal;
    public bool jaAchouPathCandidato;
    public bool podeSair;
    public bool jaDesceu;
    public bool PodeSairPraRuaAgora;
    public bool jaAtribuiuWaypointSaida;
    public CYVEVIACadaPortaBus portaEscolhidaEntrada;
    /// <summary>
    /// Which side of the bus the passenger will exit from; TrocaDeLadoPraDescer keeps it matched to
    /// the side of the bus's next stop.
    /// </summary>
    public bool vaiDescerNaEsquerda;
    /// <summary>
    /// Chooses child 0 or child 1 of the entry door as the root of the interior path.
    /// </summary>
    public bool ehLugarAntesDaCatraca;
    public Transform posicaoCatraca;
    public bool jaPassouNaCatraca;
    public Catraca scriptCatraca;
    /// <summary>
    /// Only AndaNaRua reads this flag; it returns at once while the flag is false.
    /// </summary>
    public bool podeAndarNaCalcada;
    /// <summary>
    /// Keeps AndaNaRua searching outward for a sidewalk path until one is found.
    /// </summary>
    public bool aindaNaoAchouOPathdaCalcada = true;
    public bool jaTaForaDoBusao;

    public bool jaSaiuDoPonto;

    public bool novoPontoEhEsquerdo;

    private bool jaReclamouQueNaoDesceu;

    /// <summary>
    /// Forces the decision to get off and marks the bell as already rung, so DecideSeVaiDescer
    /// returns early and does not ask the bus for a stop again.
    /// </summary>
    public void VaiDescerNoFinalAgora()
    {
        vaiDescer = true;
        jaTocouSinal = true;
    }

    /// <summary>
    /// Plays a clip once from a temporary child object that carries a fully 3D AudioSource; calls
    /// with no clip, or with pitch or volume under 0.01, do nothing.
    /// </summary>
    void PlayOneTime(AudioClip clip,float volume=1f,float pitch=1f)
    {
        if(clip == null)
        {
            return;
        }

        if(pitch < 0.01f)
        {
            return;
        }

        if(volume < 0.01f)
        {
            return;
        }

        GameObject go = new GameObject();
        go.transform.SetParent(transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.rotation = Quaternion.identity;
        AudioSource src = go.AddComponent<AudioSource>();
        src.minDistance = 12f;
        src.maxDistance = 500f;
        src.spatialBlend = 1f;
        src.clip = clip;
        src.volume = volume;
        src.pitch = pitch;
        src.dopplerLevel = 0f;
        src.Play();
        // The object lives for as long as the clip plays at this pitch; a 2 s clip at pitch 0.5
        // lives 4 s, and the pitch check above keeps this division positive.
        GameObject.Destroy(go, clip.length/pitch);
    }

    /// <summary>
    /// Checks the bus speed flags: at most one of the high and low speed lines is tried, then the
    /// hard braking line; because a line that plays clears possoFalar, the braking line is skipped
    /// whenever a speed line has just played.
    /// </summary>
    private void ReclamaDaVelocidade()
    {
        try
        {
        if(!jaEntrou)
        {
            return;
        }

        if(scriptDoMeuBusaoQueTou.tahMuitoRapido)
        {
            TentaFalar(VozesPassageiros.TipoDeFala.VelocidadeAlta);
        }
        else if(scriptDoMeuBusaoQueTou.tahDevagar)
        {
            TentaFalar(VozesPassageiros.TipoDeFala.VelocidadeBaixa);
        }

        if(scriptDoMeuBusaoQueTou.tahFreiandoBruscamente)
        {
            TentaFalar(VozesPassageiros.TipoDeFala.FreadaBrusca);
        }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Runs the stages in order (boarding, walking inside, switching exit side, choosing an exit
    /// node, walking out) so a flag set by an earlier stage is seen by the later ones in the same
    /// frame.
    /// </summary>
    void Update()
    {
        try
        {
        ProcessaEntrada();
        }
        catch
        {

        }
        try
        {
        ProcessaEntradaCaminhadaNoBusao();
        }
        catch
        {

        }
        try
        {
        TrocaDeLadoPraDescer();
        }
        catch
        {

        }
        try{
        ProcessaSaida();
        }
        catch
        {

        }
        try
        {
            
            AndaPraSair();
        }
        catch
        {

        }
    }

    private float contadorTempoFala;
    /// <summary>
    /// Counts time only while the passenger is aboard, and every 10 seconds of that time tries a
    /// speed or braking complaint.
    /// </summary>
    void LateUpdate()
    {
        if(jaEntrou)
        {
            contadorTempoFala += Time.deltaTime;
            if(contadorTempoFala >= 10f)
            {
                contadorTempoFala = 0f;
                ReclamaDaVelocidade();
            }

        }
    }

    void Awake()
    {
        scriptAndante = GetComponent<PedsCYVEVIASegueWayPoint>();

        // The integer overload returns 60 to 89, since its upper bound is excluded.
        kg = Random.Range(60, 90);
    }

    /// <summary>
    /// Scans the stop's entry doors on the stop's side in list order and returns the first open
    /// one, recording it in portaEscolhidaEntrada; returns null when none are open, and then
    /// portaEscolhidaEntrada keeps its earlier value.
    /// </summary>
    public Transform pegaPortaEntradaAberta()
    {

        if(meuPonto.ehEsquerda)
        {
            for(int ind = 0; ind < meuPonto.scriptPortasBusaoNoPonto.PortasEntradasEsquerdas.Count; ind++)
            {
                if(meuPonto.scriptPortasBusaoNoPonto.PortasEntradasEsquerdas[ind].tahAberta)
                {
                    portaEscolhidaEntrada = meuPonto.scriptPortasBusaoNoPonto.PortasEntradasEsquerdas[ind];
                    return meuPonto.scriptPortasBusaoNoPonto.PortasEntradasEsquerdas[ind].gameObject.transform;
                }
            }
        }
        else
        {
            for(int ind = 0; ind < meuPonto.scriptPortasBusaoNoPonto.PortasEntradasDireitas.Count; ind++)
            {
                if(meuPonto.scriptPortasBusaoNoPonto.PortasEntradasDireitas[ind].tahAberta)
                {
                    portaEscolhidaEntrada = meuPonto.scriptPortasBusaoNoPonto.PortasEntradasDireitas[ind];
                    return meuPonto.scriptPortasBusaoNoPonto.PortasEntradasDireitas[ind].gameObject.transform;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// When the bus pulls away from a stop while this passenger still wants to get off and no bus
    /// door is open, says the missed-stop line; jaReclamouQueNaoDesceu is cleared only in
    /// OnDisable, so this happens at most once per ride.
    /// </summary>
    private void OnTriggerExit(Collider ponto)
    {
        try
        {
            if(ponto.CompareTag("CYVEVIABusStop"))
            {
                if(vaiDescer) // se tava esperando o busao pra descer em um certo ponto, e nao mudou de ideia
                {
                    if(!jaDesceu)
                    {
                        if(!scriptDoMeuBusaoQueTou.temPortaAberta)
                        {
                            if(!jaReclamouQueNaoDesceu)
                            {
                                jaReclamouQueNaoDesceu = true;
                                 TentaFalar(VozesPassageiros.TipoDeFala.PassouDoPonto);
                            }
                        }
                    }
                }
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// When the side of the bus's next stop changes, clears the exit node choice, the exiting tag
    /// and the search flags so ProcessaSaida searches again for an exit on the new side.
    /// </summary>
    void TrocaDeLadoPraDescer()
    {
        if(!vaiDescer)
        {
            return;
        }
        novoPontoEhEsquerdo = scriptDoMeuBusaoQueTou.proximoPontoEhEsquerda;
        if(vaiDescerNaEsquerda != novoPontoEhEsquerdo)
        {
            vaiDescerNaEsquerda = novoPontoEhEsquerdo;
            pathsSaida = null;   
            pathSaidaAtual = 0;
            jaAchouPathCandidato = false;
            jaFoiProPathEsperarPraDescer = false;
            AplicaTag(0);
             pathDeSaidaMaisProximo = null;
             pathDeSaidaMaisProximoCandidato = null;
        }
    }


    /// <summary>
    /// Sets the tag shared by the back trigger and the front-person script: 0 is a plain pedestrian
    /// with the back trigger off, 1 is entering and 2 is leaving, both with the trigger on; any
    /// other value changes nothing.
    /// </summary>
    void AplicaTag(int tipoTag)
    {
        switch(tipoTag)
        {
            case 0:
            scriptTriggerPessoaNaFrente.strTagAtual = "CYVEVIAPeds";
            objTriggerNasCostas.tag = scriptTriggerPessoaNaFrente.strTagAtual;
            objTriggerNasCostas.SetActive(false);
            break;
            
            case 1:
            scriptTriggerPessoaNaFrente.strTagAtual = "PassageiroEntrando"; 
            objTriggerNasCostas.tag =scriptTriggerPessoaNaFrente.strTagAtual;
            objTriggerNasCostas.SetActive(true);
            break;

            case 2:
            scriptTriggerPessoaNaFrente.strTagAtual = "PassageiroSaindo";
            objTriggerNasCostas.tag = scriptTriggerPessoaNaFrente.strTagAtual;
            objTriggerNasCostas.SetActive(true);
            break;
        }
    }

    /// <summary>
    /// Returns the ride state to its defaults for reuse from the pool and cancels the repeating
    /// exit decision that SentouNoLugar started under the same method name.
    /// </summary>
    void OnDisable()
    {
        AplicaTag(0);
        meuPonto = null;
        novoPontoEhEsquerdo = false;
        MeuBusaoQueTou = null;
        scriptDoMeuBusaoQueTou = null;
        meuLugarNoBusao = null;
        passageiroSentadoNoBusao = false;
        PodeAndarAteAPorta = false;
        ChegouNaPorta = false; //flag pra indicar que chegou na porta do busao
        PodeAndarDentroDoBus = false; //flag de destacar a andada de caminhar dentro do bus
        posPortaEntrada = null;
        jaEntrou = false;//flag que indica que o menino ja entrou no bus
        jaLiberouContagemPassageiroNoBusao = false;
        jaFoiProPathEsperarPraDescer = false;
        pathDeSaidaMaisProximo = null;
        pathDeSaidaMaisProximoCandidato = null;
        podeAssumirPathDeSaida = false;
        pathsInternos = null;
        pathAtual = 0;
        pathsSaida = null;
        pathSaidaAtual = 0;
        vaiDescer = false;
        jaTocouSinal = false;
        jaAchouPathCandidato = false;
        podeSair = false;
        jaDesceu = false;
        PodeSairPraRuaAgora = false;
        jaAtribuiuWaypointSaida = false;
        portaEscolhidaEntrada = null;
        vaiDescerNaEsquerda = false;
        ehLugarAntesDaCatraca = false;
        posicaoCatraca = null;
        jaPassouNaCatraca = false;
        scriptCatraca = null;
        podeAndarNaCalcada = false;
        aindaNaoAchouOPathdaCalcada = true;
        jaTaForaDoBusao = false;

        jaSaiuDoPonto = false;
        jaReclamouQueNaoDesceu = false;

        CancelInvoke(MEPAI_Traffic_System_Controller.strDecideSeVaiDescer);

        
    }

    /// <summary>
    /// Called by name through Invoke 10 seconds after a line plays.
    /// </summary>
    private void ResetaPossoFalar()
    {
        possoFalar = true;
    }

    /// <summary>
    /// Plays one voice line when the bus has a voice script and the cooldown is over; if the bus
    /// script is null, the exception is swallowed and nothing plays.
    /// </summary>
    void TentaFalar(VozesPassageiros.TipoDeFala tipox)
    {
        try
        {
            if(!scriptDoMeuBusaoQueTou.temScriptVoz)
            {
                return;
            }
            if(!possoFalar)
            {
                return;
            }

            AudioClip clip = null;
            VozesPassageiros.TipoDeFala tipoFala = tipox;
            // A hard braking request becomes a generic complaint 70% of the time (a roll of 30 or
            // more out of 0–100).
            if(tipox == VozesPassageiros.TipoDeFala.FreadaBrusca)
            {
                if(Random.Range(0f,100f) >= 30f)
                {
                    tipoFala = VozesPassageiros.TipoDeFala.Reclamacoes;
                }
            }
            
            // A high speed request becomes a generic complaint 60% of the time (a roll of 40 or
            // more).
            if(tipox == VozesPassageiros.TipoDeFala.VelocidadeAlta)
            {
                if(Random.Range(0f,100f) >= 40f)
                {
                    tipoFala = VozesPassageiros.TipoDeFala.Reclamacoes;
                }
            }

            switch(tipoFala)
            {
                case VozesPassageiros.TipoDeFala.Saudacao:
                // Each category is skipped while its matching static flag on VozesPassageiros is
                // set.
                if(VozesPassageiros.acabouDeTocarVozesSaudacoes)
                {
                    return;
                }
                clip = scriptDoMeuBusaoQueTou.scriptVoz.PegaVozSaudacao(meuSexo);
                break;
                case VozesPassageiros.TipoDeFala.VelocidadeAlta:
                if(VozesPassageiros.acabouDeTocarVozesVelocidadeAlta)
                {
                    return;
                }
                clip = scriptDoMeuBusaoQueTou.scriptVoz.PegaVozVelocidadeAlta(meuSexo);
                break;
                case VozesPassageiros.TipoDeFala.VelocidadeBaixa:
                 if(VozesPassageiros.acabouDeTocarVozesVelocidadeBaixa)
                {
                    return;
                }
                clip = scriptDoMeuBusaoQueTou.scriptVoz.PegaVozVelocidadeBaixa(meuSexo);
                break;

                case VozesPassageiros.TipoDeFala.Despedida:
                 if(VozesPassageiros.acabouDeTocarVozesDespedidas)
                {
                    return;
                }
                clip = scriptDoMeuBusaoQueTou.scriptVoz.PegaVozDespedida(meuSexo);
                break;

                case VozesPassageiros.TipoDeFala.FreadaBrusca:
                 if(VozesPassageiros.acabouDeTocarVozesFreadas)
                {
                    return;
                }
                clip = scriptDoMeuBusaoQueTou.scriptVoz.PegaVozFreadaBrusca(meuSexo);
                break;

                case VozesPassageiros.TipoDeFala.Reclamacoes:
                 if(VozesPassageiros.acabouDeTocarVozesReclamacoes)
                {
                    return;
                }
                clip = scriptDoMeuBusaoQueTou.scriptVoz.PegaVozReclamacoes(meuSexo);
                break;

                case VozesPassageiros.TipoDeFala.PassouDoPonto:
                 if(VozesPassageiros.acabouDeTocarVozesPassouDoPonto)
                {
                    return;
                }
                clip = scriptDoMeuBusaoQueTou.scriptVoz.PegaVozPassouDoPonto(meuSexo);
                break;
            }
            // Logged before the null check, so it also appears when no clip came back.
            Debug.Log("O passageiro " + gameObject.name + " vai falar " + tipoFala);
            if(clip != null)
            {
                // The cooldown and the reset start only when a clip exists.
                possoFalar = false;
                PlayOneTime( clip,1f,1f);
                GerenciaTiles.Loga("Ped " + gameObject.name + " falou " + tipoFala.ToString());
                Invoke("ResetaPossoFalar",10f);

            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Runs every frame from the stop up to the moment of boarding: reserves a seat, heads for an
    /// open entry door, and once within 0.1 units of that door registers the passenger with the bus
    /// and starts the interior walk.
    /// </summary>
    void ProcessaEntrada()
    {
        if(!meuPonto.temBusaoNoPonto) //nao tem busao no ponto
        {
            // With no bus at the stop the walk is cancelled, and nothing else in this stage runs.
            PodeAndarAteAPorta = false;
            return;
        }

        if(meuLugarNoBusao == null) //ainda nao reservou lugar no busao
        {
            if(!meuPonto.scriptPortasBusaoNoPonto.ReservaLugar(transform)) //falhou em reservar lugar
            {
                return; //tenta de novo no proximo frame...
            }
        }

        posPortaEntrada = pegaPortaEntradaAberta();
        // Only passengers that have not boarded yet head for a door.
        if((posPortaEntrada != null) && (jaEntrou==false))
        {
            PodeAndarAteAPorta = true;
            if(!gameObject.CompareTag("PassageiroEntrando"))
            {
                AplicaTag(1);
            }
        }
        else
        {
            PodeAndarAteAPorta = false;
        }

        if(!jaEntrou)
        {
            // Walking is allowed only while the chosen door is open, so the passenger stops in
            // place if that door closes.
            if(PodeAndarAteAPorta && portaEscolhidaEntrada.tahAberta)
            {
            scriptAndante.podeAndarAgora = true;
            }
            else
            {
                scriptAndante.podeAndarAgora = false;
            }
        } 

        try
        {
        // Only pedestrians marked as waiting at the stop are sent to the door; any other case
        // leaves the method before the boarding check below.
        if((scriptAndante.ehPedNoPonto) && PodeAndarAteAPorta)
        {
            scriptAndante.waypoint = posPortaEntrada;
            scriptAndante.tipoMovimento = 1;
        }
        else
        {
            return;
        }
        }
        catch
        {

        }
        
        if(PodeAndarAteAPorta)
        {
            float distanciaPontoEPorta =Vector3.Distance(transform.position,posPortaEntrada.position);
            // Boarding happens once the passenger is within 0.1 units of the door.
            if(distanciaPontoEPorta < 0.1f )
            {
                
                jaEntrou = true;
                PodeAndarAteAPorta = false;
                PodeAndarDentroDoBus = true;
                scriptAndante.podeAndarAgora = true;
                MeuBusaoQueTou = GameObject.FindGameObjectWithTag("Player");
                scriptDoMeuBusaoQueTou = MeuBusaoQueTou.GetComponent<CYVEVIAControlesBus>();
                // The count and the mass go up here, and jaLiberouContagemPassageiroNoBusao is
                // cleared so AcabouDeSair undoes them exactly once.
                scriptDoMeuBusaoQueTou.qtdePassageirosNoBusao++;
                scriptDoMeuBusaoQueTou.AlteraMassaBusao(kg);
                jaLiberouContagemPassageiroNoBusao=false;
                // Parenting to the bus makes the passenger ride along with it.
                transform.SetParent(MeuBusaoQueTou.transform);

                meuLugarNoBusao.GetComponent<lugarNoBusao>().temGenteMesmo = true;
                meuLugarNoBusao.GetComponent<lugarNoBusao>().tahOcupado = true;
                try
                {
                // A bus without a turnstile leaves posicaoCatraca null, and the turnstile step is
                // then skipped both on the way in and on the way out.
                posicaoCatraca = scriptDoMeuBusaoQueTou.posCatraca;
                scriptCatraca = posicaoCatraca.gameObject.GetComponent<Catraca>();
                }
                catch
                {
                    posicaoCatraca = null;
                }
             

                gameObject.layer = MeuBusaoQueTou.layer; // fica dentro do bus pra nao colidir com o mesh do parsembly callider
                pathSaidaAtual = 0;
                podeSair = false;
                jaDesceu = false;
                jaAtribuiuWaypointSaida = false;
                
                try
                {
                    // Index 0 of the array is the path root, so the passenger teleports to index 1
                    // and walks to index 2, leaving pathAtual at 2; with a root, n1 and n2, that
                    // means teleport to n1 and walk to n2.
                    if(ehLugarAntesDaCatraca)
                    {
                    pathsInternos = posPortaEntrada.GetChild(0).GetComponentsInChildren<Transform>();
                    }
                    else
                    {
                    pathsInternos = posPortaEntrada.GetChild(1).GetComponentsInChildren<Transform>();
                    }
                    pathAtual = 0;
                    scriptAndante.tipoMovimento = 2;
                    scriptAndante.waypointTeleportNovo = pathsInternos[pathAtual+1];
                    scriptAndante.waypoint = pathsInternos[pathAtual+2];
                    pathAtual+=2;

                    // Greeting is tried only after the interior path is set, so it is skipped if
                    // any step above throws.
                    TentaFalar(VozesPassageiros.TipoDeFala.Saudacao);
                }
                catch
                {

                }
                
            }
        }
    }

    /// <summary>
    /// Makes passengers pass the turnstile one at a time: it is marked as passed at once so it
    /// starts only once, waits by polling each second while another passenger holds it, then claims
    /// it, plays the validator, waits 0.3–3 s before walking on, plays the turnstile sound, and
    /// frees it 1–3 s later.
    /// </summary>
    IEnumerator FinalizaPassadaNaCatraca()
    {
        jaPassouNaCatraca = true;
        scriptAndante.podeAndarAgora = false;
        // If this passenger already holds the turnstile, it skips the queue.
        if(scriptCatraca.passageiroNaCatraca != this)
        {
        
        //coloca na fila
         scriptAndante.podeAndarAgora = false;
        while(scriptCatraca.passageiroNaCatraca != null)
        {
            //espera
            
            yield return new WaitForSeconds(1f);
        }
        if(scriptCatraca.passageiroNaCatraca == null)
        {
            scriptCatraca.passageiroNaCatraca = this;
        }

        }

        try
        {
        scriptDoMeuBusaoQueTou.TocaValidador();
        }
        catch
        {

        }

        yield return new WaitForSeconds(Random.Range(0.3f,3f));
        scriptAndante.podeAndarAgora = true;
        try
        {
        scriptDoMeuBusaoQueTou.TocaCatraca();
        }
        catch
        {

        }

        yield return new WaitForSeconds(Random.Range(1f,3f));
        scriptCatraca.passageiroNaCatraca = null;
        
    }

    /// <summary>
    /// While walking inside the bus, stops at the turnstile, moves to the next interior node on
    /// arrival (jumping two nodes past teleport nodes), and seats the passenger when the nodes run
    /// out or the current node lies within 1.3 units of the reserved seat.
    /// </summary>
    void ProcessaEntradaCaminhadaNoBusao()
    {
        
        if(PodeAndarDentroDoBus)
        {
            if((posicaoCatraca != null) && (!jaPassouNaCatraca))
            {
                float distanciaPontoEPorta =Vector3.Distance(transform.position,posicaoCatraca.position);
                // The turnstile counts as reached only within 0.05 units, which is tighter than
                // the 0.1 units used for nodes.
                if(distanciaPontoEPorta < 0.05f )
                {
                    //decide se vai encostar na fila
                    StartCoroutine(FinalizaPassadaNaCatraca());
                    
                    return;
                }
            }

            // While the turnstile coroutine holds the passenger, the walk does not advance.
            if(!scriptAndante.podeAndarAgora)
            {
                return;
            }
            float distanciaPontoEPortaz =Vector3.Distance(transform.position,scriptAndante.waypoint.position); //esse seria o lugar do busao !lugar no busao agora eh pathsInternos[pathAtual]
            if(distanciaPontoEPortaz < 0.1f )
            {
                try
                {
                // A node flagged teleportaProProximo makes the walker jump to the next node and
                // walk to the one after it, so pathAtual moves by 2.
                if(scriptAndante.waypoint.GetComponent<PathBus>().teleportaProProximo)
                {
                    scriptAndante.tipoMovimento = 2;
                    scriptAndante.waypointTeleportNovo = pathsInternos[pathAtual+1];
                    scriptAndante.waypoint = pathsInternos[pathAtual+2];
                    pathAtual+=2;
                    return;
                }
                }
                catch
                {

                }
                try
                {
                // Reading past the end of the array throws, and the catch treats that as arriving
                // at the seat.
                scriptAndante.waypoint = pathsInternos[pathAtual+1];
                pathAtual++;
                }
                catch
                {
                     SentouNoLugar();
                }

                try
                {
                if(pathAtual> pathsInternos.Length)
                {
                    SentouNoLugar();
                }
                else // nao da pra confiar no comando acima pq esta chamando o path com 0/0/0/0. acessa o lugar sem ser no child
                {
                    // The seat can be off the path, so reaching a node within 1.3 units of it
                    // counts as arriving.
                    float distanciaPontoLugaaraoLugar = Vector3.Distance(pathsInternos[pathAtual].position,meuLugarNoBusao.position);
                    if(distanciaPontoLugaaraoLugar < 1.3f)
                    {
                        SentouNoLugar();
                    }
                }
                    
                }
                catch
                {
                    SentouNoLugar();
                }
                
                
            }

            
        }
    }

    /// <summary>
    /// Waits 0.3 s so the sit animation can start out of view, then snaps to the seat's position
    /// and rotation.
    /// </summary>
    IEnumerator SentaBonecoSemZoarAnimacao()
    {
        yield return new WaitForSeconds(0.3f);
        transform.position = meuLugarNoBusao.position;
        transform.eulerAngles = meuLugarNoBusao.eulerAngles;
    }

    /// <summary>
    /// Waits 0.3 s, then moves the passenger to the chosen exit node, changing position only and
    /// keeping the rotation.
    /// </summary>
    IEnumerator FicaDePePraDescerSemZoarAnimacao()
    {
        yield return new WaitForSeconds(0.3f);
        transform.position = pathDeSaidaMaisProximo.position;

    }

    /// <summary>
    /// Ends the interior walk: resets the tag, clears the walker's targets, places the passenger at
    /// the seat, parents it to the seat so it moves with it, and starts the repeating exit
    /// decision.
    /// </summary>
    void SentouNoLugar()
    {
        AplicaTag(0);
        PodeAndarDentroDoBus = false;
        scriptAndante.waypointTeleportNovo = null;
        scriptAndante.waypoint = null;
        scriptAndante.tipoMovimento = 0;
        scriptAndante.tahSentado = passageiroSentadoNoBusao;
        if(passageiroSentadoNoBusao)
        {
            // Parks a seated passenger 10 units below the seat until SentaBonecoSemZoarAnimacao
            // moves it into place.
            transform.position = new Vector3(meuLugarNoBusao.position.x,meuLugarNoBusao.position.y - 10f,meuLugarNoBusao.position.z);
            StartCoroutine(SentaBonecoSemZoarAnimacao());
        }
        else
        {
            transform.position = meuLugarNoBusao.position;
            transform.eulerAngles = meuLugarNoBusao.eulerAngles;
        }
        
        
        transform.SetParent(meuLugarNoBusao);
      
        // The first check comes 100–200 s after sitting and then repeats every 30–180 s; both
        // times are drawn once, in this call.
        InvokeRepeating(MEPAI_Traffic_System_Controller.strDecideSeVaiDescer,Random.Range(100f,200f),Random.Range(30f,180f)); //a cada x segundos pensa em descer em um proximo ponto
        //fica parado no lugar aguardando pra descer em algum ponto
    }

    /// <summary>
    /// Runs on the InvokeRepeating timer; while vaiDescer is already true it does nothing.
    /// </summary>
    void DecideSeVaiDescer()
    {
        if(vaiDescer)
        {
            return;
        }
        // If any CYVEVIABusStop lies within 25 units, the decision is skipped for this call.
        Collider[] hitColliders = Physics.OverlapSphere (this.transform.position,25f); //um pouco antes de entrar na area de desaceleracao
        for(int x = 0 ; x < hitColliders.Length; x++)
        {
            try
            {
                if(hitColliders[x].GetComponent<CYVEVIABusStop>()) //se tiver no ponto nao dah pra decidir pq ele iria automaticamente decidir sim..
                {
                    return;
                }
            }
            catch
            {
                
            }
            
        }
       // The integer Random.Range gives 1 to 9, and only 1, 2 and 3 are below 4, so the chance is
       // one in three.
       vaiDescer = Random.Range(1,10) < 4;
        // The bus is asked to stop only once per ride, because jaTocouSinal stays set.
        if(vaiDescer && !jaTocouSinal)
        {
            try
            {
            scriptDoMeuBusaoQueTou.LigaParadaSolicitada(true);
            }
            catch
            {

            }
            jaTocouSinal = true;
        }
    }

    /// <summary>
    /// After the decision to get off, looks for the nearest exit node on the correct side, waits
    /// until no other leaving passenger is near it, then moves the passenger onto it and starts the
    /// walk out.
    /// </summary>
    void ProcessaSaida()
    {
        if(vaiDescer == false)
        {
            return;
        }

        //ja ta sentado no lugar decidido e aguardando pra descer em algum ponto
      
        if(!jaFoiProPathEsperarPraDescer)
        {
            //nao foi, ainda recem decidiu...

            if(!jaAchouPathCandidato) //nao achou ainda
            {
                bool colliderNaoEncontrado = true;
                // The search radius starts at 0.2 and grows by 0.2 each pass, so at most 250
                // overlap checks run within one frame before the 50 unit cap.
                float distancia = 0.2f;
                while(colliderNaoEncontrado)
            {

                
                    pathsSaida = null;   
                    pathSaidaAtual = 0;
                    
                    Collider[] hitColliders = Physics.OverlapSphere (this.transform.position,distancia);
                    for(int x = 0 ; x < hitColliders.Length; x++)
                {
                    if(hitColliders[x].gameObject.CompareTag("PathsSaidaBus")) // achou o path de saida + proximo
                    {
                        // An exit on the left needs a node with ehSaidaEsquerda set, and an exit
                        // on the right needs it cleared.
                        if(vaiDescerNaEsquerda)
                        {
                            try
                            {
                                if(hitColliders[x].gameObject.GetComponent<PathBus>().ehSaidaEsquerda)
                                {
                                    pathDeSaidaMaisProximoCandidato = hitColliders[x].gameObject.transform;
                                    colliderNaoEncontrado = false;
                                }
                            }
                            catch
                            {

                            }
                        }
                        else if(!hitColliders[x].gameObject.GetComponent<PathBus>().ehSaidaEsquerda)
                        {
                           pathDeSaidaMaisProximoCandidato = hitColliders[x].gameObject.transform;
                            colliderNaoEncontrado = false;
                        }
                    }
                }

                distancia += 0.2f;
                // With no suitable node within 50 units, an error is logged and the passenger's
                // own transform is used as the exit node.
                if(distancia > 50f)
                {
                    Debug.LogError("Faltou um path com collider adequado pra esse bus!");
                    colliderNaoEncontrado = false;
                    pathDeSaidaMaisProximoCandidato = this.gameObject.transform;
                    pathDeSaidaMaisProximo = pathDeSaidaMaisProximoCandidato;
                }

            }
            jaAchouPathCandidato = true;
            }
             
            
            
            if (jaAchouPathCandidato)
            {
                // The node counts as taken when an active collider tagged as leaving is within 1.2
                // units, and the check runs again on the next frame.
                Collider[] ocupadoPorOutro = Physics.OverlapSphere(pathDeSaidaMaisProximoCandidato.position,1.2f); //se ta ocupado por outro ped ou verifica de novo no proximo frame
                podeAssumirPathDeSaida = true;
                for(int zx = 0; zx < ocupadoPorOutro.Length; zx++)
                {
                    if(ocupadoPorOutro[zx].gameObject.CompareTag("PassageiroSaindo"))
                    {

                        if(ocupadoPorOutro[zx].gameObject.activeInHierarchy == true) 
                        {
                        // Colliders that share this passenger's current parent are not counted as
                        // blocking.
                        if(ocupadoPorOutro[zx].transform.parent != transform.parent) //pra nao ser maluco de tentar descer em um ped que ta no mesmo path de saida
                        {
                            podeAssumirPathDeSaida = false;
                            break;
                        }
                        }

                    }
                }
            }
            

            

            if(podeAssumirPathDeSaida)
            {
                
                jaFoiProPathEsperarPraDescer = true;
                pathDeSaidaMaisProximo = pathDeSaidaMaisProximoCandidato;
                transform.SetParent(MeuBusaoQueTou.transform);
                transform.position = pathDeSaidaMaisProximo.position;

                // The exit path is every transform under the node's parent, and the walk continues
                // from the node's sibling index.
                pathsSaida = pathDeSaidaMaisProximo.parent.GetComponentsInChildren<Transform>();
                
                    pathSaidaAtual = pathDeSaidaMaisProximo.GetSiblingIndex();
                
                // When the nodes are direct children with no children of their own, sibling index
                // i sits at array index i+1, so the first waypoint is the node the passenger was
                // just placed on, and reaching it moves the walk on at once.
                scriptAndante.waypoint = pathsSaida[pathSaidaAtual+1];
                    pathSaidaAtual++;
                
                transform.rotation = Quaternion.LookRotation(scriptAndante.waypoint.position - transform.position);
                scriptAndante.tahSentado = false;
                scriptAndante.tipoMovimento = 1;
                scriptAndante.podeAndarAgora = true;
                jaAtribuiuWaypointSaida = true;
                AplicaTag(2);
            }
        }

    }

    /// <summary>
    /// Walks the exit path node by node while acting on each node's PathBus flags: teleport nodes
    /// jump ahead, door nodes wait for the door to open and say goodbye, and release nodes or the
    /// end of the path finish the ride through AcabouDeSair.
    /// </summary>
    void AndaPraSair()
    {
        if(jaDesceu)
        {
            //desceu final
            return;
        }

        // Returns until ProcessaSaida has put the passenger on an exit path.
        if(!jaAtribuiuWaypointSaida)
        {
            //ainda aguardando porta do busao da direita ou esquerda abrir, e ainda nao foi pro path de saida...
            return;
            
        }

        //ta em transito pro path de saida esquerda ou direita
        //verifica se nao chegou numa catraca...
        
        if((posicaoCatraca != null) && (!jaPassouNaCatraca))
            {
                float distanciaPontoEPorta =Vector3.Distance(transform.position,posicaoCatraca.position);
                if(distanciaPontoEPorta < 0.05f )
                {
                    //decide se vai encostar na fila
                    StartCoroutine(FinalizaPassadaNaCatraca());
                    
                    return;
                }
            }
      

        //se nao tem catraca, ou esta na fila, segue normalmente...
        float distanciaPontoz =Vector3.Distance(transform.position,scriptAndante.waypoint.position);
        // Exit nodes count as reached only within 0.03 units.
        if(distanciaPontoz < 0.03f )
        {
            try
            {
                PathBus propriedadesDoPath = scriptAndante.waypoint.gameObject.GetComponent<PathBus>();
                if(propriedadesDoPath.teleportaProProximo)
                {
                    scriptAndante.tipoMovimento = 2;
                    scriptAndante.waypointTeleportNovo = pathsSaida[pathSaidaAtual+1];
                    scriptAndante.waypoint = pathsSaida[pathSaidaAtual+2];
                    pathSaidaAtual+=2;
                    return;
                }

                if(propriedadesDoPath.releaseParent)
                {
                    transform.SetParent(null);
                    scriptAndante.podeAndarAgora = true;
                    // Sets the object to layer 31 when the passenger leaves the bus hierarchy.
                    gameObject.layer = 31; //calcada - aggressive...
                    //fim do dilema! se fosse mais biruta, seria necessario tocar as 9th symphony
                    AcabouDeSair();
                }

                // At a door node the walk follows the door: it stays stopped while the door is
                // closed, and once the door is open it tries the goodbye line and then moves on to
                // the next node.
                if(propriedadesDoPath.esperaNaPortaDeSaida)
                {
                    bool abreuAgora = propriedadesDoPath.scriptDaPortaDeSaida.tahAberta;
                    scriptAndante.podeAndarAgora = abreuAgora;
                    if(!abreuAgora)
                    {
                        return;
                    }

                    TentaFalar(VozesPassageiros.TipoDeFala.Despedida);
                }

            }
            catch
            {

            }
            try
            {
                scriptAndante.waypoint = pathsSaida[pathSaidaAtual+1];
                if(scriptAndante.waypoint)
                {
                    // Reparents to the great-grandparent of the next node, three levels up, so the
                    // passenger follows whatever object owns that exit path.
                    transform.SetParent(scriptAndante.waypoint.parent.parent.parent);
                }
                pathSaidaAtual++;

            }
            catch
            {
                // Reading past the end of the exit path throws, and the catch ends the ride here.
                AcabouDeSair();
            }

            try
            {
            if(pathSaidaAtual > pathsSaida.Length)
            {
                AcabouDeSair();
            }
            }
            catch
            {

            }  
        }
    }
    
    /// <summary>
    /// Moves a passenger along a sidewalk path after getting off: it grows a search sphere from 0.5
    /// in 0.2 steps to find a node tagged PathsCalcadaCabouDeDescer, places the passenger there
    /// unparented, then walks node by node and removes the passenger through MataPassageiro at the
    /// end of the path.
    /// </summary>
    void AndaNaRua()
    {
        if(!podeAndarNaCalcada)
        {
            return;
        }

        float raioDeBusca = 0.5f;

        while(aindaNaoAchouOPathdaCalcada)
        {

     
            pathsSaida = null;  
            pathSaidaAtual = 0;
            Collider[] hitColliders = Physics.OverlapSphere (this.transform.position,raioDeBusca);
            for(int x = 0 ; x < hitColliders.Length; x++)
                {
            if(hitColliders[x].gameObject.CompareTag("PathsCalcadaCabouDeDescer")) // achou o path de saida + proximo
            {
                   pathDeSaidaMaisProximo = hitColliders[x].gameObject.transform;
                   aindaNaoAchouOPathdaCalcada = false;

                    transform.SetParent(null);
                    
                    transform.position = pathDeSaidaMaisProximo.position;

                    pathsSaida = pathDeSaidaMaisProximo.parent.GetComponentsInChildren<Transform>();
                    
                    pathSaidaAtual = pathDeSaidaMaisProximo.GetSiblingIndex();
                    
                    scriptAndante.waypoint = pathsSaida[pathSaidaAtual+1];
                    pathSaidaAtual++;
                    scriptAndante.tahSentado = false;
                    scriptAndante.tipoMovimento = 1;
                    scriptAndante.podeAndarAgora = true;
                    jaTaForaDoBusao = true;
            }
            }
            raioDeBusca += 0.2f;
                if(raioDeBusca > 50f)
                {
                    Debug.LogError("Faltou um path com collider adequado NA RUA PRA DESCER!");
                    // Past a 50 unit search radius, an error is logged and the passenger goes back
                    // to the pool.
                    MataPassageiro();
                }
        }

            //foi pro primeiro path de descida e pode andar nele agora...
        float distanciaDoWaypoint =Vector3.Distance(transform.position,scriptAndante.waypoint.position);
        if(distanciaDoWaypoint < 0.03f )
        {
            try
            {
                scriptAndante.waypoint = pathsSaida[pathSaidaAtual+1];
                pathSaidaAtual++;

            }
            catch
            {
                MataPassageiro();
            }

            try
            {
            if(pathSaidaAtual > pathsSaida.Length)
            {
                MataPassageiro();
            }
            }
            catch
            {

            }  
        }
    }

    /// <summary>
    /// Clears the waypoint and parent, marks the passenger as off, and hands the object to
    /// PassageirosPool without touching the bus's passenger count or mass.
    /// </summary>
    void MataPassageiro()
    {
            scriptAndante.waypoint = null;
            transform.parent = null;
            jaDesceu = true;
            PassageirosPool.RemovePassageiro(this.gameObject);
    }

    /// <summary>
    /// Ends a ride: frees the reserved seat if there is one, detaches from the bus, takes the
    /// passenger's count and mass off the bus once, and hands the object to PassageirosPool.
    /// </summary>
    public void AcabouDeSair()
    {
        try
        {
         meuLugarNoBusao.GetComponent<lugarNoBusao>().temGenteMesmo = false;
         meuLugarNoBusao.GetComponent<lugarNoBusao>().tahOcupado = false;
        meuLugarNoBusao = null;
        }
        catch
        {

        }

            scriptAndante.waypoint = null;
            transform.parent = null;
            jaDesceu = true;
            jaEntrou = false;
            // This flag lets the count and the mass be taken off only once even if AcabouDeSair
            // runs more than once, since several exit paths can call it.
            if(!jaLiberouContagemPassageiroNoBusao)
            {
                jaLiberouContagemPassageiroNoBusao = true;
                scriptDoMeuBusaoQueTou.qtdePassageirosNoBusao--;
                scriptDoMeuBusaoQueTou.AlteraMassaBusao(-kg);
            }
            

            PassageirosPool.RemovePassageiro(this.gameObject);
    }
}

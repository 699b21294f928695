/*
 * Runs a bus's doors and the places passengers take. Awake gathers the lugarNoBusao components
 * behind the seat and standing transforms and passes each list through Randomize, and Start sorts
 * the two side door arrays into entry and exit lists and schedules a periodic release of places
 * that are marked taken but have no one in them. ReservaLugar gives a passenger the first free
 * seat, or else the first free standing place, and writes the choice onto the passenger's
 * Passageiros component. Update maps door buttons to the eight toggle methods, and each toggle
 * ends by checking the exit doors, which can clear the stop request on CYVEVIAControlesBus.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Randomizer;

public class CYVEVIACtrlPortasPeds : MonoBehaviour
{
    /// <summary>
    /// Indices 0 to 3 are used directly by AbreFechaPortaDir1 to AbreFechaPortaDir4, so fewer than
    /// four entries makes the higher toggles fail silently inside their try blocks.
    /// </summary>
    public CYVEVIACadaPortaBus[] PortasDireitas;
    public CYVEVIACadaPortaBus[] PortasEsquerdas;
    #region Start and Events

    /// <summary>
    /// Filled only by AtualizaListasDePortas; a door flagged both ehEntrada and ehSaida appears in
    /// both lists of its side, and a door with neither flag appears in none.
    /// </summary>
    public List<CYVEVIACadaPortaBus> PortasEntradasDireitas = new List<CYVEVIACadaPortaBus>();
    public List<CYVEVIACadaPortaBus> PortasEntradasEsquerdas = new List<CYVEVIACadaPortaBus>();
    public List<CYVEVIACadaPortaBus> PortasSaidasDireitas = new List<CYVEVIACadaPortaBus>();
    public List<CYVEVIACadaPortaBus> PortasSaidasEsquerdas = new List<CYVEVIACadaPortaBus>();

    #endregion




    /// <summary>
    /// Each transform is expected to carry a lugarNoBusao component; Awake and
    /// LiberaLugaresOcupadosSemNinguem read it from them.
    /// </summary>
    public Transform[] pedsEmPe, pedsSentados;
    CYVEVIAControlesBus scriptControleBus;
    public Transform localEsperarSaida;



    /// <summary>
    /// Rebuilt in Awake after Randomize; the order of this list decides which free seat
    /// ReservaLugar hands out first.
    /// </summary>
    public List<lugarNoBusao> listaLugaresSentados = new List<lugarNoBusao>();
    public List<lugarNoBusao> listaLugaresEmPe = new List<lugarNoBusao>();

    #region Liberador de Lugares


	/// <summary>
	/// Called by InvokeRepeating every 30 seconds. It clears tahOcupado on each place whose
	/// temGenteMesmo is false and leaves places with temGenteMesmo true as they are.
	/// </summary>
	void LiberaLugaresOcupadosSemNinguem()
	{
		foreach (Transform assento in pedsSentados)
		{
            // The try is per seat, so a transform without lugarNoBusao is skipped and the loop
            // goes on with the next seat.
            try
            {
                lugarNoBusao lugar = assento.GetComponent<lugarNoBusao>();
                if (lugar.temGenteMesmo == false)
                {
                    lugar.tahOcupado = false;
                }
                else
                {

                }
            }
            catch
            {
                
            }
		}

		// Unlike the seat loop this one has no try, so a missing component here throws and ends
		// the rest of this pass.
		foreach (Transform posicaoEmPe in pedsEmPe)
		{
			lugarNoBusao lugar = posicaoEmPe.GetComponent<lugarNoBusao>();
			if (lugar.temGenteMesmo == false)
			{
				lugar.tahOcupado = false;
			}
			else
			{

			}

		}

	}




    /// <summary>
    /// Searches seats before standing places and takes the first entry with tahOcupado false,
    /// marking it taken at once. Example: every seat taken and the second standing entry free gives
    /// that standing place, passageiroSentadoNoBusao false, and a return of true. When nothing is
    /// free it returns false and leaves the passenger untouched.
    /// </summary>
    public bool ReservaLugar(Transform pedQueVaiEntrar)
    {
        Transform esteMeuLugar = null;

        bool ehSentado = false;
        bool ehAntesDaCatraca = false;


        // The try wraps the whole loop, so an exception on one entry abandons the rest of the seat
        // search and control falls through to the standing places.
        try
        {
            foreach (lugarNoBusao lugar in listaLugaresSentados)
            {
                if (lugar.tahOcupado == false)
                {
                    esteMeuLugar = lugar.transform;
                    lugar.tahOcupado = true;
                    ehSentado = true;
                    ehAntesDaCatraca = lugar.ehAntesDaCatraca;
                    break;
                }
            }
        }
        catch
        {
            
        }


        try
        {
            // Standing places are considered only when no seat was found above.
            if(esteMeuLugar == null)
            {
                foreach (lugarNoBusao lugar in listaLugaresEmPe)
                {
                    if (lugar.tahOcupado == false)
                    {
                        esteMeuLugar = lugar.transform;
                        lugar.tahOcupado = true;
                        ehSentado = false;
                        ehAntesDaCatraca = lugar.ehAntesDaCatraca;
                        break;
                    }
                }
            }
        }
        catch
        {
            
        }



        // Unity's bool conversion on Transform is false for null or destroyed objects, so this is
        // the no-place case.
        if (!esteMeuLugar)
        {
            return false;
        }




        // The place is already marked taken at this point; these fields tell the passenger where
        // it is, whether it is a seat and its ehAntesDaCatraca flag.
        Passageiros scriptPassageiro = pedQueVaiEntrar.GetComponent<Passageiros>();
        scriptPassageiro.meuLugarNoBusao = esteMeuLugar;
        scriptPassageiro.passageiroSentadoNoBusao = ehSentado;
        scriptPassageiro.ehLugarAntesDaCatraca = ehAntesDaCatraca;

        return true;
    }

    #endregion



    #region Por auto



    /// <summary>
    /// Clears before refilling, so calling it again gives no duplicates. It reads ehEntrada and
    /// ehSaida only when it runs, and only Start calls it here.
    /// </summary>
    void AtualizaListasDePortas()
    {
        PortasEntradasDireitas.Clear();
        PortasEntradasEsquerdas.Clear();
        PortasSaidasDireitas.Clear();
        PortasSaidasEsquerdas.Clear();


        foreach (CYVEVIACadaPortaBus porta in PortasDireitas)
        {
            if (porta.ehEntrada)
            {
                PortasEntradasDireitas.Add(porta);
            }


            if (porta.ehSaida)
            {
                PortasSaidasDireitas.Add(porta);
            }
        }
        foreach (CYVEVIACadaPortaBus porta in PortasEsquerdas)
        {
            if (porta.ehEntrada)
            {
                PortasEntradasEsquerdas.Add(porta);
            }

            if (porta.ehSaida)
            {
                PortasSaidasEsquerdas.Add(porta);
            }
        }
    }



    #endregion



    #region ADM


    /// <summary>
    /// GetComponent returns null rather than throwing when the component is missing, so
    /// scriptControleBus can end up null even without the catch.
    /// </summary>
    void Awake()
    {
        try
        {
            scriptControleBus = GetComponent<CYVEVIAControlesBus>();
        }
        catch
        {
            scriptControleBus = null;
        }



        #region Instanciando Lugares

        // One try covers both loops, so a failure in the seat loop also leaves the standing list
        // unfilled.
        try
        {
            foreach (Transform item in pedsSentados)
            {
                listaLugaresSentados.Add(item.GetComponent<lugarNoBusao>());
            }


            foreach (Transform item in pedsEmPe)
            {
                listaLugaresEmPe.Add(item.GetComponent<lugarNoBusao>());
            }

        }
        catch
        {
            
        }



        // Copies to arrays, runs Randomize on each and replaces both lists with new List instances
        // built from the arrays.
        lugarNoBusao[] arraySentados = listaLugaresSentados.ToArray();
        lugarNoBusao[] arrayEmPe = listaLugaresEmPe.ToArray();

        arraySentados.Randomize();
        arrayEmPe.Randomize();

        listaLugaresSentados.Clear();
        listaLugaresEmPe.Clear();


        listaLugaresSentados = arraySentados.ToList();
        listaLugaresEmPe = arrayEmPe.ToList();




        #endregion
    }

    /// <summary>
    /// The door lists are built here, so TemPortaDeSaidaAberta and TemAlgumaPortaAberta see empty
    /// lists before Start. InvokeRepeating finds the method by its string name, waits 10 seconds,
    /// then repeats every 30.
    /// </summary>
    void Start()
    {
        AtualizaListasDePortas();
        InvokeRepeating("LiberaLugaresOcupadosSemNinguem", 10, 30);
    }


	/// <summary>
	/// Speed threshold for the door lock: with temAnjoDaGuarda set, a speedkmh of 1.9 still lets a
	/// door toggle, while 2.0 or more returns before anything changes.
	/// </summary>
	float velocidadeAnjoDaGuardaPraPorta = 2.0f;
	/// <summary>
	/// All eight toggles follow this shape: arm the animation, flip tahAberta, reset
	/// jaTocouCampainha for exit doors, and play the sound for the new state. Errors are swallowed,
	/// and TemPortaDeSaidaAberta runs even when the door index failed.
	/// </summary>
	public void AbreFechaPortaDir1()
	{
        // This check sits outside the try, so a null scriptControleBus throws here.
        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta) { return; }

        try
        {
            PortasDireitas[0].SetPodeAnimar();
            PortasDireitas[0].tahAberta = !PortasDireitas[0].tahAberta;
            if (PortasDireitas[0].ehSaida) { scriptControleBus.jaTocouCampainha = false; }

            if (PortasDireitas[0].tahAberta)
                scriptControleBus.TocaSomPorta1Abrindo();
            else
                scriptControleBus.TocaSomPorta1Fechando();
        }
        catch
        {
            
        }

		TemPortaDeSaidaAberta();
	}


	public void AbreFechaPortaDir2()
	{
        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta) { return; }

        try
        {
            PortasDireitas[1].SetPodeAnimar();
            PortasDireitas[1].tahAberta = !PortasDireitas[1].tahAberta;
            if (PortasDireitas[1].ehSaida) { scriptControleBus.jaTocouCampainha = false; }


            if (PortasDireitas[1].tahAberta)
                scriptControleBus.TocaSomPorta2Abrindo();
            else
                scriptControleBus.TocaSomPorta2Fechando();
        }
        catch
        {

        }

        TemPortaDeSaidaAberta();
	}
    public void AbreFechaPortaDir3()
    {
        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta) { return; }

        try
        {
            PortasDireitas[2].SetPodeAnimar();
            PortasDireitas[2].tahAberta = !PortasDireitas[2].tahAberta;
            if (PortasDireitas[2].ehSaida) { scriptControleBus.jaTocouCampainha = false; }


            if (PortasDireitas[2].tahAberta)
                scriptControleBus.TocaSomPorta3Abrindo();
            else
                scriptControleBus.TocaSomPorta3Fechando();
        }
        catch
        {

        }

        TemPortaDeSaidaAberta();
    }

    /// <summary>
    /// Plays the door-3 sounds, the same ones AbreFechaPortaDir3 uses.
    /// </summary>
    public void AbreFechaPortaDir4()
    {
        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta) { return; }

        try
        {
            PortasDireitas[3].SetPodeAnimar();
            PortasDireitas[3].tahAberta = !PortasDireitas[3].tahAberta;
            if (PortasDireitas[3].ehSaida) { scriptControleBus.jaTocouCampainha = false; }


            if (PortasDireitas[3].tahAberta)
                scriptControleBus.TocaSomPorta3Abrindo();
            else
                scriptControleBus.TocaSomPorta3Fechando();
        }
        catch
        {

        }

        TemPortaDeSaidaAberta();
    }



    /// <summary>
    /// Shares the door-1 sounds with AbreFechaPortaDir1.
    /// </summary>
    public void AbreFechaPortaEsq1()
    {
        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta) { return; }

        try
        {
            PortasEsquerdas[0].SetPodeAnimar();
            PortasEsquerdas[0].tahAberta = !PortasEsquerdas[0].tahAberta;
            if (PortasEsquerdas[0].ehSaida) { scriptControleBus.jaTocouCampainha = false; }


            if (PortasEsquerdas[0].tahAberta)
                scriptControleBus.TocaSomPorta1Abrindo();
            else
                scriptControleBus.TocaSomPorta1Fechando();
        }
        catch
        {
            
        }

        TemPortaDeSaidaAberta();
    }

    public void AbreFechaPortaEsq2()
    {
        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta) { return; }

        try
        {
            PortasEsquerdas[1].SetPodeAnimar();
            PortasEsquerdas[1].tahAberta = !PortasEsquerdas[1].tahAberta;
            if (PortasEsquerdas[1].ehSaida) { scriptControleBus.jaTocouCampainha = false; }


            if (PortasEsquerdas[1].tahAberta)
                scriptControleBus.TocaSomPorta2Abrindo();
            else
                scriptControleBus.TocaSomPorta2Fechando();
        }
        catch
        {

        }

        TemPortaDeSaidaAberta();
    }

    public void AbreFechaPortaEsq3()
    {
        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta) { return; }

        try
        {
            PortasEsquerdas[2].SetPodeAnimar();
            PortasEsquerdas[2].tahAberta = !PortasEsquerdas[2].tahAberta;
            if (PortasEsquerdas[2].ehSaida) { scriptControleBus.jaTocouCampainha = false; }


            if (PortasEsquerdas[2].tahAberta)
                scriptControleBus.TocaSomPorta3Abrindo();
            else
                scriptControleBus.TocaSomPorta3Fechando();
        }
        catch
        {

        }

        TemPortaDeSaidaAberta();
    }
    /// <summary>
    /// Plays the door-3 sounds, like AbreFechaPortaEsq3.
    /// </summary>
    public void AbreFechaPortaEsq4()
    {
        if (scriptControleBus.temAnjoDaGuarda && scriptControleBus.speedkmh >= velocidadeAnjoDaGuardaPraPorta) { return; }

        try
        {
            PortasEsquerdas[3].SetPodeAnimar();
            PortasEsquerdas[3].tahAberta = !PortasEsquerdas[3].tahAberta;
            if (PortasEsquerdas[3].ehSaida) { scriptControleBus.jaTocouCampainha = false; }


            if (PortasEsquerdas[3].tahAberta)
                scriptControleBus.TocaSomPorta3Abrindo();
            else
                scriptControleBus.TocaSomPorta3Fechando();
        }
        catch
        {

        }

        TemPortaDeSaidaAberta();
    }


    #endregion



    // Update is called once per frame
    void Update()
    {
        // Shift turns each right-door button into the matching left-door toggle.
        bool shiftEstaPressionado = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);



        // GetButtonUp fires on release, and the else-if chain toggles at most one door per frame;
        // the first matching button wins.
        if (Input.GetButtonUp(CyveviaInputConstants.strRightDoor1))
        {
            if (shiftEstaPressionado)
            {
                AbreFechaPortaEsq1();
            }
            else
            {
                AbreFechaPortaDir1();
            }
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strRightDoor2))
        {
            if (shiftEstaPressionado)
            {
                AbreFechaPortaEsq2();
            }
            else
            {
                AbreFechaPortaDir2();
            }
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strRightDoor3))
        {
            if (shiftEstaPressionado)
            {
                AbreFechaPortaEsq3();
            }
            else
            {
                AbreFechaPortaDir3();
            }
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strRightDoor4))
        {
            if (shiftEstaPressionado)
            {
                AbreFechaPortaEsq4();
            }
            else
            {
                AbreFechaPortaDir4();
            }
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strLeftDoor1))
        {
            AbreFechaPortaEsq1();
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strLeftDoor2))
        {
            AbreFechaPortaEsq2();
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strLeftDoor3))
        {
            AbreFechaPortaEsq3();
        }
        else if (Input.GetButtonUp(CyveviaInputConstants.strLeftDoor4))
        {
            AbreFechaPortaEsq4();
        }
    }






    /// <summary>
    /// Only exit doors count. When any is open it calls LigaParadaSolicitada(false) as a side
    /// effect before returning true. This runs after every toggle, whether the door was opened or
    /// closed.
    /// </summary>
    public bool TemPortaDeSaidaAberta()
    {
        bool temAbertaEsquerda = false, temAbertaDireita = false;

        for (int i = 0; i < PortasSaidasEsquerdas.Count; i++)
        {
            if (PortasSaidasEsquerdas[i].tahAberta)
            {
                temAbertaEsquerda = true;
            }
        }

        for (int i = 0; i < PortasSaidasDireitas.Count; i++)
        {
            if (PortasSaidasDireitas[i].tahAberta)
            {
                temAbertaDireita = true;
            }
        }


        if (temAbertaDireita || temAbertaEsquerda)
        {
            scriptControleBus.LigaParadaSolicitada(false);
        }


        return temAbertaEsquerda || temAbertaDireita;
    }



    /// <summary>
    /// Returns at the first open door it finds in the entry and exit lists; a door with neither
    /// flag is never checked.
    /// </summary>
    public bool TemAlgumaPortaAberta()
    {
        for (int i = 0; i < PortasEntradasDireitas.Count; i++)
        {
            if (PortasEntradasDireitas[i].tahAberta)
            {
                return true;
            }
        }


        for (int i = 0; i < PortasSaidasDireitas.Count; i++)
        {
            if (PortasSaidasDireitas[i].tahAberta)
            {
                return true;
            }
        }
        for (int i = 0; i < PortasEntradasEsquerdas.Count; i++)
        {
            if (PortasEntradasEsquerdas[i].tahAberta)
            {
                return true;
            }
        }


        for (int i = 0; i < PortasSaidasEsquerdas.Count; i++)
        {
            if (PortasSaidasEsquerdas[i].tahAberta)
            {
                return true;
            }
        }


        return false;
    }





    private void VeSePodeSair()
    {
        if (EhPontoEsquerdo)
        {
            for (int i = 0; i < PortasSaidasEsquerdas.Count; i++)
            {
                if (PortasSaidasEsquerdas[i].tahAberta)
                {
                }
            }
        }
        else
        {
            for (int i = 0; i < PortasSaidasDireitas.Count; i++)
            {
                if (PortasSaidasDireitas[i].tahAberta)
                {
                }
            }
        }
    }




    /// <summary>
    /// Picks which side's exit doors VeSePodeSair walks, the left when true.
    /// </summary>
    public bool EhPontoEsquerdo = false;
}

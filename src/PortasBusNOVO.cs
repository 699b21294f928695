/*
 * Sorts the right and left door arrays into entry and exit lists at Start, according to each
 * door's ehEntrada and ehSaida flags. Each frame, Update toggles one door by key. KeypadDivide/F5
 * picks index 0, KeypadMultiply/F6 index 1, KeypadMinus/F7 index 2, and F8 index 3. Holding either
 * Shift picks the left array; otherwise the right array is used. A toggle calls SetPodeAnimar on
 * the door and then inverts its tahAberta flag. A missing door at the chosen index is silently
 * ignored.
 */
using System.Collections.Generic;
using UnityEngine;

public class PortasBusNOVO : MonoBehaviour
{



    /// <summary>
    /// Array position is the key slot used by Update: element 0 answers F5/KeypadDivide, element 3
    /// answers F8.
    /// </summary>
    public CYVEVIACadaPortaBus[] PortasDireitas;
    public CYVEVIACadaPortaBus[] PortasEsquerdas;

    /// <summary>
    /// Rebuilt from the arrays. A door with both flags lands in both its entry and exit list, and a
    /// door with neither flag lands in no list.
    /// </summary>
    public List<CYVEVIACadaPortaBus> PortasEntradasDireitas = new List<CYVEVIACadaPortaBus>();
    public List<CYVEVIACadaPortaBus> PortasEntradasEsquerdas = new List<CYVEVIACadaPortaBus>();

    public List<CYVEVIACadaPortaBus> PortasSaidasDireitas = new List<CYVEVIACadaPortaBus>();
    public List<CYVEVIACadaPortaBus> PortasSaidasEsquerdas = new List<CYVEVIACadaPortaBus>();



    /// <summary>
    /// The lists are cleared first so a repeat call does not duplicate doors. It runs only from
    /// Start, so flags changed later are not reflected until it runs again.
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
    // Use this for initialization
    void Start()
    {
        AtualizaListasDePortas();

    }

    // Update is called once per frame
    void Update()
    {
        // The keys form one else-if chain. If several are released in the same frame, only the
        // first in the order F5, F6, F7, F8 acts.
        if (Input.GetKeyUp(KeyCode.KeypadDivide) || Input.GetKeyUp(KeyCode.F5))
        {
            if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
            {
                // An index past the array's end, or a null entry, throws here; the exception is
                // swallowed and the key press does nothing.
                try
                {
                    PortasEsquerdas[0].SetPodeAnimar();
                    // Inverting the flag means two presses restore the original state.
                    PortasEsquerdas[0].tahAberta = !PortasEsquerdas[0].tahAberta;
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    PortasDireitas[0].SetPodeAnimar();
                    PortasDireitas[0].tahAberta = !PortasDireitas[0].tahAberta;
                }
                catch
                {
                }
            }
        }
        else


        if (Input.GetKeyUp(KeyCode.KeypadMultiply) || Input.GetKeyUp(KeyCode.F6))
        {
            if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
            {
                try
                {
                    PortasEsquerdas[1].SetPodeAnimar();
                    PortasEsquerdas[1].tahAberta = !PortasEsquerdas[1].tahAberta;
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    PortasDireitas[1].SetPodeAnimar();
                    PortasDireitas[1].tahAberta = !PortasDireitas[1].tahAberta;
                }
                catch
                {
                }
            }
        }
        else
        if (Input.GetKeyUp(KeyCode.KeypadMinus) || Input.GetKeyUp(KeyCode.F7))
        {
            if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
            {
                try
                {
                    PortasEsquerdas[2].SetPodeAnimar();
                    PortasEsquerdas[2].tahAberta = !PortasEsquerdas[2].tahAberta;
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    PortasDireitas[2].SetPodeAnimar();
                    PortasDireitas[2].tahAberta = !PortasDireitas[2].tahAberta;
                }
                catch
                {
                }
            }
        }
        else
        if (Input.GetKeyUp(KeyCode.F8))
        {
            // F8 has no keypad alternative, unlike the other three slots.
            if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
            {
                try
                {
                    PortasEsquerdas[3].SetPodeAnimar();
                    PortasEsquerdas[3].tahAberta = !PortasEsquerdas[3].tahAberta;
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    PortasDireitas[3].SetPodeAnimar();
                    PortasDireitas[3].tahAberta = !PortasDireitas[3].tahAberta;
                }
                catch
                {
                }
            }
        }
    }
}

/*
 * Data-only component with no logic: public flags and a CYVEVIACadaPortaBus reference for other
 * scripts to read.
 */
using UnityEngine;

public class PathBus : MonoBehaviour
{


    public bool teleportaProProximo;
    public bool releaseParent;
    public bool esperaNaPortaDeSaida;
    public CYVEVIACadaPortaBus scriptDaPortaDeSaida;
    public bool ehSaidaEsquerda;
}

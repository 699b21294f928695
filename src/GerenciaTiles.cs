/*
 * Holds the static state shared by every tile script and loads the starting tile. Awake reads the
 * detail setting, resets listaDeCenas and starts CarregaCenaInicial, which takes the map and entry
 * tile from PlayerPrefs. listaDeCenas and contadorCenasCarregando together keep a tile from
 * loading twice and keep trigger loads to one at a time. ChecaSeJaTaCarregada is the test tiles
 * run before loading a neighbour or detail scene. Scene names always take the form map_tile, e.g.
 * Aricanduva_0x0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xefier.Threading.Asynchronous;

/// <summary>
/// Gerencia o carregamento de cenas do Cyvevia Traffic
/// </summary>
public class GerenciaTiles : MonoBehaviour
{
    #region Variaveis
    /// <summary>
    /// Count of scene loads in progress; trigger loads wait while it is above zero.
    /// </summary>
    public static int contadorCenasCarregando;
    /// <summary>
    /// distPraMover is how far from a trigger a neighbour tile is placed; tiles unload beyond
    /// distPraDesativar, and triggers act only within distPraAtivar of the camera.
    /// </summary>
    public static float distPraMover = 3000;
    public static float distPraDesativar = 3001;
    public static float distPraAtivar = 2122;
    public static List<string> listaDeCenas;
    public static bool jaCarregouCenaInicial;
    public static string nomeDoMapa = "Aricanduva";
    public static bool carregarDetalhes1;
    public static string textoStatusTiles = "";
    #endregion
    #region Tile
    void Awake()
    {
        carregarDetalhes1 = PlayerPrefs.GetInt("usarDetalhesExtras1", 0) == 1;
        // Created here and replaced on each Awake, which drops earlier entries; tile scripts must
        // not use the list before this runs.
        listaDeCenas = new List<string>();
        jaCarregouCenaInicial = false;
        StartCoroutine(CarregaCenaInicial());
    }
    #endregion

    #region Status

    public static bool ChecaSeJaTemCenaNaLista(string nomeDaCena)
    {
        bool jaTemNaLista = false;

        foreach (var cena in listaDeCenas)
        {
            // Exact, case-sensitive match against the names recorded when loads started.
            if (cena.ToString().Equals(nomeDaCena))
            {
                Debug.Log("Nao vai carregar a " + nomeDaCena + " por já estar na lista das carregadas!");
                jaTemNaLista = true;
                break;
            }
        }
        return jaTemNaLista;
    }

    public static bool ChecaSeJaTaCarregada(string nomeDaCena)
    {
        bool jaCarregada = false;
        // A scene still loading is not yet isLoaded, so the list check that follows covers loads
        // in progress.
        jaCarregada = SceneManager.GetSceneByName(GerenciaTiles.nomeDoMapa + "_" + nomeDaCena).isLoaded;
        if (!jaCarregada)
        {
            jaCarregada = GerenciaTiles.ChecaSeJaTemCenaNaLista(nomeDaCena);
        }
        if (jaCarregada)
        {
            Debug.Log("Nao vai carregar a " + nomeDaCena + " por já estar carregada!");
        }
        return jaCarregada;
    }

    public static void Loga(string s)
    {
        textoStatusTiles = s;
        Debug.Log(s);
    }

    #endregion

    #region Carregando coisas

    public static IEnumerator CarregaCenaInicial()
    {
        // Raised first so that trigger loads queue behind the entry tile.
        GerenciaTiles.contadorCenasCarregando++;
        // Replaces the default map name before the first scene name is built.
        nomeDoMapa = PlayerPrefs.GetString("mapa", "Aricanduva");
        string nomeDaCena = PlayerPrefs.GetString("tileQueTemOEntryPoint", "0x0");
        GerenciaTiles.listaDeCenas.Add(nomeDaCena);

        AsyncOperation async = SceneManager.LoadSceneAsync(nomeDoMapa + "_" + nomeDaCena, LoadSceneMode.Additive);
        yield return async;

        GameObject objCenaCarregada = GameObject.Find(nomeDaCena);
        if (objCenaCarregada)
        {
            Debug.Log("Carregou ok " + nomeDaCena);
            // Waits one physics step before marking the start as done and refreshing lighting.
            yield return new WaitForFixedUpdate();
            
            GerenciaTiles.jaCarregouCenaInicial = true;
            Async.Run(MEPCONTROL.AtualizaLuzesDaRua);
            DynamicGI.UpdateEnvironment();
            GerenciaTiles.contadorCenasCarregando--;
            objCenaCarregada.GetComponent<CYVEVIATile>().jaEncaixouOTile = true;
            textoStatusTiles = "Carregou: " + nomeDaCena;
        }
        else
        {
            GerenciaTiles.contadorCenasCarregando--;
            Debug.LogError("falhou " + nomeDaCena + " - Nao achou o obj dela!");
        }
    }
    #endregion
}

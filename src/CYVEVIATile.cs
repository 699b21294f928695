/*
 * Keeps one loaded map tile alive while the main camera is near, and loads its optional detail
 * scene. After a 25 s grace period, Update compares the camera distance with
 * GerenciaTiles.distPraDesativar. Once the camera is beyond it, Update drops the tile's name from
 * the shared list and unloads the scene. If GerenciaTiles.carregarDetalhes1 is set, a non-detail
 * tile waits 5 s and then additively loads its _det1 scene. It moves that scene's root onto itself
 * and tracks the load in GerenciaTiles' shared counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CYVEVIATile : MonoBehaviour
{
    public int coordX;
    public int coordY;

    /// <summary>
    /// Set on detail tiles so they never start a detail load of their own.
    /// </summary>
    public bool ehCenaDeDetalhes;
    public bool jaEncaixouOTile;

    private bool podeChecarDistancia;
    private Camera cameraAtual;
    private string nomeCenaDetalhes;
    private bool podeCarregar;

    void Awake()
    {
        cameraAtual = Camera.main;
    }

    void Start()
    {
        // Until this fires, Update returns early, so a freshly placed tile cannot be unloaded in
        // its first 25 seconds.
        Invoke("PodeDesativarSeTiverLonge", 25f);
        if (!ehCenaDeDetalhes)
        {
            if (GerenciaTiles.carregarDetalhes1)
            {
                Invoke("CarregaDetalhes", 5f);
            }
        }
    }

    void PodeDesativarSeTiverLonge()
    {
        podeChecarDistancia = true;
    }

    void Update()
    {
        if (!podeChecarDistancia)
        {
            return;
        }

        // The check repeats every frame while the camera is out of range. gameObject.name is both
        // the list key and the scene suffix: a tile named 2x3 on map Aricanduva unloads
        // Aricanduva_2x3.
        if (Vector3.Distance(transform.position, cameraAtual.transform.position) > GerenciaTiles.distPraDesativar)
        {
            GerenciaTiles.Loga("Vai descarregar: " + gameObject.name);
            try
            {
                GerenciaTiles.listaDeCenas.Remove(gameObject.name);
            }
            catch { }

            SceneManager.UnloadSceneAsync(GerenciaTiles.nomeDoMapa + "_" + gameObject.name);
        }
    }

    void CarregaDetalhes()
    {
        podeCarregar = true;
        // For coordX 2 and coordY 3 this gives 2x3_det1, which is loaded as scene <map>_2x3_det1
        // and located through a root object with that same name.
        nomeCenaDetalhes = coordX.ToString() + "x" + coordY.ToString() + "_det1";

        if (GerenciaTiles.ChecaSeJaTaCarregada(nomeCenaDetalhes))
        {
            return;
        }
        StartCoroutine(CarregaCenaDetalhes());
    }

    IEnumerator CarregaCenaDetalhes()
    {
        // podeCarregar is set just before the coroutine starts, so this branch is normally
        // skipped; when taken, it pauses one frame and continues.
        if (!podeCarregar)
        {
            yield return null;
        }
        podeCarregar = false;

        Debug.Log("Vai carregar detalhes: " + nomeCenaDetalhes);

        // The name is listed and the counter raised before loading, so other checks skip this
        // scene and trigger loads wait; this load itself does not wait for the counter to reach
        // zero.
        GerenciaTiles.listaDeCenas.Add(nomeCenaDetalhes);

        GerenciaTiles.contadorCenasCarregando++;

        AsyncOperation async = SceneManager.LoadSceneAsync(GerenciaTiles.nomeDoMapa + "_" + nomeCenaDetalhes, LoadSceneMode.Additive);

        yield return async;

        GameObject objCenaCarregada = GameObject.Find(nomeCenaDetalhes);
        if (objCenaCarregada)
        {
            Debug.Log("ok " + nomeCenaDetalhes);
            Debug.Log("vai mover a cena " + nomeCenaDetalhes);
            GerenciaTiles.Loga("Posição da cena " + nomeCenaDetalhes + " solta: " + objCenaCarregada.transform.position);
            objCenaCarregada.transform.position = this.transform.position;
            GerenciaTiles.Loga("Posição da cena " + nomeCenaDetalhes + " encaixada: " + objCenaCarregada.transform.position);
            Xefier.Threading.Asynchronous.Async.Run(MEPCONTROL.AtualizaLuzesDaRua);
            DynamicGI.UpdateEnvironment();
            // Marks the detail root as placed; a root without CYVEVIATile throws here and the
            // exception is swallowed.
            try { objCenaCarregada.GetComponent<CYVEVIATile>().jaEncaixouOTile = true; } catch { }
            GerenciaTiles.Loga("Carregou: " + nomeCenaDetalhes);

        }
        else
        {
            // When no root object matches the name, it is taken off the list so a later call can
            // try again.
            GerenciaTiles.listaDeCenas.Remove(nomeCenaDetalhes);
        }

        GerenciaTiles.contadorCenasCarregando--;
    }
}

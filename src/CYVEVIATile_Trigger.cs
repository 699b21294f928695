/*
 * Loads the neighbouring map tile while the player stays inside an edge trigger of a tile.
 * tipoTile picks the side: 4 is x−1, 6 is x+1, 8 is y+1 and 2 is y−1 in tile coordinates, moving
 * along world −x, +x, +z and −z. TentaCarregar checks camera distance, direction and
 * GerenciaTiles' loaded tests before starting CarregaCena. CarregaCena queues behind any load in
 * progress, loads the scene additively and shifts its root distPraMover away from this trigger. A
 * half-second debounce limits how often attempts run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CYVEVIATile_Trigger : MonoBehaviour
{
    /// <summary>
    /// Supplies this tile's coordX and coordY, from which the neighbour's coordinates are derived.
    /// </summary>
    public CYVEVIATile scriptTile;
    private const string strTagPlayer = "Player";
    public int tipoTile;

    private bool podeCarregar;
    private Camera cameraAtual;
    private bool jaTrigouSaPorra;
    private float contadorJaTrigou = 0f;

    void Awake()
    {
        cameraAtual = Camera.main;
    }

    /// <summary>
    /// Attempt that keeps the camera-direction check, unlike attempts coming from the trigger.
    /// </summary>
    void TentaCarregarAuto()
    {
        TentaCarregar(false);
    }

    /// <summary>
    /// Clears the debounce flag 0.5 s after an attempt, so OnTriggerStay retries at most about
    /// twice a second while the player stays inside.
    /// </summary>
    void Update()
    {
        if (jaTrigouSaPorra)
        {
            contadorJaTrigou += Time.deltaTime;
            if (contadorJaTrigou >= 0.5f)
            {
                contadorJaTrigou = 0f;
                jaTrigouSaPorra = false;
            }
        }
    }

    void OnTriggerStay(Collider c)
    {
        if (jaTrigouSaPorra)
        {
            return;
        }

        if (c.CompareTag(strTagPlayer))
        {
            TentaCarregar(true);
        }
    }

    void TentaCarregar(bool veioDoTrigger = false)
    {
        // The flag is set before any check, so a skipped attempt also starts the 0.5 s wait.
        jaTrigouSaPorra = true;
        // Only the camera's distance to this trigger matters; with distPraAtivar 2122, a camera
        // 2200 away does nothing.
        if (Vector3.Distance(transform.position, cameraAtual.transform.position) < GerenciaTiles.distPraAtivar)
        {

            Vector3 difference = cameraAtual.transform.position - transform.position;
            float magnitude = difference.magnitude;
            Vector3 normalized = difference / magnitude;
            
            podeCarregar = true;
            int tileX = scriptTile.coordX;
            int tileY = scriptTile.coordY;

            switch (tipoTile)
            {
                case 4:
                    // Outside a trigger call, the load goes ahead only when the camera is on the
                    // −x side: normalized.x −0.6 passes, while 0.2 returns. Trigger calls skip
                    // this check, and cases 6, 8 and 2 mirror it for +x, +z and −z.
                    if (normalized.x >= 0 && !veioDoTrigger)
                    {
                        return;
                    }
                    tileX = tileX - 1;
                    // Skips a neighbour whose scene is already loaded or whose name is already
                    // listed, such as one still loading from another trigger.
                    if (GerenciaTiles.ChecaSeJaTaCarregada((tileX).ToString() + "x" + tileY.ToString()))
                    {
                        return;
                    }
                    StartCoroutine(CarregaCena(tileX, tileY));
                    break;

                case 6:
                    if (normalized.x <= 0 && !veioDoTrigger)
                    {
                        return;
                    }
                    tileX = tileX + 1;
                    if (GerenciaTiles.ChecaSeJaTaCarregada((tileX).ToString() + "x" + tileY.ToString()))
                    {
                        return;
                    }
                    StartCoroutine(CarregaCena(tileX, tileY));
                    break;

                case 8:
                    if (normalized.z <= 0 && !veioDoTrigger)
                    {
                        return;
                    }
                    tileY = tileY + 1;
                    if (GerenciaTiles.ChecaSeJaTaCarregada((tileX).ToString() + "x" + tileY.ToString()))
                    {
                        return;
                    }
                    StartCoroutine(CarregaCena(tileX, tileY));
                    break;

                case 2:
                    if (normalized.z >= 0 && !veioDoTrigger)
                    {
                        return;
                    }
                    tileY = tileY - 1;
                    if (GerenciaTiles.ChecaSeJaTaCarregada((tileX).ToString() + "x" + tileY.ToString()))
                    {
                        return;
                    }
                    StartCoroutine(CarregaCena(tileX, tileY));
                    break;
            }
        }
    }

    IEnumerator CarregaCena(int tileX, int tileY)
    {
        // podeCarregar is set just before StartCoroutine, so this one-frame pause is normally
        // skipped.
        if(!podeCarregar)
        {
            yield return null;
        }
        podeCarregar = false;
        string nomeDaCena = tileX.ToString() + "x" + tileY.ToString();
        GerenciaTiles.Loga("Vai carregar: " + nomeDaCena);

        // The name is listed before waiting, so repeated triggers of this or other tiles treat it
        // as taken while the load is queued.
        GerenciaTiles.listaDeCenas.Add(nomeDaCena);
        // Loads run one at a time: while the shared counter is above zero, this rechecks after a
        // random 0.5 to 1.5 s, which staggers several waiting coroutines.
        while (GerenciaTiles.contadorCenasCarregando > 0)
        {
            Debug.Log("Ia carregar a " + nomeDaCena + " mas precisa esperar porque ja tem outra carregando");
            yield return new WaitForSeconds(Random.Range(0.5f, 1.5f));
        }
        GerenciaTiles.contadorCenasCarregando++;

        AsyncOperation async = SceneManager.LoadSceneAsync(GerenciaTiles.nomeDoMapa + "_" + nomeDaCena, LoadSceneMode.Additive);

       
        yield return async;




        // The scene's root object must carry the tile name, e.g. 3x5, to be found and moved.
        GameObject objCenaCarregada = GameObject.Find(nomeDaCena);
        if (objCenaCarregada)
        {
            Debug.Log("ok " + nomeDaCena);
            Debug.Log("vai mover a cena " + nomeDaCena);
            Vector3 posCena = Vector3.zero;
            // The new tile is placed distPraMover from this trigger's position, not from the tile
            // origin, along the axis chosen in TentaCarregar.
            switch (tipoTile)
            {
                case 4:
                    posCena = new Vector3(transform.position.x - GerenciaTiles.distPraMover, transform.position.y, transform.position.z);
                    break;
                case 6:
                    posCena = new Vector3(transform.position.x + GerenciaTiles.distPraMover, transform.position.y, transform.position.z);
                    break;
                case 8:
                    posCena = new Vector3(transform.position.x, transform.position.y, transform.position.z + GerenciaTiles.distPraMover);
                    break;
                case 2:
                    posCena = new Vector3(transform.position.x, transform.position.y, transform.position.z - GerenciaTiles.distPraMover);
                    break;
            }
            GerenciaTiles.Loga("Posição da cena " + nomeDaCena + " solta: " + objCenaCarregada.transform.position);
            objCenaCarregada.transform.position = posCena;
            GerenciaTiles.Loga("Posição da cena " + nomeDaCena + " encaixada: " + objCenaCarregada.transform.position);
            Xefier.Threading.Asynchronous.Async.Run(MEPCONTROL.AtualizaLuzesDaRua);
            DynamicGI.UpdateEnvironment();
            // Marks the new tile as placed; a root without CYVEVIATile throws here and the
            // exception is swallowed.
            try { objCenaCarregada.GetComponent<CYVEVIATile>().jaEncaixouOTile = true; } catch { }
            GerenciaTiles.Loga("Carregou: " + nomeDaCena);


        }  
        // Reached whether or not the root was found; when it was not found, the name stays in
        // listaDeCenas, so later checks treat that tile as loaded.
        GerenciaTiles.contadorCenasCarregando--;
    }
}

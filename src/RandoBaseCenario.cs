/*
 * Each terrain piece measures, every frame, the distance from its start and end points to the main
 * camera. When the end comes within 1500 units, it spawns the next piece from RandoControladora at
 * its end point, once. When the start is farther than 1500 units, the piece destroys itself.
 * Spawned pieces carrying this component repeat the cycle, extending the road ahead of the camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class RandoBaseCenario : MonoBehaviour
{

    public Transform pontoInicio;
    public Transform pontoFinal;

    float distPlayerDoInicio;
    float distPlayerDoFinal;

    /// <summary>
    /// Set before instantiating, so later frames inside range do not spawn a second copy.
    /// </summary>
    bool jaSpawnou;


    GameObject pecaPraSpawn;

    float distanciaMaximaPraMatar = 1500;
    float distanciaMinimaPraSpawn = 1500;


    void SpawnProximaParte()
    {
        if (!jaSpawnou)
        {
            jaSpawnou = true;
            pecaPraSpawn = RandoControladora.ProximaPecaPraSpawn();
            Instantiate(pecaPraSpawn,
                pontoFinal.position,
                Quaternion.identity);
        }
    }

    void SeMata()
    {
        Destroy(gameObject);
    }


    void ChecaDistancias()
    {
        distPlayerDoInicio = Vector3.Distance(pontoInicio.transform.position, Camera.main.transform.position);
        distPlayerDoFinal = Vector3.Distance(pontoFinal.transform.position, Camera.main.transform.position);

        if (distPlayerDoInicio > distanciaMaximaPraMatar)
        {
            // The coroutine body runs up to its first yield inside StartCoroutine, and Unity
            // defers destruction to the frame's end, so the spawn check below still runs. A camera
            // 1600 units from start and 1000 from end triggers both in the same frame.
            StartCoroutine(SeMataCoroutine());
        }

        if (distPlayerDoFinal < distanciaMinimaPraSpawn)
        {
            StartCoroutine(SpawnProximaParteCoroutine());
        }
    }

    void Update()
    {
        ChecaDistancias();
    }


    IEnumerator SeMataCoroutine()
    {
        SeMata();

        // The wait comes after the work, so it delays nothing.
        yield return new WaitForSeconds(0.0F);
    }

    IEnumerator SpawnProximaParteCoroutine()
    {
        SpawnProximaParte();

        yield return new WaitForSeconds(0.0F);
    }


}

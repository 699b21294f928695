/*
 * At Start, fills a mapWidth by mapHeight grid with buildings spaced buildingFootprint units
 * apart, starting at this object's position. For each cell, Perlin noise chooses between the tall
 * and NYC prefab sets, and a random prefab from that set is instantiated under this object's
 * parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandoSpawnCasasArea : MonoBehaviour
{

    public int mapWidth = 50;
    public int mapHeight = 50;
    public int buildingFootprint = 30;

    void SpawnObjetosAe(Vector3 posBase)
    {
        // Integer Range gives 0 to 99. It offsets the noise sample so each area reads a different
        // region.
        float seed = Random.Range(0, 100);
        for (int y = 0; y < mapHeight; y++)
        {
            for (int x = 0; x < mapWidth; x++)
            {
                // Noise near 0..1 times 10, truncated. For example, 0.47 gives 4 and picks tall;
                // 0.53 gives 5 and picks NYC. Dividing by 10 keeps neighbours similar, so types
                // cluster.
                int quantos = (int)(Mathf.PerlinNoise((x / 10.0f) + seed, (y / 10.0f) + seed) * 10);

                // With the defaults, 50 by 50 cells at 30 units span from base to base+1470 on x
                // and z: 2500 instances.
                Vector3 pos = new Vector3(posBase.x + (x * buildingFootprint), posBase.y, posBase.z + (y * buildingFootprint));
                // An empty or unset set throws here, and only that cell is skipped.
                try
                {
                    if (quantos < 5)
                    {
                        Instantiate(RandoControladora.objPrediosAltos[Random.Range(0, RandoControladora.objPrediosAltos.Length)], pos, Quaternion.identity, transform.parent);
                    }
                    else
                    {
                        Instantiate(RandoControladora.objPrediosNYC[Random.Range(0, RandoControladora.objPrediosNYC.Length)], pos, Quaternion.identity, transform.parent);
                    }
                }
                catch
                {
                }
            }
        }
    }


    void Start()
    {
        StartCoroutine(SpawnObjetosAgora());
    }

    /// <summary>
    /// All work runs before the first yield, within Start.
    /// </summary>
    IEnumerator SpawnObjetosAgora()
    {
        SpawnObjetosAe(transform.position);

        yield return new WaitForSeconds(0.0F);
    }
}

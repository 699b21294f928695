/*
 * On Awake, deactivates every object in tdsAsLinhas, then activates the first whose name equals
 * the "entrypoint" preference, default "DEFAULT". If no name matches, all stay inactive.
 */
using UnityEngine;

public class rootGPS : MonoBehaviour
{

    public GameObject[] tdsAsLinhas;
    rootGPS scriptGPS;

    string linhaAtual;

    void Awake()
    {
        // Returns the first rootGPS on this object, normally this same component.
        scriptGPS = gameObject.GetComponent<rootGPS>();
        AtivaSoLinhaAtual();
    }

    public void AtivaSoLinhaAtual()
    {
        try
        {
            linhaAtual = PlayerPrefs.GetString("entrypoint", "DEFAULT");
            // A null entry throws, and the catch ends the whole pass: later entries keep their
            // state and none is activated.
            for (int i = 0; i < scriptGPS.tdsAsLinhas.Length; i++)
            {
                scriptGPS.tdsAsLinhas[i].SetActive(false);

            }


            for (int i = 0; i < scriptGPS.tdsAsLinhas.Length; i++)
            {
                if (scriptGPS.tdsAsLinhas[i].name.Equals(linhaAtual))
                {
                    scriptGPS.tdsAsLinhas[i].SetActive(true);
                    break;
                }


            }
        }
        catch
        {
        }
    }
}

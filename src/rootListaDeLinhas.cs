/*
 * Data-only component holding two string arrays set in the inspector; no logic here.
 */
using UnityEngine;

public class rootListaDeLinhas : MonoBehaviour
{

    public string[] tdsAsLinhas;
    public string[] tdsOsTilesDasLinhas;

}

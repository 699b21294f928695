using UnityEngine;

/// <summary>
/// The choices live in static fields, so they survive scene loads without an instance.
/// </summary>
public class LoadConfigsAndMap : MonoBehaviour
{
    //Ônibus, mapa e ponto de entrada escolhidos
    public static string onibus;
    public static string mapa;
    public static string entrypoint;

    void Start()
    {
        onibus = PlayerPrefs.GetString("bus", "pbc");
        mapa = PlayerPrefs.GetString("mapa", "MOBILE1_cidade");
        entrypoint = PlayerPrefs.GetString("entrypoint", string.Empty);
    }
}

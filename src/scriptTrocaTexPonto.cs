/*
 * At Start, assigns this renderer a texture returned by anunciosCyveviaPontos for a random index.
 * Any failure is swallowed, leaving the material unchanged.
 */
using UnityEngine;

public class scriptTrocaTexPonto : MonoBehaviour
{

    Renderer r;
    void AtualizaTexturas()
    {
        try
        {
            r = GetComponent<Renderer>();
            // Integer Range excludes the maximum, giving indices from 0 to Length-1.
            int trocaPara = Random.Range(0, anunciosCyveviaPontos.texturasPonto.Length);
            r.material.mainTexture = anunciosCyveviaPontos.TexturaPontoAleatoria(trocaPara);
        }
        catch
        {
        }

    }


    // Use this for initialization
    void Start()
    {
        AtualizaTexturas();
    }
}

/*
 * Copies the inspector texture array into a static one in Awake, so TexturaPontoAleatoria can
 * return a texture by index without an instance.
 */
using UnityEngine;


public class anunciosCyveviaPontos : MonoBehaviour
{
    public Texture[] texturasPontoAqui; // placas de anúncios
    public static Texture[] texturasPonto;
    void Awake()
    {
        texturasPonto = texturasPontoAqui;
    }
    public static Texture TexturaPontoAleatoria(int id)
	{
		return texturasPonto[id];
	}
}

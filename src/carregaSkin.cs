using System.IO;
using UnityEngine;

/// <summary>
/// Aplica a pintura escolhida nas peças "SK1" do ônibus do jogador. Com a skin embutida a textura
/// vem de Resources, em "pastaBusSkin" + "skin"; senão vem do arquivo "skinDaPasta" na pasta
/// skins/"bus"/ do aparelho. Sem textura as peças ficam como estão.
/// </summary>
public class carregaSkin : MonoBehaviour
{
    public Renderer[] pecasPraMudarSkin;

    void Start()
    {
        AlteraSkinDoBusao();
    }

    public void AlteraSkinDoBusao()
    {
        Texture skin = null;
        if (PlayerPrefs.GetInt("usarSkinEmbutida", 1) == 1)
        {
            skin = Resources.Load(PlayerPrefs.GetString("pastaBusSkin", "onibus/pbc/skins/") + PlayerPrefs.GetString("skin", "default")) as Texture;
        }
        else
        {
            string arquivo = Application.persistentDataPath + "/skins/" + PlayerPrefs.GetString("bus", "pbc") + "/" + PlayerPrefs.GetString("skinDaPasta", string.Empty);
            if (File.Exists(arquivo))
            {
                Texture2D skinCriada = new Texture2D(1, 1, TextureFormat.RGB24, false);
                skinCriada.LoadImage(File.ReadAllBytes(arquivo));
                skin = skinCriada;
            }
        }
        if (skin == null || pecasPraMudarSkin == null)
            return;
        foreach (Renderer peca in pecasPraMudarSkin)
        {
            if (peca != null)
                peca.material.mainTexture = skin;
        }
    }
}

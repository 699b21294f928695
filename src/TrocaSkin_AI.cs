/*
 * Puts a skin texture on an AI bus's renderers. Awake loads the skin once into the static skinAI.
 * By default it loads from Resources under onibus/<bus>/skins/<saved skin>; when usarSkinEmbutida
 * is not 1, it loads a file from the bus's persistent-data skins folder instead. Start then
 * assigns it to each listed renderer. Because skinAI is static, the first instance to load it
 * serves later ones, and OnDestroy clears it so that the next Awake loads it again.
 */
using System.IO;
using UnityEngine;

public class TrocaSkin_AI : MonoBehaviour
{
    public Renderer[] pecasPraMudarSkin;
    public string nomeDoOnibusAI;

    // SISTEMA ATUAL EMBUTIDO
    private string nomeDaTextura;
    private string caminhoDaTexturaCompleta;

    // SISTEMA PASTA LOCAL
    private string pastaDaSkinNoAparelho;
    private string arquivoDaSkinNoAparelho;
    private string caminhoArquivoSkinDaPasta;

    public static Texture skinAI;

    void Awake()
    {
        nomeDaTextura = PlayerPrefs.GetString("skin", "default");
        caminhoDaTexturaCompleta = "onibus/" + nomeDoOnibusAI + "/skins/" + nomeDaTextura;

        arquivoDaSkinNoAparelho = PlayerPrefs.GetString("skinDaPasta", string.Empty);
        pastaDaSkinNoAparelho = Application.persistentDataPath + "/skins/" + nomeDoOnibusAI + "/";
        caminhoArquivoSkinDaPasta = pastaDaSkinNoAparelho + arquivoDaSkinNoAparelho;

        bool usarEmbutida = PlayerPrefs.GetInt("usarSkinEmbutida", 1) == 1;

        if (usarEmbutida)
        {
            try
            {
                // Loading is skipped when an earlier instance already filled skinAI; Unity's bool
                // conversion also treats a destroyed texture as absent.
                if (!skinAI)
                {
                    skinAI = Resources.Load(caminhoDaTexturaCompleta) as Texture;
                }
            }
            catch
            {

            }
        }
        else
        {
            try
            {
                if(!skinAI)
                {
                    // With no saved skinDaPasta the path ends at the folder itself, ReadAllBytes
                    // throws, and skinAI stays null.
                    byte[] skinBytes = File.ReadAllBytes(caminhoArquivoSkinDaPasta);
                    Texture2D skinCriada = null;
                    skinCriada = new Texture2D(1, 1, TextureFormat.RGB24, false);
                    skinCriada.LoadImage(skinBytes);
                    skinAI = skinCriada;
                }
            }
            catch
            {

            }
        }
    }

    private void Start()
    {
        AlteraSkin();
    }
    void OnDestroy()
    {
        // Any instance's destruction clears the shared field, so an instance created later reloads
        // the skin. Renderers already given the texture keep it.
        skinAI = null;
    }

    void AlteraSkin()
    {
        for (int i = 0; i < pecasPraMudarSkin.Length; i++)
        {
            try
            {
                pecasPraMudarSkin[i].material.mainTexture = null;
                pecasPraMudarSkin[i].material.mainTexture = skinAI;
            }
            catch
            {

            }
        }
    }
}

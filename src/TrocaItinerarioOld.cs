/*
 * Keeps destination-sign textures in a serialized array of DestinoLetreiro entries and cycles the
 * selected entry's textures on meshsLetreiros. TrocaItinerarioAutomatico fills entry 0. With a
 * saved id of -1 it loads from Resources under the map and entry point path. Otherwise it loads
 * three PNGs from a numbered persistent-data folder, falling back to the built-in path if they
 * fail. Update lets the Home and End keys step through the entries and swaps textures when the
 * time-based phase changes. Only the digital phases ever reach the meshes; the lona and capelinha
 * textures are only stored.
 */
using System.IO;
using UnityEngine;

public class TrocaItinerarioOld : MonoBehaviour
{

    public bool usarLetreiroLona;
    public bool usarCapelinhaDigital;
    public bool usarCapelinhaPVC;

    [Header("DEFINICOES DOS DESTINOS")]
    public DestinoLetreiro[] destinosLetreiro;

    [Header("PECAS 3D DOS LETREIROS")]
    public Renderer[] meshsLetreiros;

    [Header("CONFIGURACOES DO LETREIRO")]
    public bool usarLetreiroDigital = true;
    public float changeInterval = 2.33f;

    /// <summary>
    /// Holds the selected entry. Update resets it to 0 whenever it leaves the array's range, so
    /// pressing End on entry 0 gives -1, which becomes 0 rather than the last entry.
    /// </summary>
    private int indiceLetreiro;
    /// <summary>
    /// A value of -1 matches no phase, so the next Update always applies a texture; Home and End
    /// reset it for that reason.
    /// </summary>
    private int indexAtual = -1;

    public void TrocaItinerarioAutomatico()
    {
        int letreiroPrefs = PlayerPrefs.GetInt("letreiro", -1);
        if (letreiroPrefs == -1)
        {
            // One try covers the whole built-in load. An empty destinosLetreiro, or a
            // texturasLetreiro shorter than 3, stops every load after that point without any
            // message.
            try
            {
                string caminhoDestino = "imgsLetreiros/" + PlayerPrefs.GetString("mapa") + "/" + PlayerPrefs.GetString("entrypoint") + "/";
                if (usarLetreiroDigital)
                {
                    destinosLetreiro[0].texturasLetreiro[0] = null;
                    destinosLetreiro[0].texturasLetreiro[1] = null;
                    destinosLetreiro[0].texturasLetreiro[2] = null;
                    // A missing asset stores null, and Update then puts that null on the meshes
                    // during its phase.
                    destinosLetreiro[0].texturasLetreiro[0] = Resources.Load(caminhoDestino + "1") as Texture;
                    destinosLetreiro[0].texturasLetreiro[1] = Resources.Load(caminhoDestino + "2") as Texture;
                    destinosLetreiro[0].texturasLetreiro[2] = Resources.Load(caminhoDestino + "3") as Texture;
                }
                if (usarLetreiroLona)
                {
                    destinosLetreiro[0].texturaLetreiroLona = null;
                    destinosLetreiro[0].texturaLetreiroLona = Resources.Load(caminhoDestino + "lona") as Texture;
                }
                if (usarCapelinhaDigital)
                {
                    destinosLetreiro[0].texturaCapelinhaDigital = null;
                    // The asset names in this class are capelaDigital and capelaPVC.
                    destinosLetreiro[0].texturaCapelinhaDigital = Resources.Load(caminhoDestino + "capelaDigital") as Texture;
                }
                if (usarCapelinhaPVC)
                {
                    destinosLetreiro[0].texturaCapelinhaPVC = null;
                    destinosLetreiro[0].texturaCapelinhaPVC = Resources.Load(caminhoDestino + "capelaPVC") as Texture;
                }
            }
            catch
            {

            }
        }
        else
        {
            // Only the digital phases are read from the custom folder; in this branch the lona and
            // capelinha fields of entry 0 keep their current textures.
            string direcao = Application.persistentDataPath + "/dest/" + letreiroPrefs.ToString() + "/";
            if (usarLetreiroDigital)
            {
                try
                {
                    try
                    {
                        // The current phases are destroyed before the new files are read, and only
                        // for ids above 0; for id 0 the old textures stay alive.
                        if (letreiroPrefs > 0)
                        {
                            Destroy(destinosLetreiro[0].texturasLetreiro[0]);
                            Destroy(destinosLetreiro[0].texturasLetreiro[1]);
                            Destroy(destinosLetreiro[0].texturasLetreiro[2]);
                        }
                    }
                    catch
                    {

                    }

                    try
                    {
                        byte[] texturinha1 = File.ReadAllBytes(direcao + "1.png");
                        Texture2D letreiro1 = null;
                        letreiro1 = new Texture2D(1, 1, TextureFormat.RGB24, false);
                        letreiro1.LoadImage(texturinha1);

                        byte[] texturinha2 = File.ReadAllBytes(direcao + "2.png");
                        Texture2D letreiro2 = null;
                        letreiro2 = new Texture2D(1, 1, TextureFormat.RGB24, false);
                        letreiro2.LoadImage(texturinha2);

                        byte[] texturinha3 = File.ReadAllBytes(direcao + "3.png");
                        Texture2D letreiro3 = null;
                        letreiro3 = new Texture2D(1, 1, TextureFormat.RGB24, false);
                        letreiro3.LoadImage(texturinha3);

                        // The array is replaced only after all three files load; a failure goes
                        // on to the built-in sign below.
                        destinosLetreiro[0].texturasLetreiro[0] = null;
                        destinosLetreiro[0].texturasLetreiro[1] = null;
                        destinosLetreiro[0].texturasLetreiro[2] = null;
                        destinosLetreiro[0].texturasLetreiro[0] = letreiro1;
                        destinosLetreiro[0].texturasLetreiro[1] = letreiro2;
                        destinosLetreiro[0].texturasLetreiro[2] = letreiro3;
                    }
                    catch
                    {
                        // Frees memory, then rethrows so that the outer catch runs the fallback.
                        System.GC.Collect();
                        Resources.UnloadUnusedAssets();
                        throw;
                    }
                }
                catch
                {
                    System.GC.Collect();
                    Resources.UnloadUnusedAssets();
                    // Resets the saved id to -1 before calling itself again, so the second call
                    // takes the built-in branch; this reset is what stops the recursion.
                    PlayerPrefs.SetInt("letreiro", -1);
                    TrocaItinerarioAutomatico();
                    return;
                }
            }
        }
    }
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Home))
        {
            indiceLetreiro++;
            indexAtual = -1;
        }
        else if (Input.GetKeyUp(KeyCode.End))
        {
            indiceLetreiro--;
            indexAtual = -1;
        }

        if (indiceLetreiro < 0 || indiceLetreiro >= destinosLetreiro.Length)
        {
            indiceLetreiro = 0;
        }
        // For an entry with an empty array, Update returns here and the current textures stay;
        // without this return, the modulo below would divide by zero.
        if(destinosLetreiro[indiceLetreiro].texturasLetreiro.Length == 0)
        {
            return;
        }
        // The phase wraps at the entry's own array length. With 4 textures and changeInterval
        // 2.33, Time.time 10 gives floor(4.29) = 4, and 4 % 4 = 0.
        int index = Mathf.FloorToInt(Time.time / changeInterval);
        index %= destinosLetreiro[indiceLetreiro].texturasLetreiro.Length;
        if (index != indexAtual)
        {
            indexAtual = index;
            try
            {
                foreach (Renderer rend in meshsLetreiros)
                {
                    try
                    {
                        rend.material.mainTexture = destinosLetreiro[indiceLetreiro].texturasLetreiro[index];
                    }
                    catch
                    {

                    }
                }
            }
            catch
            {

            }
        }
    }

    /// <summary>
    /// Describes one destination: the digital phases that Update cycles, plus one texture for each
    /// of the other sign styles, all editable in the Inspector through serialization.
    /// </summary>
    [System.Serializable]
    public class DestinoLetreiro
    {
        public Texture[] texturasLetreiro;
        public Texture texturaLetreiroLona;
        public Texture texturaCapelinhaDigital;
        public Texture texturaCapelinhaPVC;
    }
}

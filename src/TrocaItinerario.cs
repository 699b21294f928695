/*
 * Chooses a bus's destination-sign textures and shows them on its sign meshes.
 * TrocaItinerarioAutomatico reads the saved sign id. An id of -1 loads built-in textures from
 * Resources, under a path made from the saved map and entry point. Any other id reads PNG files
 * from a numbered folder under the persistent data path. Each sign style loads only when its usar
 * flag is on, and every style except the digital one goes onto its meshes at once. Update then
 * cycles the three digital phases on meshsLetreiros by elapsed game time, and does nothing while
 * the interior camera is active.
 */
using System.IO;
using UnityEngine;

public class TrocaItinerario : MonoBehaviour
{

    public bool usarLetreiroLonaInteiro;
    public bool usarLetreiroLonaSoLinha;
    public bool usarLetreiroLonaSoDestino;
    public bool usarCapelinhaDigital;
    public bool usarCapelinhaPVC;

    [Header("TEXTURAS DOS DESTINOS")]
    public Texture letreiroDigitalFase1;
    public Texture letreiroDigitalFase2;
    public Texture letreiroDigitalFase3;

    public Texture letreiroLonaUnificado;
    public Texture letreiroLonaSoLinha;
    public Texture letreiroLonaSoDestino;

    public Texture capelinhaDigital;
    public Texture capelinhaPVC;

    public Texture placaLateral;
    public Texture placaDianteira;
    public Texture placaVia;

    [Header("PECAS 3D DOS LETREIROS")]
    public Renderer[] meshsLetreiros;
    public Renderer[] meshsLetreirosLonasInteiros;
    public Renderer[] meshsLetreirosLonaSoLinha;
    public Renderer[] meshsLetreirosLonaSoDestinos;
    public Renderer[] meshsCapelinhasDigitais;
    public Renderer[] meshsCapelinhasPVC;
    public Renderer[] meshsPlacasLaterais;
    public Renderer[] meshsPlacasDianteiras;
    public Renderer[] meshsPlacasVias;

    [Header("CONFIGURACOES DO LETREIRO")]
    public bool usarLetreiroDigital = true;
    public float changeInterval = 2.33f;

    /// <summary>
    /// Holds the phase last applied to meshsLetreiros. It starts at 0, so Update makes no
    /// assignment while the time-based phase is still 0, and the first swap happens when the phase
    /// becomes 1.
    /// </summary>
    private int indexAtual;

    /// <summary>
    /// Holds the sign id read from the "letreiro" preference, where -1 means built-in textures. It
    /// also names the folder that ConfiguraLetreiroPersonalizado reads and decides whether
    /// DestroyLetreiros does anything.
    /// </summary>
    private int idLetreiroSalvo = -1;
    /// <summary>
    /// Holds the id that was current before the latest TrocaItinerarioAutomatico call; it decides
    /// whether the replaced textures are destroyed.
    /// </summary>
    private int idLetreiroSalvoAnterior = -1;

    /// <summary>
    /// Loads built-in textures from imgsLetreiros/&lt;mapa&gt;/&lt;entrypoint&gt;/ under the names
    /// 1, 2, 3, lona, lonaDestino, lonaLinha, capelinhaDigital and capelinhaPVC. A missing asset
    /// makes Resources.Load return null, so the field and its meshes get null instead of raising an
    /// exception.
    /// </summary>
    void ConfiguraLetreiroEmbutido()
    {
        string caminho = "imgsLetreiros/" + PlayerPrefs.GetString("mapa") + "/" + PlayerPrefs.GetString("entrypoint") + "/";

        // The digital phases are only stored here; Update puts them on meshsLetreiros when the
        // phase changes.
        if (usarLetreiroDigital)
        {
            try
            {
                letreiroDigitalFase1 = Resources.Load(caminho + "1") as Texture;
                letreiroDigitalFase2 = Resources.Load(caminho + "2") as Texture;
                letreiroDigitalFase3 = Resources.Load(caminho + "3") as Texture;
            }
            catch { }
        }

        if(usarLetreiroLonaInteiro)
        {
            try
            {
                letreiroLonaUnificado = Resources.Load(caminho + "lona") as Texture;
                
                foreach (Renderer rend in meshsLetreirosLonasInteiros)
                {
                    // Reading rend.material gives this renderer its own material instance. The
                    // per-renderer try lets one unassigned renderer be skipped without stopping
                    // the rest.
                    try { rend.material.mainTexture = letreiroLonaUnificado; } catch { }
                }
            }
            catch
            {

            }
        }

        if(usarLetreiroLonaSoDestino)
        {
            try
            {
                letreiroLonaSoDestino = Resources.Load(caminho + "lonaDestino") as Texture;

                foreach (Renderer rend in meshsLetreirosLonaSoDestinos)
                {
                    try { rend.material.mainTexture = letreiroLonaSoDestino; } catch { }
                }
            }
            catch
            {

            }
        }

        if(usarLetreiroLonaSoLinha)
        {
            try
            {
                letreiroLonaSoLinha = Resources.Load(caminho + "lonaLinha") as Texture;

                foreach (Renderer rend in meshsLetreirosLonaSoLinha)
                {
                    try { rend.material.mainTexture = letreiroLonaSoLinha; } catch { }
                }
            }
            catch
            {

            }
        }

        if(usarCapelinhaDigital)
        {
            try
            {
                capelinhaDigital = Resources.Load(caminho + "capelinhaDigital") as Texture;

                foreach (Renderer rend in meshsCapelinhasDigitais)
                {
                    try { rend.material.mainTexture = capelinhaDigital; } catch { }
                }
            }
            catch
            {

            }
        }

        if (usarCapelinhaPVC)
        {
            try
            {
                capelinhaPVC = Resources.Load(caminho + "capelinhaPVC") as Texture;
                
                foreach (Renderer rend in meshsCapelinhasPVC)
                {
                    try { rend.material.mainTexture = capelinhaPVC; } catch { }
                }
            }
            catch
            {

            }
        }
    }

    /// <summary>
    /// Reads the same base names plus .png from persistentDataPath/dest/&lt;id&gt;/. Each texture
    /// starts as a 1x1 RGB24 texture without mipmaps, and LoadImage resizes it to the decoded
    /// image. Fields are assigned only after the reads in each block succeed, so a missing file
    /// leaves that style's previous texture in place.
    /// </summary>
    void ConfiguraLetreiroPersonalizado()
    {
        string pastaDestinos = Application.persistentDataPath + "/dest/" + idLetreiroSalvo.ToString() + "/";

        if(usarLetreiroDigital)
        {
            try
            {
                // If any of the three files fails to read, none of the three fields change, so the
                // cycle never mixes phases from two signs.
                byte[] textureDigital1 = File.ReadAllBytes(pastaDestinos + "1.png");
                Texture2D letreiroDigitalFase1 = null;
                letreiroDigitalFase1 = new Texture2D(1, 1, TextureFormat.RGB24, false);
                letreiroDigitalFase1.LoadImage(textureDigital1);

                byte[] textureDigital2 = File.ReadAllBytes(pastaDestinos + "2.png");
                Texture2D letreiroDigitalFase2 = null;
                letreiroDigitalFase2 = new Texture2D(1, 1, TextureFormat.RGB24, false);
                letreiroDigitalFase2.LoadImage(textureDigital2);

                byte[] textureDigital3 = File.ReadAllBytes(pastaDestinos + "3.png");
                Texture2D letreiroDigitalFase3 = null;
                letreiroDigitalFase3 = new Texture2D(1, 1, TextureFormat.RGB24, false);
                letreiroDigitalFase3.LoadImage(textureDigital3);

                // The locals shadow the fields with the same names, so only the "this."
                // assignments store the new textures.
                this.letreiroDigitalFase1 = letreiroDigitalFase1;
                this.letreiroDigitalFase2 = letreiroDigitalFase2;
                this.letreiroDigitalFase3 = letreiroDigitalFase3;
            }
            catch
            {
                
            }
        }

        if(usarLetreiroLonaInteiro)
        {
            try
            {
                byte[] letreiroLonaInteiro = File.ReadAllBytes(pastaDestinos + "lona.png");
                Texture2D letreiroLonaUnificado = null;
                letreiroLonaUnificado = new Texture2D(1, 1, TextureFormat.RGB24, false);
                letreiroLonaUnificado.LoadImage(letreiroLonaInteiro);

                this.letreiroLonaUnificado = letreiroLonaUnificado;

                foreach(Renderer rend in meshsLetreirosLonasInteiros)
                {
                    try { rend.material.mainTexture = letreiroLonaUnificado; } catch { }
                }
            }
            catch
            {

            }
        }

        if(usarLetreiroLonaSoDestino)
        {
            try
            {
                byte[] letreiroLonaDestino = File.ReadAllBytes(pastaDestinos + "lonaDestino.png");
                Texture2D letreiroLonaSoDestino = null;
                letreiroLonaSoDestino = new Texture2D(1, 1, TextureFormat.RGB24, false);
                letreiroLonaSoDestino.LoadImage(letreiroLonaDestino);

                this.letreiroLonaSoDestino = letreiroLonaSoDestino;

                foreach(Renderer rend in meshsLetreirosLonaSoDestinos)
                {
                    try { rend.material.mainTexture = letreiroLonaSoDestino; } catch { }
                }
            }
            catch
            {

            }
        }

        if (usarLetreiroLonaSoLinha)
        {
            try
            {
                byte[] letreiroLonaLinha = File.ReadAllBytes(pastaDestinos + "lonaLinha.png");
                Texture2D letreiroLonaSoLinha = null;
                letreiroLonaSoLinha = new Texture2D(1, 1, TextureFormat.RGB24, false);
                letreiroLonaSoLinha.LoadImage(letreiroLonaLinha);

                this.letreiroLonaSoLinha = letreiroLonaSoLinha;

                foreach(Renderer rend in meshsLetreirosLonaSoLinha)
                {
                    try { rend.material.mainTexture = letreiroLonaSoLinha; } catch { }
                }
            }
            catch
            {

            }
        }

        if (usarCapelinhaDigital)
        {
            try
            {
                byte[] capelinhaDigital = File.ReadAllBytes(pastaDestinos + "capelinhaDigital.png");
                Texture2D capelinhaDigital_ = null;
                capelinhaDigital_ = new Texture2D(1, 1, TextureFormat.RGB24, false);
                capelinhaDigital_.LoadImage(capelinhaDigital);

                this.capelinhaDigital = capelinhaDigital_;

                foreach(Renderer rend in meshsCapelinhasDigitais)
                {
                    try { rend.material.mainTexture = capelinhaDigital_; } catch { }
                }
            }
            catch
            {

            }
        }

        if (usarCapelinhaPVC)
        {
            try
            {
                byte[] capelinhaPVC = File.ReadAllBytes(pastaDestinos + "capelinhaPVC.png");
                Texture2D capelinhaPVC_ = null;
                capelinhaPVC_ = new Texture2D(1, 1, TextureFormat.RGB24, false);
                capelinhaPVC_.LoadImage(capelinhaPVC);

                this.capelinhaPVC = capelinhaPVC_;

                foreach(Renderer rend in meshsCapelinhasPVC)
                {
                    try { rend.material.mainTexture = capelinhaPVC_; } catch { }
                }
            }
            catch
            {

            }
        }

        // Forces a collection and then an unload of unreferenced assets, so textures that the
        // swaps above no longer hold can be released.
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Destroys all eleven sign and plate textures, but only when the current id is 0 or above.
    /// With id -1 the fields hold textures from Resources.Load, and this method leaves them
    /// untouched. After Destroy, the fields still hold the references, which then compare equal to
    /// null in Unity.
    /// </summary>
    public void DestroyLetreiros()
    {
        try
        {
            if(idLetreiroSalvo >= 0)
            {
                Destroy(letreiroDigitalFase1);
                Destroy(letreiroDigitalFase2);
                Destroy(letreiroDigitalFase3);
                Destroy(letreiroLonaUnificado);
                Destroy(letreiroLonaSoLinha);
                Destroy(letreiroLonaSoDestino);
                Destroy(capelinhaDigital);
                Destroy(capelinhaPVC);
                Destroy(placaLateral);
                Destroy(placaDianteira);
                Destroy(placaVia);

                System.GC.Collect();
                Resources.UnloadUnusedAssets();
            }
        }
        catch
        {

        }
    }

    public void TrocaItinerarioAutomatico()
    {
        idLetreiroSalvoAnterior = idLetreiroSalvo;
        // The snapshot is taken before loading, because the Configura methods overwrite the fields
        // that hold the old textures.
        Texture[] texturasAnteriores = TexturasDoLetreiro();

        // The id is read fresh on each call, so a changed "letreiro" preference takes effect the
        // next time this runs.
        idLetreiroSalvo = PlayerPrefs.GetInt("letreiro", -1);

        // Only -1 selects the built-in set. Any other value, including other negatives, is treated
        // as a folder id; for example, -2 reads dest/-2/.
        if (idLetreiroSalvo == -1)
        {
            ConfiguraLetreiroEmbutido();
        }
        else
        {
            ConfiguraLetreiroPersonalizado();
        }

        // Destroys the old textures only when the previous id is 1 or more; id 0 is not destroyed
        // here. It runs once the new ones are in, and spares any old texture still shown because
        // its new one failed to load.
        if(idLetreiroSalvoAnterior >= 1)
        {
            Texture[] texturasNovas = TexturasDoLetreiro();
            foreach (Texture textura in texturasAnteriores)
            {
                if (System.Array.IndexOf(texturasNovas, textura) < 0)
                    Destroy(textura);
            }
        }
    }

    /// <summary>
    /// Lists the eight sign textures in a fixed order. The plate textures are not in the list, so
    /// TrocaItinerarioAutomatico never destroys them.
    /// </summary>
    Texture[] TexturasDoLetreiro()
    {
        return new Texture[] { letreiroDigitalFase1, letreiroDigitalFase2, letreiroDigitalFase3, letreiroLonaUnificado,
            letreiroLonaSoLinha, letreiroLonaSoDestino, capelinhaDigital, capelinhaPVC };
    }

    void Start()
    {
        // Loads the sign once when the component starts.
        TrocaItinerarioAutomatico();
    }

    void Update()
    {
        // While this flag is true, indexAtual is left as it is, so after the flag clears, the
        // first phase that differs from it causes a swap.
        if (MEPCONTROL.ehCameraInterna)
        {
            return;
        }

        if (usarLetreiroDigital)
        {
            // The phase comes from game time. With changeInterval 2.33, Time.time 5.0 gives
            // floor(2.15) = 2, the third phase. At 7.0 it gives floor(3.00) = 3, and 3 % 3 = 0,
            // which is back to the first phase.
            int index = Mathf.FloorToInt(Time.time / changeInterval);
            index %= 3;

            // Textures are reassigned only when the phase changes, not on every frame.
            if (index != indexAtual)
            {
                indexAtual = index;

                foreach (Renderer rend in meshsLetreiros)
                {
                    // A renderer that throws is skipped; the others still get the phase texture.
                    try
                    {
                        switch (index)
                        {
                            case 0:
                                rend.material.mainTexture = letreiroDigitalFase1;
                                break;
                            case 1:
                                rend.material.mainTexture = letreiroDigitalFase2;
                                break;
                            case 2:
                                rend.material.mainTexture = letreiroDigitalFase3;
                                break;
                        }
                    }
                    catch
                    {
                        
                    }
                }
            }
        }
    }
}

/*
 * Main menu behaviour: each public method backs a button or toggle and either loads a named scene,
 * opens a web page, or writes quality presets into PlayerPrefs. Awake applies the MotoG1 preset
 * when the "bus" key is absent, then CarregaConfig copies stored values into the night, rain and
 * local-time toggles, then the status label and button layout are set; Start hides the continue
 * button. Presets only write keys, while SalvaConfig writes the toggles back and calls
 * PlayerPrefs.Save, and it runs before IniciarJogo and IniciarJogoSalvo leave and again in
 * OnDestroy. Night and local time are kept mutually exclusive.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CYVEVIACanvasStart : MonoBehaviour
{
    /// <summary>
    /// Picks one of two layouts in Awake: true hides the large start button, false hides the small
    /// start button and the mods button.
    /// </summary>
    public bool liberarMods;
    public Toggle jogarANoite;
    public Toggle jogarComChuva;
    public Toggle jogarTempoLocal;
    public Text txtColaborador;

    /// <summary>
    /// btUltra is hidden unconditionally in Awake, and btContinuarJogo is hidden in Start when no
    /// "entrypoint" is stored.
    /// </summary>
    public GameObject btUltra, btMotoG1, btContinuarJogo, btJogarComMods, btIniciarJogoPequeno, btIniciarJogoGrande;

    //O que fazer depois que alterar os toggles?
    public void ToggleTempoAlterouHorarioLocal()
    {
        // Only switches the other toggle off, never on, so the two handlers cannot keep flipping
        // each other.
        if (jogarTempoLocal.isOn)
            jogarANoite.isOn = false;
    }

    public void ToggleTempoAlterouNoite()
    {
        if (jogarANoite.isOn)
            jogarTempoLocal.isOn = false;
    }
    //Clicou no facebook, no youtube, etc
    public void clicouFace()
    {
        Application.OpenURL("http://www.facebook.com/examplegame");
    }
    public void clicouYouTube()
    {
        Application.OpenURL("http://www.youtube.com/examplechannel");
    }

    public void botaoIniciarJogoMods()
    {
        SceneManager.LoadScene("LOAD1_cenaEscolhaOnibusMod");
    }

    public void botaoMods()
    {
        SceneManager.LoadScene("cenaMods");
    }

    public void botaoExtras()
    {
        SceneManager.LoadScene("op extras");
    }
    public void botaoExtras2()
    {
        SceneManager.LoadScene("op extras 2");
    }
    public void botaoAjudaTeclado()
    {
        Application.OpenURL("http://blog.game.example/2017/05/atalhos-de-teclado.html");
    }

    public void botaoPatrocinar()
    {
        ProtonConstantes.clicouBotaoColaborar();
    }

    //Carrega as configuracoes da pagina
    public void CarregaConfig()
    {
        // The empty catch means any exception here silently skips the remaining steps, leaving
        // those toggles as they were.
        try
        {
            // Flags are stored as 0 or 1 ints, and a missing key reads as 0, so a fresh install
            // starts with all three toggles off.
            jogarANoite.isOn = PlayerPrefs.GetInt("jogarANoite", 0) == 1;
            jogarTempoLocal.isOn = PlayerPrefs.GetInt("jogarTempoLocal", 0) == 1;
            jogarComChuva.isOn = PlayerPrefs.GetInt("tahChovendo", 0) == 1;
            //nunca os dois, só um por vez
            if (jogarANoite.isOn)
                jogarTempoLocal.isOn = false;
            // If both keys were saved as 1, night wins: the check above already cleared local
            // time, so this branch is skipped.
            if (jogarTempoLocal.isOn)
                jogarANoite.isOn = false;

            int tipoAmbiente = PlayerPrefs.GetInt("tipoAmbiente", 0);
            // Every preset except OpcoesUltra writes tipoAmbiente 0, and 0 is also the default, so
            // the local-time toggle is visible only after the Ultra preset.
            if(tipoAmbiente == 0) {
                jogarTempoLocal.isOn = false;
                jogarTempoLocal.gameObject.SetActive(false);
            }
        }
        catch { }
    }

    public void clicouSobre()
    {
        SceneManager.LoadScene("cenaAgradecimentos");
    }

    //Salva as configuracoes da pagina
    public void SalvaConfig()
    {
        try
        {
            // Same night-wins rule as CarregaConfig, applied before writing so the two keys are
            // never both stored as 1.
            if (jogarANoite.isOn)
                jogarTempoLocal.isOn = false;
            if (jogarTempoLocal.isOn)
                jogarANoite.isOn = false;

            if (jogarANoite.isOn)
                PlayerPrefs.SetInt("jogarANoite", 1);
            else
                PlayerPrefs.SetInt("jogarANoite", 0);

            if (jogarTempoLocal.isOn)
                PlayerPrefs.SetInt("jogarTempoLocal", 1);
            else
                PlayerPrefs.SetInt("jogarTempoLocal", 0);

            if (jogarComChuva.isOn)
                PlayerPrefs.SetInt("tahChovendo", 1);
            else
                PlayerPrefs.SetInt("tahChovendo", 0);
        }
        catch { }
        // Placed outside the try so the frame cap and the save still happen if a toggle throws.
        // maxFPS defaults to 30, and OpcoesAltas or OpcoesUltra raise it to 90. The presets never
        // set targetFrameRate themselves, so a new cap takes effect only here.
        Application.targetFrameRate = PlayerPrefs.GetInt("maxFPS", 30);
        // The preset methods never call Save, so their keys are flushed to storage here as well.
        PlayerPrefs.Save();
    }


    #region Botoes telas config
    /// <summary>
    /// Each preset sets a quality level index into the project's quality list, then overwrites the
    /// per-feature keys; the later scenes decide what those values mean. Only this preset uses
    /// index 2; the others use 5.
    /// </summary>
    public void OpcoesBaixas()
    {
        QualitySettings.SetQualityLevel(2);

        PlayerPrefs.SetInt("usarDetalhesExtras1", 0);

        PlayerPrefs.SetInt("tipoAmbiente", 0);
        PlayerPrefs.SetInt("luzesRealistas", 0);
        PlayerPrefs.SetInt("tiposPassageirosAUsar", 2);
        PlayerPrefs.SetInt("distanciaVisivel", 150);
        PlayerPrefs.SetInt("maxFPS", 30);
        PlayerPrefs.SetInt("usarSombras", 0);
        PlayerPrefs.SetInt("usarSombrasDeNoite", 0);
        PlayerPrefs.SetInt("usarEfeitos", 0);
        PlayerPrefs.SetInt("usarAO", 0);
        PlayerPrefs.SetInt("usarAntialiasing", 0);
        PlayerPrefs.SetInt("usarFog", 0);
        PlayerPrefs.SetInt("particulasJogador", 0);
        PlayerPrefs.SetInt("usarReflexos", 0);
        PlayerPrefs.SetInt("maxCars", 10);
        PlayerPrefs.SetInt("maxPeds", 10);
        PlayerPrefs.SetInt("maxBuses", 1);
        PlayerPrefs.SetInt("porcentagemPassageiros", 15);
        PlayerPrefs.SetInt("porcentagemCarrosEstacionados", 20);


        PlayerPrefs.SetInt("retrovisorEsq", 1);
        PlayerPrefs.SetInt("retrovisorDir", 0);
        PlayerPrefs.SetInt("retrovisorMeio", 0);
        PlayerPrefs.SetInt("otimizarEspelhos", 1);
        PlayerPrefs.SetInt("otimizarF1", 1);

        PlayerPrefs.SetInt("onibusEstacionados", 0);

        PlayerPrefs.SetInt("agua", 0);
    }

    public void OpcoesMedias()
    {
        QualitySettings.SetQualityLevel(5);

        PlayerPrefs.SetInt("usarDetalhesExtras1", 0);

        PlayerPrefs.SetInt("tipoAmbiente", 0);


        PlayerPrefs.SetInt("luzesRealistas", 0);
        PlayerPrefs.SetInt("tiposPassageirosAUsar", 0);
        PlayerPrefs.SetInt("distanciaVisivel", 400);
        PlayerPrefs.SetInt("maxFPS", 30);
        PlayerPrefs.SetInt("usarSombras", 0);
        PlayerPrefs.SetInt("usarSombrasDeNoite", 0);
        PlayerPrefs.SetInt("usarEfeitos", 0);
        PlayerPrefs.SetInt("usarAO", 0);
        PlayerPrefs.SetInt("usarAntialiasing", 0);
        PlayerPrefs.SetInt("usarFog", 0);
        PlayerPrefs.SetInt("particulasJogador", 1);
        PlayerPrefs.SetInt("usarReflexos", 0);
        PlayerPrefs.SetInt("maxCars", 15);
        PlayerPrefs.SetInt("maxPeds", 10);
        PlayerPrefs.SetInt("maxBuses", 3);
        PlayerPrefs.SetInt("porcentagemPassageiros", 25);
        PlayerPrefs.SetInt("porcentagemCarrosEstacionados", 60);

        PlayerPrefs.SetInt("retrovisorEsq", 1);
        PlayerPrefs.SetInt("retrovisorDir", 1);
        PlayerPrefs.SetInt("retrovisorMeio", 0);
        PlayerPrefs.SetInt("otimizarEspelhos", 1);
        PlayerPrefs.SetInt("otimizarF1", 1);
        PlayerPrefs.SetInt("onibusEstacionados", 1);

        PlayerPrefs.SetInt("agua", 1);
    }

    public void OpcoesAltas()
    {
        QualitySettings.SetQualityLevel(5);

        PlayerPrefs.SetInt("usarDetalhesExtras1", 1);

        PlayerPrefs.SetInt("tipoAmbiente", 0);


        PlayerPrefs.SetInt("luzesRealistas", 0);
        PlayerPrefs.SetInt("tiposPassageirosAUsar", 1);
        PlayerPrefs.SetInt("distanciaVisivel", 999);
        PlayerPrefs.SetInt("maxFPS", 90);
        PlayerPrefs.SetInt("usarSombras", 1);
        PlayerPrefs.SetInt("usarSombrasDeNoite", 0);
        PlayerPrefs.SetInt("usarAO", 0);
        PlayerPrefs.SetInt("usarEfeitos", 0);
        PlayerPrefs.SetInt("agua", 1);
        PlayerPrefs.SetInt("usarAntialiasing", 1);
        PlayerPrefs.SetInt("usarFog", 1);
        PlayerPrefs.SetInt("particulasJogador", 1);
        PlayerPrefs.SetInt("usarReflexos", 1);
        PlayerPrefs.SetInt("maxCars", 30);
        PlayerPrefs.SetInt("maxPeds", 30);
        PlayerPrefs.SetInt("maxBuses", 5);
        PlayerPrefs.SetInt("porcentagemPassageiros", 30);
        PlayerPrefs.SetInt("porcentagemCarrosEstacionados", 90);

        PlayerPrefs.SetInt("retrovisorEsq", 1);
        PlayerPrefs.SetInt("retrovisorDir", 1);
        PlayerPrefs.SetInt("retrovisorMeio", 1);
        PlayerPrefs.SetInt("otimizarEspelhos", 1);
        PlayerPrefs.SetInt("otimizarF1", 0);
        PlayerPrefs.SetInt("onibusEstacionados", 1);
    }


    /// <summary>
    /// Must call OpcoesAltas first and then override it: tipoAmbiente becomes 1, realistic lights
    /// and night shadows turn on, maxPeds goes from 30 to 60 and distanciaVisivel from 999 to 1200.
    /// usarAO is rewritten as 0, the same value Altas sets. Reversing the order would discard these
    /// overrides.
    /// </summary>
    public void OpcoesUltra()
    {
        OpcoesAltas();

        PlayerPrefs.SetInt("tipoAmbiente", 1);
        PlayerPrefs.SetInt("luzesRealistas", 1);

        PlayerPrefs.SetInt("usarSombrasDeNoite", 1);
        PlayerPrefs.SetInt("maxPeds", 60);

        PlayerPrefs.SetInt("usarAO", 0);

        PlayerPrefs.SetInt("distanciaVisivel", 1200);

    }

    /// <summary>
    /// Also applied automatically by Awake when the "bus" key is absent. Unlike the other presets
    /// it leaves luzesRealistas untouched.
    /// </summary>
    public void OpcoesMotoG1()
    {
        QualitySettings.SetQualityLevel(5);
        PlayerPrefs.SetInt("usarDetalhesExtras1", 0);

        PlayerPrefs.SetInt("tipoAmbiente", 0);
        PlayerPrefs.SetInt("tiposPassageirosAUsar", 0);
        PlayerPrefs.SetInt("distanciaVisivel", 150);
        PlayerPrefs.SetInt("maxFPS", 30);
        PlayerPrefs.SetInt("usarSombras", 0);
        PlayerPrefs.SetInt("usarSombrasDeNoite", 0);
        PlayerPrefs.SetInt("usarAO", 0);
        PlayerPrefs.SetInt("usarEfeitos", 0);
        PlayerPrefs.SetInt("agua", 1);
        PlayerPrefs.SetInt("usarAntialiasing", 0);
        PlayerPrefs.SetInt("usarFog", 0);
        PlayerPrefs.SetInt("particulasJogador", 1);
        PlayerPrefs.SetInt("usarReflexos", 1);
        PlayerPrefs.SetInt("maxCars", 10);
        PlayerPrefs.SetInt("maxPeds", 10);
        PlayerPrefs.SetInt("maxBuses", 2);
        PlayerPrefs.SetInt("porcentagemPassageiros", 30);
        PlayerPrefs.SetInt("porcentagemCarrosEstacionados", 50);

        PlayerPrefs.SetInt("retrovisorEsq", 1);
        PlayerPrefs.SetInt("retrovisorDir", 1);
        PlayerPrefs.SetInt("retrovisorMeio", 0);
        PlayerPrefs.SetInt("otimizarEspelhos", 1);
        PlayerPrefs.SetInt("otimizarF1", 1);
        PlayerPrefs.SetInt("onibusEstacionados", 1);
    }
    #endregion

    public void IniciarJogo()
    {
        // The toggles reach PlayerPrefs only through SalvaConfig, so it is run before the scene
        // switch. The OnDestroy call repeats the same writes when this object is torn down.
        SalvaConfig();
        SceneManager.LoadScene("LOAD1_cenaEscolhaOnibus", LoadSceneMode.Single);
    }

    //Clicou em opcoes
    public void clicouOpcoesSom()
    {
        SceneManager.LoadScene("op som", LoadSceneMode.Single);
    }
    public void clicouOpcoesJogo()
    {
        SceneManager.LoadScene("op jogo", LoadSceneMode.Single);
    }
    public void clicouOpcoesGraficos()
    {
        SceneManager.LoadScene("op graficos", LoadSceneMode.Single);
    }

    
    public void IniciarJogoSalvo()
    {
        // Stores toggle state and the frame cap before handing control to
        // ProtonConstantes.carregaMapaAgora.
        SalvaConfig();
        ProtonConstantes.carregaMapaAgora();
    }

    public void Awake()
    {
        // Screen.sleepTimeout is global, so the screen stays awake after this menu too.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The "bus" key being absent makes the default "123" match. The preset must run before
        // CarregaConfig so its tipoAmbiente 0 is read and the local-time toggle is hidden.
        if(PlayerPrefs.GetString("bus", "123").Equals("123")) {
            OpcoesMotoG1();
        }
        CarregaConfig();
        btUltra.SetActive(false);

        // Checks run in order and the first true one picks the label, so a user matching several
        // conditions gets the earliest.
        if (ProtonConstantes.usuarioCompleto())
        {
            txtColaborador.text = "L3";
        }
        else if (ProtonConstantes.usuarioEarlyAccessAndroid())
        {
            txtColaborador.text = "L2";
        }
        else if (ProtonConstantes.usuarioSemAds())
        {
            txtColaborador.text = "L1";
        }
        else
        {
            txtColaborador.text = "L0";
        }

        // Appends the build version, giving text such as the label followed by " (v",
        // Application.version and " Android)".
        txtColaborador.text = txtColaborador.text + " (v" + Application.version + " Android)";

        if (liberarMods)
        {
            btIniciarJogoGrande.SetActive(false);
        } else
        {
            btIniciarJogoPequeno.SetActive(false);
            btJogarComMods.SetActive(false);
        }

    }

    void Start()
    {
        // An absent "entrypoint" key returns the "zzz" default, and the continue button is then
        // hidden.
        if(PlayerPrefs.GetString("entrypoint", "zzz").Equals("zzz")) {
            btContinuarJogo.SetActive(false);
        }
    }

    public void clicouTelaSenha()
    {
        SceneManager.LoadScene("cenaSenha");
    }

    public void clicouDownloadPC()
    {
        Application.OpenURL("http://www.game.example/download");
    }

    /// <summary>
    /// Runs on every scene change started from this menu, including the mods, extras and options
    /// buttons, so the toggle states persist whichever way the player leaves.
    /// </summary>
    void OnDestroy()
    {
        SalvaConfig();
    }


    //Carrega e guarda a linguagem
    void ChamaEGravaTraducao(string linguagemNova)
    {
        // Stores the language in the shared static field and under "idioma", then reloads build
        // index 0. Nothing here calls Save; the key is flushed when OnDestroy runs SalvaConfig as
        // this scene unloads.
        CYVEVIACanvasEntrada_Translate.linguagemDoJogo = linguagemNova;
        PlayerPrefs.SetString("idioma", CYVEVIACanvasEntrada_Translate.linguagemDoJogo);
        SceneManager.LoadScene(0);
    }
    public void TraduzPortugues()
    {
        ChamaEGravaTraducao("pt-BR");
    }
    public void TraduzIngles()
    {
        ChamaEGravaTraducao("en-US");
    }

}

/*
 * Drives the main menu scene through CYVEVIACanvasStart and checks its labels, the PlayerPrefs
 * keys it writes and the scene each button leaves active. Every test reopens scene 0 through
 * AbreMenu, which steps the host once before the menu is looked up. Menu and Traducao search by
 * type on every access, because each load brings new instances, and a reference kept across
 * AbreMenu would point at the previous scene's objects. The licence test asserts that none of the
 * licence keys exist at start, so the tests rely on PlayerPrefs being empty when each one begins.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuPrincipalTests : Cena
{
    static CYVEVIACanvasStart Menu => Object.FindObjectOfType<CYVEVIACanvasStart>();
    static CYVEVIACanvasEntrada_Translate Traducao => Object.FindObjectOfType<CYVEVIACanvasEntrada_Translate>();

    /// <summary>
    /// Loads scene 0 and steps once so the new scene's objects exist before Menu searches for them.
    /// The returned instance is valid only until the next load.
    /// </summary>
    CYVEVIACanvasStart AbreMenu()
    {
        SceneManager.LoadScene(0);
        Host.Step();
        return Menu;
    }

    [Fact]
    public void EscolheIdiomaEPresetEVaiParaCadaTela()
    {
        AbreMenu();
        // Before any language is chosen, the labels show the scene's own Portuguese text.
        Assert.Equal("Jogar à Noite", Traducao.jogarANoite.text);

        // TraduzIngles stores "en-US" under idioma. The step must run before the translated labels
        // are read.
        Menu.TraduzIngles();
        Host.Step();
        Assert.Equal("en-US", PlayerPrefs.GetString("idioma"));
        Assert.Equal("Play at Night", Traducao.jogarANoite.text);
        Assert.Equal("High", Traducao.opcoesConfigAltas.text);

        // The presets write PlayerPrefs and QualitySettings at once, with no step needed.
        // OpcoesAltas gives distanciaVisivel 999 and quality level 5. OpcoesUltra raises the
        // distance to 1200 and sets tipoAmbiente to 1.
        Menu.OpcoesAltas();
        Assert.Equal(999, PlayerPrefs.GetInt("distanciaVisivel"));
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Menu.OpcoesUltra();
        Assert.Equal(1200, PlayerPrefs.GetInt("distanciaVisivel"));
        Assert.Equal(1, PlayerPrefs.GetInt("tipoAmbiente"));

        // Each pair is a button handler and the name of the scene that must be active after one
        // step.
        var telas = new (System.Action<CYVEVIACanvasStart> botao, string cena)[]
        {
            (m => m.IniciarJogo(), "LOAD1_cenaEscolhaOnibus"), (m => m.IniciarJogoSalvo(), "LoadScreen"),
            (m => m.botaoIniciarJogoMods(), "LOAD1_cenaEscolhaOnibusMod"), (m => m.botaoMods(), "cenaMods"),
            (m => m.clicouOpcoesSom(), "op som"), (m => m.clicouOpcoesJogo(), "op jogo"), (m => m.clicouOpcoesGraficos(), "op graficos"),
            (m => m.botaoExtras(), "op extras"), (m => m.botaoExtras2(), "op extras 2"), (m => m.clicouTelaSenha(), "cenaSenha"),
            (m => m.clicouSobre(), "cenaAgradecimentos"), (m => m.botaoPatrocinar(), "cenaCompras"),
        };
        foreach (var (botao, cena) in telas)
        {
            // The menu is reopened for every button, because the previous press has left for
            // another scene.
            botao(AbreMenu());
            Host.Step();
            Assert.Equal(cena, CenaAtiva);
        }
        // None of the twelve transitions may leave an entry in Host.Errors.
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PortuguesVoltaAosTextosDaCena()
    {
        // Starting in English shows that TraduzPortugues both rewrites the stored language and
        // restores the Portuguese labels.
        PlayerPrefs.SetString("idioma", "en-US");
        AbreMenu().TraduzPortugues();
        Host.Step();
        Assert.Equal("pt-BR", PlayerPrefs.GetString("idioma"));
        Assert.Equal("Continuar Jogo", Traducao.continuarJogo.text);
    }

    [Fact]
    public void ConfiguracaoSalvaVoltaAoAbrirEOPresetPadraoSoNaPrimeiraVez()
    {
        AbreMenu();
        // With no bus saved, opening the menu applies the default preset, which puts
        // distanciaVisivel at 150.
        Assert.Equal(150, PlayerPrefs.GetInt("distanciaVisivel"));
        Menu.jogarComChuva.isOn = true;
        Menu.jogarANoite.isOn = true;
        Menu.jogarTempoLocal.isOn = true;
        Menu.SalvaConfig();
        Assert.Equal(1, PlayerPrefs.GetInt("tahChovendo"));
        Assert.Equal(1, PlayerPrefs.GetInt("jogarANoite"));
        // jogarTempoLocal is saved as 0 even though its toggle was set on. With the default
        // ambience that toggle is hidden and forced off, as the next test shows.
        Assert.Equal(0, PlayerPrefs.GetInt("jogarTempoLocal"));
        Assert.Equal(30, Application.targetFrameRate);

        // Saving a bus marks the menu as already configured. On reopen it keeps the 400 distance
        // instead of reapplying the default preset, and it restores the saved rain and night
        // toggles.
        PlayerPrefs.SetString("bus", "pbc");
        PlayerPrefs.SetInt("distanciaVisivel", 400);
        AbreMenu();
        Assert.True(Menu.jogarComChuva.isOn);
        Assert.True(Menu.jogarANoite.isOn);
        Assert.Equal(400, PlayerPrefs.GetInt("distanciaVisivel"));
    }

    [Fact]
    public void HorarioLocalSoAparecePraAmbienteDiaENoiteEExcluiANoite()
    {
        PlayerPrefs.SetString("bus", "pbc");
        PlayerPrefs.SetInt("jogarTempoLocal", 1);
        AbreMenu();
        // With tipoAmbiente unset, the local-time toggle is hidden and forced off, even though 1
        // was saved.
        Assert.False(Menu.jogarTempoLocal.gameObject.activeSelf);
        Assert.False(Menu.jogarTempoLocal.isOn);

        // The old menu is destroyed and a step is taken so that Menu, which searches by type, can
        // only find the next one.
        Object.Destroy(Menu.gameObject);
        Host.Step();
        // tipoAmbiente 1 is the case in which the toggle stays visible and keeps its saved state.
        PlayerPrefs.SetInt("tipoAmbiente", 1);
        PlayerPrefs.SetInt("jogarTempoLocal", 1);
        AbreMenu();
        Assert.True(Menu.jogarTempoLocal.isOn);
        // Night and local time exclude each other: each toggle handler switches the other one off.
        Menu.jogarANoite.isOn = true;
        Menu.ToggleTempoAlterouNoite();
        Assert.False(Menu.jogarTempoLocal.isOn);
        Menu.jogarTempoLocal.isOn = true;
        Menu.ToggleTempoAlterouHorarioLocal();
        Assert.False(Menu.jogarANoite.isOn);
    }

    [Fact]
    public void NivelDaLicencaSegueSoAsMarcasSalvas()
    {
        AbreMenu();
        // A fresh install shows level L0, and none of the licence keys exist yet.
        Assert.Equal("L0 (v1.0 Android)", Menu.txtColaborador.text);
        Assert.DoesNotContain(new[] { "Usuario", "UsuarioE", "Device09", "Usuario2", "Device01" }, PlayerPrefs.HasKey);

        // SalvaUsuarioSemAds(false) leaves TipoUsuario at -1. Only the early-access mark raises
        // the label of a newly opened menu to L2.
        ProtonConstantes.SalvaUsuarioSemAds(false);
        Assert.Equal(-1, ProtonConstantes.TipoUsuario());
        ProtonConstantes.SalvaUsuarioEarlyAccessAndroid(false);
        Assert.Equal("L2", AbreMenu().txtColaborador.text.Substring(0, 2));
        // SalvaUsuarioCompleto(true) gives TipoUsuario 2, and the next menu shows L3.
        ProtonConstantes.SalvaUsuarioCompleto(true);
        Assert.Equal(2, ProtonConstantes.TipoUsuario());
        Assert.Equal("L3", AbreMenu().txtColaborador.text.Substring(0, 2));
    }
}

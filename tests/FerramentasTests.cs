/*
 * Covers the player tools: console commands, the FPS and info overlays, screenshots, the
 * contributor countdown screen, the exit scene, the intro bus and objects that survive scene
 * loads. Each test builds only the objects it needs through Host.Build, drives them with keys,
 * mouse or steps, and checks RenderSettings, camera components, overlay texts, files in the game
 * folder or the active scene.
 */
using System.IO;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FerramentasTests : Cena
{
    [Fact]
    public void ConsoleRecebeOsComandos()
    {
        var efeitos = new PostProcessingProfile();
        Host.RegisterResource("efeitos", efeitos);
        GameObject camera = null;
        CyveviaConsole console = null;
        Host.Build(() =>
        {
            camera = CameraPrincipal();
            console = new GameObject("console", typeof(InputField)).AddComponent<CyveviaConsole>();
        });
        // The console acts only while consoleAtivo is set, and each command clears it, so the test
        // sets it again before every command.
        CyveviaCanvasPC.consoleAtivo = true;
        // A command is submitted by pressing Return for one step and releasing it for another.
        void Comando(string texto)
        {
            console.txtField.text = texto;
            Host.SetKey(KeyCode.Return, true);
            Host.Step();
            Host.SetKey(KeyCode.Return, false);
            Host.Step();
        }
        Comando("fog on");
        Assert.True(RenderSettings.fog);
        Assert.False(CyveviaCanvasPC.consoleAtivo);
        CyveviaCanvasPC.consoleAtivo = true;
        // Surrounding spaces are ignored: " e1 " puts the registered effects profile on the
        // camera, and e0 clears it.
        Comando(" e1 ");
        Assert.Same(efeitos, camera.GetComponent<PostProcessingBehaviour>().profile);
        CyveviaCanvasPC.consoleAtivo = true;
        Comando("e0");
        Assert.Null(camera.GetComponent<PostProcessingBehaviour>().profile);
        CyveviaCanvasPC.consoleAtivo = true;
        Comando("fog off");
        Assert.False(RenderSettings.fog);
    }

    [Fact]
    public void FpsEInformacoesMostramNumerosAoVivo()
    {
        // mostrarInfo is static, so the finally block resets it whatever the outcome.
        MEPCONTROL.mostrarInfo = true;
        try
        {
            Text fps = null, info = null;
            CYVEVIAControlesBus onibus = null;
            // The car limit of 2 is what the info text reports as the denominator.
            PlayerPrefs.SetInt("maxCars", 2);
            PlayerPrefs.SetInt("maxPeds", 0);
            PlayerPrefs.SetInt("maxBuses", 0);
            TrafegoTests.RegistraVeiculos();
            Host.Build(() =>
            {
                var camera = CameraPrincipal(typeof(MEPAI_Traffic_System_Controller));
                camera.AddComponent<FloatingOrigin>();
                TrafegoTests.Caminho(new Vector3(0, 0, 10), new Vector3(0, 0, 20), 2);
                onibus = new GameObject("onibus").AddComponent<CYVEVIAControlesBus>();
                onibus.enabled = false;
                fps = new GameObject("fps", typeof(Text), typeof(FPSDisplay)).GetComponent<Text>();
                info = new GameObject("info", typeof(Text), typeof(InfoDisplay)).GetComponent<Text>();
            });
            // The speed set on the bus shows in the FPS text without decimals, 42.7 becoming "42
            // km/h".
            onibus.speedkmh = 42.7f;
            Host.Step();
            MEPAI_Traffic_System_Controller.CYVEVIASpawnCarroAgora(new Vector3(0, 0, 10), Quaternion.identity, GameObject.Find("wp1").transform);
            Host.Step(60);
            // The expected text pairs a frame time in ms with 50 fps at the host's step rate.
            Assert.Contains("ms 50fps", fps.text);
            Assert.Contains("42 km/h", fps.text);
            Assert.Contains("Total de carros: 1/2", info.text);
            // After 300 more steps the car count falls back to 0 out of 2.
            Host.Step(300);
            Assert.Contains("Total de carros: 0/2", info.text);
            // Turning mostrarInfo off disables the info text on the next step.
            MEPCONTROL.mostrarInfo = false;
            Host.Step();
            Assert.False(info.enabled);
        }
        finally
        {
            MEPCONTROL.mostrarInfo = false;
        }
    }

    [Fact]
    public void ScreenshotEscritoNaPastaDoJogo()
    {
        Host.Build(() =>
        {
            new GameObject("screenshots", typeof(TakeScreenshot));
            CameraPrincipal(typeof(MEPCONTROL));
        });
        Host.Step();
        // The screenshot is requested both through the F9 key and through the screenshot input.
        Host.SetKey(KeyCode.F9, true);
        Host.Step();
        Host.SetKey(KeyCode.F9, false);
        Aperta(CyveviaInputConstants.strScreenshot);
        Assert.True(File.Exists(Path.Combine(pasta, "screenshot1.png")));
        // The shot is written to the game folder and exactly one png is also placed in the
        // screenshots folder, at the screen's width.
        Assert.Single(Directory.GetFiles(Path.Combine(pasta, "screenshots"), "*.png"));
        var imagem = new Texture2D(1, 1);
        imagem.LoadImage(File.ReadAllBytes(Path.Combine(pasta, "screenshot1.png")));
        Assert.Equal(Screen.width, imagem.width);

        Object.Destroy(GameObject.Find("screenshots"));
        // A new TakeScreenshot continues the numbering from the files already on disk instead of
        // overwriting screenshot1.
        Host.Build(() => new GameObject("outraSessao", typeof(TakeScreenshot)));
        Host.Step();
        Host.SetKey(KeyCode.F9, true);
        Host.Step();
        Assert.True(File.Exists(Path.Combine(pasta, "screenshot2.png")));
    }

    [Fact]
    public void TelaDoColaboradorContaEAbreOMapa()
    {
        PlayerPrefs.SetString("mapa", "Aricanduva");
        var tela = Tela<ContadorTelaChamadaColaborador>();
        Host.Step(50);
        // After 50 steps the slider reads 1, so it counts one unit per 50 steps.
        Assert.Equal(1, tela.slider.value, 1);
        Assert.True(tela.slider.maxValue >= 20);
        // Waiting maxValue times 50 steps, plus 2, lets the countdown end; with a maxValue of 20
        // that is 1002 steps, after which the saved map is the active scene.
        Host.Step((int)(tela.slider.maxValue * 50) + 2);
        Assert.Equal("Aricanduva", CenaAtiva);

        tela = Tela<ContadorTelaChamadaColaborador>();
        // A mouse click skips the countdown, opens the map and destroys the screen object.
        Host.SetMouseButton(0, true);
        Host.Step(2);
        Assert.Equal("Aricanduva", CenaAtiva);
        Assert.False(tela);
    }

    [Fact]
    public void SaidaApresentacaoENaoDestruir()
    {
        Host.RegisterScene("cenaSaida", () => new GameObject("saida", typeof(CenaSaida)));
        GameObject fica = null, apresentacao = null;
        Host.Build(() =>
        {
            fica = new GameObject("musica", typeof(DoNotDestroy));
            apresentacao = new GameObject("onibusDaCapa", typeof(Presentation));
            apresentacao.transform.rotation = Quaternion.Euler(0, 180, 0);
            // The intro bus starts turned to 180 degrees at speed 10; the test expects x near 16
            // after 81 steps, then x near 0 and a heading of 270 after 200 more.
            apresentacao.GetComponent<Presentation>().speed = 10;
        });
        Host.Step(81);
        Assert.Equal(16, apresentacao.transform.position.x, 0);
        Host.Step(200);
        Assert.Equal(0, apresentacao.transform.position.x, 0);
        Assert.Equal(270, apresentacao.transform.eulerAngles.y, 1);

        // Loading the exit scene starts quitting; the DoNotDestroy object survives while the intro
        // bus is destroyed.
        SceneManager.LoadScene("cenaSaida");
        Host.Step(2);
        Assert.True(Application.isQuitting);
        Assert.True(fica);
        Assert.False(apresentacao);
        // Reading animControllers.instance twice must return the same object.
        Assert.Same(animControllers.instance, animControllers.instance);
    }
}

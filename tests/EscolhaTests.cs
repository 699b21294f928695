/*
 * Checks the bus, skin, map and entry-point choice screen: each dropdown change is written to
 * PlayerPrefs and then read by the game-side loaders. Escolha registers built-in skins as
 * resources, writes one player skin file into the game folder and builds the screen with its
 * dropdown handlers and two entry points. The tests change dropdown values and then create
 * LoadConfigsAndMap, carregaSkin and TrocaSkin_AI to confirm that the saved choice reaches them,
 * using texture names and sizes to tell the skins apart.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EscolhaTests : Cena
{
    static Renderer[] Pecas(GameObject onibus)
    {
        // A single renderer with its own Standard material lets the tests read which texture a
        // skin loader assigned.
        var peca = onibus.AddComponent<MeshRenderer>();
        peca.sharedMaterial = new Material(Shader.Find("Standard"));
        return new Renderer[] { peca };
    }

    /// <summary>The choice screen with each list's onValueChanged wired to its handler, as the scene wires it.</summary>
    CyveviaCanvasCarregaBusEMapa Escolha()
    {
        Host.RegisterResource("onibus/vip4/skins/branco", new Texture2D(2, 2) { name = "branco" });
        Host.RegisterResource("onibus/pbc/skins/himalaia", new Texture2D(4, 4) { name = "himalaia" });
        Host.RegisterResource("onibus/pbc/skins/azul", new Texture2D(8, 8) { name = "azul" });
        // The player skin is 16 by 32, so its width and height tell it apart from the square
        // built-in skins.
        Directory.CreateDirectory(pasta + "/skins/pbc");
        File.WriteAllBytes(pasta + "/skins/pbc/minha.png", Png(16, 32));
        var escolha = Tela<CyveviaCanvasCarregaBusEMapa>(t =>
        {
            t.dropOnibus.AddOptions(new List<string> { "vip4", "pbc" });
            t.dropMapas.AddOptions(new List<string> { "CORREDORSP1", "Aricanduva" });
            // Each listener discards the new index and calls the handler, which reads the
            // dropdown's current value itself.
            t.dropOnibus.onValueChanged.AddListener(_ => t.TrocaBus());
            t.dropSkins.onValueChanged.AddListener(_ => t.TrocaSkin());
            t.dropMapas.onValueChanged.AddListener(_ => t.TrocaMapa());
            t.dropEntrypoints.onValueChanged.AddListener(_ => t.PopulateEntryPointList());
            // The entry points are children of a rootEntrypoints object, and their names fill the
            // entry-point list.
            var entrypoints = new GameObject("Entrypoints").AddComponent<rootEntrypoints>();
            foreach (var nome in new[] { "Terminal", "Garagem" })
            {
                var ponto = new GameObject(nome).AddComponent<CYVEVIAEntryPoint>();
                ponto.transform.SetParent(entrypoints.transform);
            }
        });
        return escolha;
    }

    [Fact]
    public void AbrirATelaSalvaOQueElaMostraEMantemAsOpcoesDoMenu()
    {
        var escolha = Escolha();
        // Opening the screen lists only vip4's single skin and both entry points, and saves the
        // first option of every list.
        Assert.Equal(new[] { "branco" }, escolha.dropSkins.options.Select(o => o.text));
        Assert.Equal(new[] { "Terminal", "Garagem" }, escolha.dropEntrypoints.options.Select(o => o.text));
        Assert.Equal(("vip4", "branco", "CORREDORSP1", "Terminal"), (PlayerPrefs.GetString("bus"), PlayerPrefs.GetString("skin"),
            PlayerPrefs.GetString("mapa"), PlayerPrefs.GetString("entrypoint")));
        Assert.Empty(Host.Errors);

        // Loading scene 0 must keep a value already saved by the options menu.
        PlayerPrefs.SetInt("distanciaVisivel", 999);
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Host.Step();
        Assert.Equal(999, PlayerPrefs.GetInt("distanciaVisivel"));
    }

    [Fact]
    public void OnibusSkinMapaEEntrypointEscolhidosChegamAoJogo()
    {
        var escolha = Escolha();
        escolha.dropOnibus.value = 1;
        // The pbc skin list shows the built-in skins first, in registration order, and then the
        // file from the player folder.
        Assert.Equal(new[] { "himalaia", "azul", "minha.png" }, escolha.dropSkins.options.Select(o => o.text));
        // Index 2 is the player file, so the skin is saved as a folder path plus a file name.
        escolha.dropSkins.value = 2;
        escolha.dropMapas.value = 1;
        escolha.dropEntrypoints.value = 1;

        Assert.Equal(new[] { "Terminal", "Garagem" }, escolha.dropEntrypoints.options.Select(o => o.text));
        Assert.Equal("pbc", PlayerPrefs.GetString("bus"));
        Assert.Equal("onibus/pbc/skins/", PlayerPrefs.GetString("pastaBusSkin"));
        Assert.Equal("minha.png", PlayerPrefs.GetString("skinDaPasta"));
        Assert.Equal("Aricanduva", PlayerPrefs.GetString("mapa"));
        Assert.Equal("Garagem", PlayerPrefs.GetString("entrypoint"));

        var config = Tela<LoadConfigsAndMap>();
        Assert.Equal(("pbc", "Aricanduva", "Garagem"), (LoadConfigsAndMap.onibus, LoadConfigsAndMap.mapa, LoadConfigsAndMap.entrypoint));
        var pintura = Tela<carregaSkin>(s => s.pecasPraMudarSkin = Pecas(s.gameObject));
        // A height of 32 shows that carregaSkin loaded the player's 16 by 32 file.
        Assert.Equal(32, pintura.pecasPraMudarSkin[0].material.mainTexture.height);

        var ai = Tela<TrocaSkin_AI>(s => { s.nomeDoOnibusAI = "pbc"; s.pecasPraMudarSkin = Pecas(s.gameObject); });
        // The AI bus is given the same bus name and gets the same file, identified here by its
        // width of 16.
        Assert.Equal(16, ai.pecasPraMudarSkin[0].material.mainTexture.width);
    }

    [Fact]
    public void SkinEmbutidaVemDosRecursos()
    {
        var escolha = Escolha();
        escolha.dropOnibus.value = 1;
        // Index 1 is a built-in skin, so its full resource path is stored in arquivoSkin and the
        // loader uses that texture itself.
        escolha.dropSkins.value = 1;
        Assert.Equal("azul", PlayerPrefs.GetString("skin"));
        Assert.Equal("onibus/pbc/skins/azul", CyveviaCanvasCarregaBusEMapa.arquivoSkin);

        var pintura = Tela<carregaSkin>(s => s.pecasPraMudarSkin = Pecas(s.gameObject));
        Assert.Equal("azul", pintura.pecasPraMudarSkin[0].material.mainTexture.name);
    }
}

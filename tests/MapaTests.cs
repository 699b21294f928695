/*
 * Loads a tiled map and checks the tile and floating-origin logic. RegistraMapa registers the map
 * scene with sun, moon and camera, plus the 0x0, -1x0 and 1x0 tile scenes and a loading screen;
 * loading 0x0 stores its two border triggers in fields. The tests start the map from the saved
 * options, touch a border with a Player-tagged collider to load the neighbouring tile at 3000
 * units per step of coordX, and move the camera so the tile left behind unloads. The origin tests
 * check that a far-off origin shifts back to zero, taking the player and its velocities with it.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using Xunit;

public class MapaTests : Cena
{
    static CYVEVIATile Tile(string nome, int x, bool comTile = true)
    {
        var raiz = new GameObject(nome);
        // Without a tile component the root object still exists, so the scene loads but offers
        // nothing to fit into place.
        if (!comTile) return null;
        var tile = raiz.AddComponent<CYVEVIATile>();
        tile.coordX = x;
        return tile;
    }

    static CYVEVIATile_Trigger Borda(CYVEVIATile tile, int tipo)
    {
        var borda = new GameObject("borda" + tipo).AddComponent<CYVEVIATile_Trigger>();
        borda.transform.SetParent(tile.transform, false);
        borda.scriptTile = tile;
        // The border type number decides which neighbour it loads: 4 is used for the left border
        // and 6 for the right.
        borda.tipoTile = tipo;
        return borda;
    }

    /// <summary>
    /// These are null until the 0x0 tile scene has been loaded.
    /// </summary>
    CYVEVIATile_Trigger bordaEsquerda, bordaDireita;

    void RegistraMapa()
    {
        Host.RegisterScene("Aricanduva", () =>
        {
            var sol = new GameObject("sol").AddComponent<Light>();
            var lua = new GameObject("lua").AddComponent<Light>();
            // The moon is blue, so the sun showing blue proves that night mode was applied.
            lua.color = Color.blue;
            var camera = CameraPrincipal();
            camera.AddComponent<GerenciaTiles>();
            var controle = camera.AddComponent<MEPCONTROL>();
            controle.lampadaSol = sol;
            controle.lampadaLua = lua;
            camera.transform.position = new Vector3(10, 2, 0);
        });
        Host.RegisterScene("Aricanduva_0x0", () =>
        {
            var tile = Tile("0x0", 0);
            bordaEsquerda = Borda(tile, 4);
            bordaDireita = Borda(tile, 6);
        });
        Host.RegisterScene("Aricanduva_-1x0", () => Tile("-1x0", -1, false));
        Host.RegisterScene("Aricanduva_1x0", () => Tile("1x0", 1));
        Host.RegisterScene("LoadScreen", () => MenuPrincipal.Liga(new GameObject("LoadScreen").AddComponent<TraduzCenaLoading>()));
    }

    [Fact]
    public void CarregaOMapaComAsOpcoesSalvasEOsTilesEmVolta()
    {
        RegistraMapa();
        var ceuNoite = new Material(Shader.Find("Skybox"));
        Host.RegisterResource("imgsSkyBoxNoite/0", ceuNoite);
        Host.RegisterResource("efeitos", new PostProcessingProfile());
        // The test expects resolution option 2 to give a screen width of 640, and a visible
        // distance of 400 to become the camera's far clip plane.
        foreach (var (chave, valor) in new[] { ("resolucao", 2), ("distanciaVisivel", 400), ("jogarANoite", 1), ("usarFog", 1), ("usarAntialiasing", 1), ("usarEfeitos", 1) })
            PlayerPrefs.SetInt(chave, valor);
        PlayerPrefs.SetString("mapa", "Aricanduva");
        PlayerPrefs.SetString("bus", "pbc");

        SceneManager.LoadScene(0);
        Host.Step();
        Object.FindObjectOfType<CYVEVIACanvasStart>().IniciarJogoSalvo();
        Host.Step();
        // One step after the start, the loading screen shows the version text.
        Assert.Equal("v1.0 (Android)", Object.FindObjectOfType<TraduzCenaLoading>().textoStatus.text);
        Host.Step(5);
        Assert.Equal("Aricanduva", CenaAtiva);
        var camera = Camera.main;
        Assert.Equal(640, Screen.width);
        Assert.Equal(400, camera.farClipPlane);
        Assert.Equal(Color.blue, GameObject.Find("sol").GetComponent<Light>().color);
        Assert.Same(ceuNoite, RenderSettings.skybox);
        Assert.True(RenderSettings.fog);
        Assert.True(camera.allowMSAA);
        Assert.NotNull(camera.GetComponent<PostProcessingBehaviour>().profile);

        Assert.True(GerenciaTiles.jaCarregouCenaInicial);
        Assert.True(GameObject.Find("0x0").GetComponent<CYVEVIATile>().jaEncaixouOTile);
        var jogador = new GameObject("bus") { tag = "Player" }.AddComponent<BoxCollider>();
        // Touching the left border loads -1x0 at x -3000; that tile has no component, yet the
        // loading counter still returns to 0.
        Host.Trigger(bordaEsquerda.gameObject, jogador, "Stay");
        Host.Step(5);
        Assert.Equal(new Vector3(-3000, 0, 0), GameObject.Find("-1x0").transform.position);
        Assert.Equal(0, GerenciaTiles.contadorCenasCarregando);

        Host.Trigger(bordaDireita.gameObject, jogador, "Stay");
        Host.Step(5);
        var direita = GameObject.Find("1x0");
        Assert.Equal(new Vector3(3000, 0, 0), direita.transform.position);
        Assert.True(direita.GetComponent<CYVEVIATile>().jaEncaixouOTile);

        camera.transform.position = new Vector3(3500, 2, 0);
        // Moving the camera 3500 along x, past the 1x0 tile, unloads 0x0 and keeps 1x0 loaded.
        Host.Step(30, 1f);
        Assert.False(SceneManager.GetSceneByName("Aricanduva_0x0").isLoaded);
        Assert.True(SceneManager.GetSceneByName("Aricanduva_1x0").isLoaded);
    }

    [Fact]
    public void TileInicialQueFalhaNaoTravaOsSeguintes()
    {
        RegistraMapa();
        PlayerPrefs.SetString("mapa", "Aricanduva");
        // The starting tile points to a scene that was never registered, so its load fails.
        PlayerPrefs.SetString("tileQueTemOEntryPoint", "9x9");
        ProtonConstantes.carregaMapaAgora();
        Host.Step(5);
        CYVEVIATile_Trigger borda = null;
        Host.Build(() => borda = Borda(Tile("0x0", 0), 6));
        Host.Trigger(borda.gameObject, new GameObject("bus") { tag = "Player" }.AddComponent<BoxCollider>(), "Stay");
        Host.Step(5);
        // A border that is added later still loads its neighbour at x 3000.
        Assert.Equal(new Vector3(3000, 0, 0), GameObject.Find("1x0").transform.position);
    }

    [Fact]
    public void OrigemAndaQuandoOOnibusParadoVaiLonge()
    {
        CYVEVIAControlesBus onibus = null;
        FloatingOrigin origem = null;
        Host.Build(() =>
        {
            onibus = new GameObject("onibus").AddComponent<CYVEVIAControlesBus>();
            onibus.enabled = false;
            onibus.podeMoverOrigin = true;
            origem = new GameObject("Main Camera").AddComponent<FloatingOrigin>();
            origem.scriptJogador = onibus;
        });
        // The origin sits 600 along x from zero, and the bus is 10 behind it.
        origem.transform.position = new Vector3(600, 20, 0);
        onibus.transform.position = new Vector3(590, 0, 5);
        Host.Step();
        // One step shifts both objects by -600 in x, bringing the origin to zero and the bus to
        // -10, while y and z stay as they were.
        Assert.Equal(new Vector3(0, 20, 0), origem.transform.position);
        Assert.Equal(new Vector3(-10, 0, 5), onibus.transform.position);

        // When the player may not move the origin, its position stays put and its distance from
        // zero is reported instead.
        onibus.podeMoverOrigin = false;
        origem.transform.position = new Vector3(0, 0, 900);
        Host.Step();
        Assert.Equal(900, origem.distanciaDaOrigem);
        Assert.Equal(new Vector3(0, 0, 900), origem.transform.position);
    }

    [Fact]
    public void CadaParteDoOnibusArticuladoSegueComASuaVelocidadeQuandoAOrigemAnda()
    {
        CYVEVIAControlesBus onibus = null;
        FloatingOrigin origem = null;
        Host.Build(() =>
        {
            onibus = new GameObject("onibus", typeof(Rigidbody)).AddComponent<CYVEVIAControlesBus>();
            onibus.enabled = false;
            onibus.podeMoverOrigin = true;
            onibus.corpoRigido = onibus.GetComponent<Rigidbody>();
            onibus.corpoRigidoT1 = new GameObject("reboque", typeof(Rigidbody)).GetComponent<Rigidbody>();
            origem = new GameObject("Main Camera").AddComponent<FloatingOrigin>();
            origem.scriptJogador = onibus;
        });
        onibus.corpoRigido.velocity = new Vector3(0, 0, 10);
        onibus.corpoRigidoT1.velocity = new Vector3(0, 0, 9);
        origem.transform.position = new Vector3(600, 0, 0);
        Host.Step(2);
        // After the shift, the front and the trailer each keep their own velocity of 10 and 9
        // instead of sharing a single value.
        Assert.Equal(new Vector3(0, 0, 10), onibus.corpoRigido.velocity);
        Assert.Equal(new Vector3(0, 0, 9), onibus.corpoRigidoT1.velocity);
    }
}

/*
 * Checks the destination sign: the current TrocaItinerario takes its frames and its full canvas
 * from the map and entry point resources or from a numbered folder of player files, and the older
 * TrocaItinerarioOld switches destinations with Home and End. Textures are told apart by reference
 * for resources and by width for files written with Png. The tests step 120 times to let the sign
 * move between frames before checking the displayed texture.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LetreiroTests : Cena
{
    static Renderer Peca(string nome)
    {
        var peca = new GameObject(nome).AddComponent<MeshRenderer>();
        peca.sharedMaterial = new Material(Shader.Find("Standard"));
        return peca;
    }

    TrocaItinerario Onibus()
    {
        // The sign tests run with the interior camera off.
        MEPCONTROL.ehCameraInterna = false;
        return Tela<TrocaItinerario>(t =>
        {
            // With the full-canvas option on, the sign uses both the frame meshes and the canvas
            // meshes.
            t.usarLetreiroLonaInteiro = true;
            t.meshsLetreiros = new[] { Peca("letreiro") };
            t.meshsLetreirosLonasInteiros = new[] { Peca("lona") };
        });
    }

    [Fact]
    public void LetreiroDaLinhaVemDosRecursosOuDaPastaDoJogador()
    {
        PlayerPrefs.SetString("mapa", "Aricanduva");
        PlayerPrefs.SetString("entrypoint", "Terminal");
        var fases = new Texture[3];
        for (int i = 0; i < 3; i++) Host.RegisterResource("imgsLetreiros/Aricanduva/Terminal/" + (i + 1), fases[i] = new Texture2D(8, 8));
        var lona = new Texture2D(8, 8);
        Host.RegisterResource("imgsLetreiros/Aricanduva/Terminal/lona", lona);
        var onibus = Onibus();
        Assert.Same(lona, onibus.meshsLetreirosLonasInteiros[0].material.mainTexture);
        Host.Step(120);
        // After 120 steps the sign shows the second of the three resource frames.
        Assert.Same(fases[1], onibus.meshsLetreiros[0].material.mainTexture);

        Directory.CreateDirectory(pasta + "/dest/3");
        foreach (var (arquivo, largura) in new[] { ("1.png", 101), ("2.png", 102), ("3.png", 103), ("lona.png", 200) })
            File.WriteAllBytes(pasta + "/dest/3/" + arquivo, Png(largura, 10));
        // Sign 3 reads the files under dest/3; the canvas width of 200 and the frame width of 103
        // show they came from that folder.
        PlayerPrefs.SetInt("letreiro", 3);
        onibus.TrocaItinerarioAutomatico();
        Assert.Equal(200, onibus.meshsLetreirosLonasInteiros[0].material.mainTexture.width);
        Host.Step(120);
        Assert.Equal(103, onibus.meshsLetreiros[0].material.mainTexture.width);

        // Sign 5 has no folder, yet both meshes still show a texture and the frame is one of the
        // dest/3 files.
        PlayerPrefs.SetInt("letreiro", 5);
        onibus.TrocaItinerarioAutomatico();
        Host.Step(120);
        Assert.True(onibus.meshsLetreiros[0].material.mainTexture);
        Assert.InRange(onibus.meshsLetreiros[0].material.mainTexture.width, 101, 103);
        Assert.True(onibus.meshsLetreirosLonasInteiros[0].material.mainTexture);
    }

    [Fact]
    public void LetreiroAntigoTrocaDeDestinoComHomeEEnd()
    {
        // Destination 0 has three empty slots to be filled from dest/0, and destination 1 has one
        // ready-made texture.
        var destinos = new[] { new TrocaItinerarioOld.DestinoLetreiro { texturasLetreiro = new Texture[3] }, new TrocaItinerarioOld.DestinoLetreiro { texturasLetreiro = new Texture[] { new Texture2D(5, 5) } } };
        Directory.CreateDirectory(pasta + "/dest/0");
        foreach (var (arquivo, largura) in new[] { ("1.png", 11), ("2.png", 12), ("3.png", 13) })
            File.WriteAllBytes(pasta + "/dest/0/" + arquivo, Png(largura, 10));
        PlayerPrefs.SetInt("letreiro", 0);
        var antigo = Tela<TrocaItinerarioOld>(t => { t.destinosLetreiro = destinos; t.meshsLetreiros = new[] { Peca("letreiro") }; });
        antigo.TrocaItinerarioAutomatico();
        // Home moves to destination 1, so the mesh shows its single texture.
        Host.SetKey(KeyCode.Home, true);
        Host.Step();
        Host.SetKey(KeyCode.Home, false);
        Host.Step();
        Assert.Same(destinos[1].texturasLetreiro[0], antigo.meshsLetreiros[0].material.mainTexture);
        Host.SetKey(KeyCode.End, true);
        Host.Step();
        Host.SetKey(KeyCode.End, false);
        // End goes back to destination 0, whose second file, 12 wide, is showing after 120 steps.
        Host.Step(120);
        Assert.Equal(12, antigo.meshsLetreiros[0].material.mainTexture.width);

        // A sign whose files can't all be read gives way to the line's built-in sign.
        PlayerPrefs.SetString("mapa", "Aricanduva");
        PlayerPrefs.SetString("entrypoint", "Terminal");
        var embutido = new Texture2D(8, 8);
        Host.RegisterResource("imgsLetreiros/Aricanduva/Terminal/3", embutido);
        File.Delete(pasta + "/dest/0/3.png");
        antigo.TrocaItinerarioAutomatico();
        // Once a sign file is missing, the saved sign becomes -1 and the failed slot is filled
        // from the resource with the same number.
        Assert.Equal(-1, PlayerPrefs.GetInt("letreiro"));
        Assert.Same(embutido, destinos[0].texturasLetreiro[2]);
    }
}

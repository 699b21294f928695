/*
 * Checks that cenaOpcoesGraficos loads its fields from PlayerPrefs, applies quality at once, saves
 * on clicouVoltar and then returns to MenuPrincipal.Cena, and that ResetaOpcoes restores the
 * defaults. Tela fills the resolution and water dropdowns first, so the saved indexes 1 and 2 have
 * options to select.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class OpcoesGraficosTests : Cena
{
    static cenaOpcoesGraficos Tela() => Tela<cenaOpcoesGraficos>(t =>
    {
        t.resolucao.AddOptions(new List<string> { "100%", "75%", "50%" });
        t.agua.AddOptions(new List<string> { "Simples", "Animada", "PC" });
    });

    [Fact]
    public void CarregaAplicaSalvaEReseta()
    {
        PlayerPrefs.SetInt("maxFPS", 60);
        PlayerPrefs.SetInt("agua", 2);
        // usarFog saved as 1 still loads as off and not interactable, and clicouVoltar writes it
        // back as 0.
        PlayerPrefs.SetInt("usarFog", 1);
        var tela = Tela();
        Assert.Equal("60", tela.maxFPS.text);
        Assert.Equal(2, tela.agua.value);
        Assert.False(tela.usarFog.isOn);
        Assert.False(tela.usarFog.interactable);

        // AlterarQualidade changes the quality level immediately, before anything is saved.
        tela.AlterarQualidade(1);
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        tela.distanciaVisivel.text = "500";
        tela.resolucao.value = 1;
        tela.checaSombras.isOn = true;
        tela.clicouVoltar();
        Host.SetPersistentDataPath(pasta);
        Assert.Equal(500, PlayerPrefs.GetInt("distanciaVisivel"));
        Assert.Equal(1, PlayerPrefs.GetInt("resolucao"));
        Assert.Equal(1, PlayerPrefs.GetInt("usarSombras"));
        Assert.Equal(0, PlayerPrefs.GetInt("usarFog"));
        Host.Step();
        Assert.Equal(MenuPrincipal.Cena, CenaAtiva);

        tela = Tela();
        // Reset gives distance "150", resolution 0, water 1 and shadows off.
        tela.ResetaOpcoes();
        Assert.Equal("150", tela.distanciaVisivel.text);
        Assert.Equal(0, tela.resolucao.value);
        Assert.Equal(1, tela.agua.value);
        Assert.False(tela.checaSombras.isOn);
    }
}

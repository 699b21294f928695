/*
 * Checks that cenaOpcoesJogo loads the traffic counts and toggles from PlayerPrefs, saves them on
 * clicouVoltar and returns to MenuPrincipal.Cena, and that ResetaOpcoes restores the defaults. The
 * second test shows that a non-numeric count stops the save and keeps the screen open.
 */
using UnityEngine;
using Xunit;

public class OpcoesJogoTests : Cena
{
    [Fact]
    public void CarregaSalvaEResetaOTrafego()
    {
        PlayerPrefs.SetInt("maxCars", 22);
        PlayerPrefs.SetInt("retrovisorDir", 1);
        var tela = Tela<cenaOpcoesJogo>();
        Assert.Equal("22", tela.maxCarros.text);
        // maxBuses was never saved, so the field shows its default of "3".
        Assert.Equal("3", tela.maxOnibus.text);
        Assert.True(tela.retrovisorDir.isOn);
        Assert.True(tela.otimizarEspelhos.isOn);

        tela.maxPedestres.text = "40";
        tela.porcentagemCarrosEst.text = "70";
        tela.onibusEstacionados.isOn = true;
        tela.clicouVoltar();
        Host.SetPersistentDataPath(pasta);
        Assert.Equal(40, PlayerPrefs.GetInt("maxPeds"));
        Assert.Equal(70, PlayerPrefs.GetInt("porcentagemCarrosEstacionados"));
        Assert.Equal(1, PlayerPrefs.GetInt("onibusEstacionados"));
        Host.Step();
        Assert.Equal(MenuPrincipal.Cena, CenaAtiva);

        tela = Tela<cenaOpcoesJogo>();
        // otimizarEspelhos is switched off first to show that reset turns it back on, along with
        // travaDasPortas.
        tela.otimizarEspelhos.isOn = false;
        tela.ResetaOpcoes();
        Assert.Equal("10", tela.maxPedestres.text);
        Assert.Equal("90", tela.porcentagemCarrosEst.text);
        Assert.False(tela.onibusEstacionados.isOn);
        Assert.True(tela.travaDasPortas.isOn);
        Assert.True(tela.otimizarEspelhos.isOn);
    }

    [Fact]
    public void NumeroInvalidoNaoSalvaNemSai()
    {
        var tela = Tela<cenaOpcoesJogo>();
        tela.maxCarros.text = "muitos";
        // clicouVoltar throws FormatException before saving anything. After a step, the screen
        // object is still alive, so no scene change happened.
        Assert.Throws<System.FormatException>(() => tela.clicouVoltar());
        Host.Step();
        Assert.False(PlayerPrefs.HasKey("maxCars"));
        Assert.Equal("cenaOpcoesJogo", tela.name);
        Assert.True(tela);
    }
}

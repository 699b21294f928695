/*
 * Checks that cenaOpcoesVozes loads its slider values from the tmpVozes PlayerPrefs keys, saves
 * them when going back to "op som", and that clicouReset writes the defaults straight away.
 */
using UnityEngine;
using Xunit;

public class OpcoesVozesTests : Cena
{
    static cenaOpcoesVozes Tela() => Tela<cenaOpcoesVozes>(t =>
    {
        foreach (var slider in new[] { t.sliderSaudacoes, t.sliderDespedidas, t.sliderPassouDoPonto, t.sliderVelocidadeAlta, t.sliderVelocidadeBaixa, t.sliderReclamacoes, t.sliderFreadas })
            slider.maxValue = 600;
    });

    [Fact]
    public void CarregaMudaReseteESalva()
    {
        PlayerPrefs.SetFloat("tmpVozesFreadas", 42);
        var tela = Tela();
        Assert.Equal(42, tela.sliderFreadas.value);
        Assert.Equal(300, tela.sliderDespedidas.value);

        tela.sliderSaudacoes.value = 60;
        tela.clicouVoltar();
        Host.Step();
        Assert.Equal("op som", CenaAtiva);
        Assert.Equal(60, PlayerPrefs.GetFloat("tmpVozesSaudacoes"));

        tela = Tela();
        Assert.Equal(60, tela.sliderSaudacoes.value);
        // Reset writes the defaults immediately: 20 for Saudacoes and 10 for Freadas.
        tela.clicouReset();
        Host.SetPersistentDataPath(pasta);
        Assert.Equal(20, PlayerPrefs.GetFloat("tmpVozesSaudacoes"));
        Assert.Equal(10, PlayerPrefs.GetFloat("tmpVozesFreadas"));
    }
}

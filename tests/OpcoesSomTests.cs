/*
 * Checks that cenaOpcoesSom loads its toggles from PlayerPrefs and saves them when leaving.
 * Leaving for the voices screen also saves, and Escape returns to MenuPrincipal.Cena. With idioma
 * set to "en-US", TraduzCenaOpSom must show English labels.
 */
using UnityEngine;
using Xunit;

public class OpcoesSomTests : Cena
{
    [Fact]
    public void CarregaMudaSalvaEVolta()
    {
        PlayerPrefs.SetString("idioma", "en-US");
        PlayerPrefs.SetInt("somCarros", 0);
        var tela = Tela<cenaOpcoesSom>();
        var traducao = Tela<TraduzCenaOpSom>();
        Assert.Equal("Back", traducao.btVoltar.text);
        // somCarros saved as 0 loads as off, while the unsaved ambience toggle defaults to on.
        Assert.False(tela.opSomCarrosAI.isOn);
        Assert.True(tela.opSomAmbiente.isOn);
        Assert.False(tela.opSomPassMotorista.isOn);

        tela.opSomCarrosAI.isOn = true;
        tela.opSomArDoFreio.isOn = false;
        tela.clicouVoltar();
        Host.Step();
        Assert.Equal(MenuPrincipal.Cena, CenaAtiva);
        Host.SetPersistentDataPath(pasta);
        Assert.Equal(1, PlayerPrefs.GetInt("somCarros"));
        Assert.Equal(0, PlayerPrefs.GetInt("somArDoFreio"));
    }

    [Fact]
    public void VozesAbreOpVozesDepoisDeSalvarEEscVolta()
    {
        var tela = Tela<cenaOpcoesSom>();
        tela.opSomValidadorCatraca.isOn = false;
        // clicouOpcoesVozes saves the toggles before opening "op vozes", so the change is kept
        // when the screen is reopened.
        tela.clicouOpcoesVozes();
        Host.Step();
        Assert.Equal("op vozes", CenaAtiva);
        Assert.Equal(0, PlayerPrefs.GetInt("somValidadorCatraca"));

        tela = Tela<cenaOpcoesSom>();
        Assert.False(tela.opSomValidadorCatraca.isOn);
        // Escape is held for one step and released, and two more steps run before the main menu is
        // active.
        Host.SetKey(KeyCode.Escape, true);
        Host.Step();
        Host.SetKey(KeyCode.Escape, false);
        Host.Step(2);
        Assert.Equal(MenuPrincipal.Cena, CenaAtiva);
    }
}

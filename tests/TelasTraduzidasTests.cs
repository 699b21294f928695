/*
 * Mounts each translated screen component with every public Text field seeded as "pt:" plus its
 * name, then checks that the language saved under idioma rewrites them. Textos collects those
 * fields by reflection in the same order on every mount, so English and Portuguese texts can be
 * paired by position. A single Host.Build inside Monta adds the component, passes it to
 * MenuPrincipal.Liga and seeds the texts.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TelasTraduzidasTests : Cena
{
    static readonly Type[] telas =
    {
        typeof(TraduzCenaBus), typeof(TraduzCenaComprar), typeof(TraduzCenaExtras), typeof(traduzCenaExtras2),
        typeof(TraduzCenaLinha), typeof(TraduzCenaMapa), typeof(TraduzCenaSenha), typeof(TraduzCenaSkin),
        typeof(TraduzCenaSkinPasta), typeof(TraduzCanvasPC), typeof(TraduzCenaOpJogo), typeof(TraduzCenaOpGraficos),
        typeof(traduzCanvasOpVozes), typeof(TraduzCenaOpSom),
    };

    static Text[] Textos(MonoBehaviour tela) =>
        tela.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.GetValue(tela)).OfType<Text>().ToArray();

    static MonoBehaviour Monta(Type tipo)
    {
        MonoBehaviour tela = null;
        Host.Build(() =>
        {
            tela = (MonoBehaviour)new GameObject(tipo.Name).AddComponent(tipo);
            MenuPrincipal.Liga(tela);
            // The pt: marker reveals any text the screen left untouched.
            foreach (var texto in Textos(tela)) texto.text = "pt:" + texto.name;
        });
        return tela;
    }

    [Fact]
    public void CadaTelaMostraOsTextosNoIdiomaSalvo()
    {
        foreach (var tipo in telas)
        {
            PlayerPrefs.SetString("idioma", "en-US");
            var ingles = Textos(Monta(tipo)).Select(t => t.text).ToArray();
            // In English no text may keep the marker or be empty; the type name in the message
            // points to the failing screen.
            Assert.All(ingles, t => Assert.False(t.StartsWith("pt:") || t == "", tipo.Name + ": " + t));
            PlayerPrefs.SetString("idioma", "pt-BR");
            // A second mount in pt-BR must change every text from its English value at the same
            // position.
            Assert.All(Textos(Monta(tipo)).Zip(ingles), p => Assert.NotEqual(p.Second, p.First.text));
        }
        // The loop ends with pt-BR saved, and this static must then read Erro.
        Assert.Equal("Erro", TraduzCenaComprar.txtErroNaCompra);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ExtrasTrocaAsOpcoesDasListasEmIngles()
    {
        PlayerPrefs.SetString("idioma", "en-US");
        var extras = (TraduzCenaExtras)Monta(typeof(TraduzCenaExtras));
        // In English the first passenger option and the environment list's three options must be
        // replaced.
        Assert.Equal("Old (medium)", extras.dropPassageiros.options[0].text);
        Assert.Equal(3, extras.dropTipoAmbiente.options.Count);
    }

    [Fact]
    public void CarregandoMostraAVersao()
    {
        var loading = Tela<TraduzCenaLoading>();
        Assert.Equal("v1.0 (Android)", loading.textoStatus.text);
    }
}

/*
 * Checks which water each value of the "agua" PlayerPrefs key leaves. Agua builds a water object
 * carrying the animated-water script and the simple-water disabler, AguaPC builds one carrying
 * only the PC disabler, and each steps the host once before returning the object.
 */
using UnityEngine;
using Xunit;

public class AguaTests : Cena
{
    GameObject Agua()
    {
        GameObject agua = null;
        Host.Build(() =>
        {
            agua = new GameObject("agua");
            agua.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Water"));
            agua.AddComponent<WaterBasicCYVEVIA>();
            agua.AddComponent<CyveviaDesativaAguaSimples>();
        });
        Host.Step();
        return agua;
    }

    [Fact]
    public void CadaOpcaoDeAguaDeixaAAguaCerta()
    {
        PlayerPrefs.SetInt("agua", 0);
        var simples = Agua();
        // Assert.True on a GameObject uses Unity's bool conversion, so it holds only while the
        // object has not been destroyed.
        Assert.True(simples);
        Assert.Null(simples.GetComponent<WaterBasicCYVEVIA>());
        Assert.Null(simples.GetComponent<CyveviaDesativaAguaSimples>());

        PlayerPrefs.SetInt("agua", 1);
        var animada = Agua();
        Host.Step(10);
        Assert.NotNull(animada.GetComponent<WaterBasicCYVEVIA>());
        Assert.NotEqual(Vector2.zero, animada.GetComponent<Renderer>().sharedMaterial.mainTextureOffset);

        PlayerPrefs.SetInt("agua", 2);
        Assert.False(Agua());
        Assert.True(AguaPC());
        PlayerPrefs.SetInt("agua", 1);
        Assert.False(AguaPC());
    }

    static GameObject AguaPC()
    {
        GameObject agua = null;
        Host.Build(() => agua = new GameObject("aguaPC", typeof(CyveviaDesativaAguaPC)));
        Host.Step();
        return agua;
    }
}

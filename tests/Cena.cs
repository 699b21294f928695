using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and its own persistent data folder, with no saved setting,
/// and with the main menu as scene 0, where the screens return.
/// </summary>
public abstract class Cena : IDisposable
{
    protected readonly string pasta = Path.Combine(Path.GetTempPath(), "cena-" + Guid.NewGuid().ToString("N"));

    protected Cena()
    {
        Host.Reset();
        Host.SetPersistentDataPath(pasta);
        Host.RegisterScene(MenuPrincipal.Cena, MenuPrincipal.Monta);
    }

    public void Dispose()
    {
        Host.Reset();
        Directory.Delete(pasta, true);
    }

    /// <summary>
    /// Builds a screen as its scene holds it: the script on an object with a child for each UI
    /// field; monta sets the scene's own data before Awake runs.
    /// </summary>
    protected static T Tela<T>(Action<T> monta = null) where T : MonoBehaviour
    {
        T tela = null;
        Host.Build(() =>
        {
            tela = new GameObject(typeof(T).Name).AddComponent<T>();
            MenuPrincipal.Liga(tela);
            monta?.Invoke(tela);
        });
        Host.Step();
        return tela;
    }

    /// <summary>The start of a PNG file, as far as its size: enough for Texture2D.LoadImage here.</summary>
    protected static byte[] Png(int largura, int altura)
    {
        var png = new byte[33];
        new byte[] { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52 }.CopyTo(png, 0);
        for (int i = 0; i < 4; i++)
        {
            png[16 + i] = (byte)(largura >> (24 - 8 * i));
            png[20 + i] = (byte)(altura >> (24 - 8 * i));
        }
        png[24] = 8; png[25] = 2;
        return png;
    }

    /// <summary>Presses and releases an input button, and runs a frame after the release.</summary>
    protected static void Aperta(string botao)
    {
        Host.SetButton(botao, true);
        Host.Step();
        Host.SetButton(botao, false);
        Host.Step(2);
    }

    /// <summary>The scene's main camera, tagged MainCamera, with the given components beside its Camera.</summary>
    protected static GameObject CameraPrincipal(params Type[] componentes)
    {
        var camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
        foreach (var componente in componentes) camera.AddComponent(componente);
        return camera;
    }

    protected static string CenaAtiva => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
}

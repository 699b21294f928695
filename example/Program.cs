// The start: does Unity's part for the game's first screen. It builds the main menu as its scene
// holds it, runs frames, presses the menu buttons named on the command line in order and prints
// what the menu shows and which scene each press loads.
//   dotnet run --project example -- TraduzIngles OpcoesAltas
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static readonly string[] preset = { "distanciaVisivel", "maxFPS", "usarSombras", "usarFog", "usarReflexos", "agua", "maxCars", "maxPeds", "maxBuses", "porcentagemPassageiros" };

    public static int Main(string[] botoes)
    {
        Host.SetPersistentDataPath(Path.Combine(Environment.CurrentDirectory, "dados"));
        Host.RegisterScene(MenuPrincipal.Cena, MenuPrincipal.Monta);
        SceneManager.LoadScene(MenuPrincipal.Cena);
        Host.Step();
        Mostra();
        foreach (string botao in botoes)
        {
            MethodInfo metodo = typeof(CYVEVIACanvasStart).GetMethod(botao, Type.EmptyTypes);
            var menu = UnityEngine.Object.FindObjectOfType<CYVEVIACanvasStart>();
            if (metodo == null || menu == null)
            {
                Console.Error.WriteLine(menu == null ? $"{botao}: the menu is not on screen" : $"{botao}: no such menu button");
                return 2;
            }
            metodo.Invoke(menu, null);
            Host.Step();
            Console.WriteLine($"> {botao}: scene \"{SceneManager.GetActiveScene().name}\"");
            if (SceneManager.GetActiveScene().name == MenuPrincipal.Cena) Mostra();
        }
        Host.Quit();
        Console.WriteLine($"Saved settings (quality level {QualitySettings.GetQualityLevel()}):");
        foreach (string chave in preset) Console.WriteLine($"  {chave} = {PlayerPrefs.GetInt(chave, -1)}");
        return 0;
    }

    static void Mostra()
    {
        var traducao = UnityEngine.Object.FindObjectOfType<CYVEVIACanvasEntrada_Translate>();
        var menu = UnityEngine.Object.FindObjectOfType<CYVEVIACanvasStart>();
        Console.WriteLine($"Main menu ({CYVEVIACanvasEntrada_Translate.linguagemDoJogo}, {menu.txtColaborador.text})");
        foreach (FieldInfo campo in typeof(CYVEVIACanvasEntrada_Translate).GetFields())
            if (campo.GetValue(traducao) is Text texto && texto.gameObject.activeInHierarchy)
                Console.WriteLine($"  [{texto.text.Replace("\n", " ")}]");
    }
}

/// <summary>
/// The main menu's scene: a canvas with the menu and its translation, and a child object for each
/// element their fields point at, with the Portuguese texts the scene holds.
/// </summary>
public static class MenuPrincipal
{
    public const string Cena = "cenaInicial";

    static readonly Dictionary<string, string> textos = new Dictionary<string, string>
    {
        { "jogarANoite", "Jogar à Noite" }, { "jogarTempoLocal", "Horário Local" }, { "continuarJogo", "Continuar Jogo" },
        { "iniciarJogo", "Novo\nJogo..." }, { "iniciarJogo2", "Novo Jogo..." }, { "iniciarJogoMod", "Jogar com\nMod..." },
        { "btPatrocine", "Gostando do jogo?\nSeja um patrocinador e\njogue sem anúncios!" }, { "botaoMods", "Mods" },
        { "opcoesSom", "Sons" }, { "opcoesJogo", "Opções da Simulação" }, { "opcoesGraficas", "Opções Gráficas" },
        { "opcoesExtras", "Extras" }, { "opcoesExtras2", "Extras 2" }, { "opcoesConfigBaixas", "Baixa" },
        { "opcoesConfigMedias", "Média" }, { "opcoesConfigAltas", "Alta" }, { "chuva", "Chuva" }, { "downloadPC", "Baixar para PC" },
    };

    public static void Monta()
    {
        var canvas = new GameObject("Canvas");
        Liga(canvas.AddComponent<CYVEVIACanvasStart>(), textos);
        Liga(canvas.AddComponent<CYVEVIACanvasEntrada_Translate>(), textos);
    }

    /// <summary>
    /// Points each public GameObject field, and each field of an engine component such as a Text,
    /// of the script at a new child object named after the field, as the scene's references do; a
    /// Text gets its scene text when one is given.
    /// </summary>
    public static void Liga(MonoBehaviour script, Dictionary<string, string> textosDaCena = null)
    {
        foreach (FieldInfo campo in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            bool ehObjeto = campo.FieldType == typeof(GameObject);
            bool ehDaUnity = typeof(Component).IsAssignableFrom(campo.FieldType) && campo.FieldType.Assembly == typeof(Component).Assembly;
            if (!ehObjeto && !ehDaUnity || campo.GetValue(script) as UnityEngine.Object)
                continue;
            var filho = new GameObject(campo.Name);
            filho.transform.SetParent(script.transform, false);
            if (ehObjeto)
            {
                campo.SetValue(script, filho);
                continue;
            }
            Component elemento = campo.FieldType == typeof(Transform) ? filho.transform : filho.AddComponent(campo.FieldType);
            if (elemento is Text texto && textosDaCena != null && textosDaCena.TryGetValue(campo.Name, out string t))
                texto.text = t;
            campo.SetValue(script, elemento);
        }
    }
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and its own persistent data folder, with no saved setting.
/// </summary>
public abstract class Cena : IDisposable
{
    protected readonly string pasta = Path.Combine(Path.GetTempPath(), "cena-" + Guid.NewGuid().ToString("N"));

    protected Cena()
    {
        Host.Reset();
        Host.SetPersistentDataPath(pasta);
    }

    public void Dispose()
    {
        Host.Reset();
        Directory.Delete(pasta, true);
    }

    protected static T Com<T>(string nome, Transform pai = null) where T : Component
    {
        var go = new GameObject(nome);
        if (pai != null) go.transform.SetParent(pai, false);
        return go.AddComponent<T>();
    }
}

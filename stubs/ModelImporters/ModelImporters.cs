// Plain stand-ins for the runtime model importers _3DSReader (3DS files) and UniFBXImport (FBX
// files): models are not read here; each import gives an empty object named after the file, where
// the scripts look for it.
using System.IO;
using UnityEngine;

public static class _3DSReader
{
    public static string TexturePath;
    public static GameObject Import3DS(string path) => new GameObject(Path.GetFileNameWithoutExtension(path));
}

public class UniFBXImport : MonoBehaviour
{
    public class Paths { public string urlModels, urlTextures, filename; }
    public class Settings { public Paths paths = new Paths(); }
    public Settings setting = new Settings();

    public void Load() => new GameObject(setting.paths.filename);
}

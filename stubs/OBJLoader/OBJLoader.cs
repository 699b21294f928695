// Small working replacement for the OBJLoader asset: reads a Wavefront OBJ file into a GameObject
// named after the file, with a child holding a mesh for each object or group ("o" or "g").
// Faces with more than three corners are split into a fan of triangles. Materials get a blank
// Standard material.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class OBJLoader
{
    public static GameObject LoadOBJFile(string path)
    {
        var root = new GameObject(Path.GetFileNameWithoutExtension(path));
        var positions = new List<Vector3>();
        var uvs = new List<Vector2>();
        string part = "default";
        var vertices = new List<Vector3>();
        var texcoords = new List<Vector2>();
        var triangles = new List<int>();

        void Flush()
        {
            if (triangles.Count == 0) return;
            var child = new GameObject(part);
            child.transform.SetParent(root.transform, false);
            var mesh = new Mesh { name = part, vertices = vertices.ToArray(), uv = texcoords.ToArray(), triangles = triangles.ToArray() };
            mesh.RecalculateBounds();
            mesh.RecalculateNormals();
            child.AddComponent<MeshFilter>().sharedMesh = mesh;
            child.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard"));
            vertices.Clear(); texcoords.Clear(); triangles.Clear();
        }

        float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
        foreach (var raw in File.ReadAllLines(path))
        {
            var p = raw.Trim().Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0) continue;
            switch (p[0])
            {
                case "v": positions.Add(new Vector3(-F(p[1]), F(p[2]), F(p[3]))); break;
                case "vt": uvs.Add(new Vector2(F(p[1]), F(p[2]))); break;
                case "o":
                case "g": Flush(); part = p.Length > 1 ? p[1] : "default"; break;
                case "f":
                    int first = vertices.Count;
                    for (int i = 1; i < p.Length; i++)
                    {
                        var idx = p[i].Split('/');
                        int v = int.Parse(idx[0]);
                        vertices.Add(positions[v < 0 ? positions.Count + v : v - 1]);
                        int t = idx.Length > 1 && idx[1] != "" ? int.Parse(idx[1]) : 0;
                        texcoords.Add(t == 0 ? Vector2.zero : uvs[t < 0 ? uvs.Count + t : t - 1]);
                    }
                    for (int i = first + 1; i + 1 < vertices.Count; i++) triangles.AddRange(new[] { first, i + 1, i });
                    break;
            }
        }
        Flush();
        return root;
    }
}

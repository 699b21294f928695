/*
 * Checks the GPS route and the camera that draws it: rootGPS activates only the line whose name
 * matches the saved entry point, and LineRendererGPS copies its child points into a LineRenderer,
 * refreshing them as they move. A second test checks that the GPS camera switches fog off for its
 * own render and back on afterwards.
 */
using UnityEngine;
using Xunit;

public class GPSTests : Cena
{
    [Fact]
    public void LinhaDoGPSSegueOCaminhoDaLinhaEscolhida()
    {
        PlayerPrefs.SetString("entrypoint", "Terminal");
        GameObject[] linhas = new GameObject[2];
        Host.Build(() =>
        {
            var gps = new GameObject("GPS").AddComponent<rootGPS>();
            for (int l = 0; l < 2; l++)
            {
                linhas[l] = new GameObject(l == 0 ? "Garagem" : "Terminal");
                linhas[l].AddComponent<LineRendererGPS>();
                for (int p = 0; p < 3; p++)
                    new GameObject("ponto" + p).transform.SetParent(linhas[l].transform);
                // The third point of each line is set to x equal to the line index, so the copied
                // position shows which line was read.
                linhas[l].transform.GetChild(2).position = new Vector3(l, 0, 100);
            }
            gps.tdsAsLinhas = linhas;
        });
        Host.Step();
        Assert.False(linhas[0].activeSelf);
        Assert.True(linhas[1].activeSelf);

        Host.Step(150);
        var linha = linhas[1].GetComponent<LineRenderer>();
        Assert.Equal(3, linha.positionCount);
        Assert.Equal(new Vector3(1, 0, 100), linha.GetPosition(2));
        // The drawn line is put on layer 27.
        Assert.Equal(27, linhas[1].layer);

        // Moving a point after the first draw is picked up within another 150 steps.
        linhas[1].transform.GetChild(2).position = new Vector3(5, 0, 5);
        Host.Step(150);
        Assert.Equal(new Vector3(5, 0, 5), linha.GetPosition(2));
    }

    [Fact]
    public void CameraDoGPSDesenhaSemNeblina()
    {
        RenderSettings.fog = true;
        var camera = Tela<camGPSsemFog>();
        camera.SendMessage("OnPreRender");
        Assert.False(RenderSettings.fog);
        camera.SendMessage("OnPostRender");
        Assert.True(RenderSettings.fog);
        // Fog is switched back off so the global render setting does not leak into other tests.
        RenderSettings.fog = false;
    }
}

/*
 * Runs a rain cycle. The saved tahChovendo flag starts light rain, TipoChuva 3 switches to heavy
 * rain, and clearing TahChovendo stops it. Meanwhile the street renderer swaps to the Chuva shader
 * with a _WetMap texture, then gets its own shader back.
 */
using UnityEngine;
using Xunit;

public class ClimaTests : Cena
{
    [Fact]
    public void ChuvaComecaEPara()
    {
        PlayerPrefs.SetInt("tahChovendo", 1);
        var asfalto = new Material(Shader.Find("Standard"));
        // Kept before the build so the last assert can check that this very shader instance
        // returns, not just one with the same name.
        var shaderAsfalto = asfalto.shader;
        Renderer rua = null;
        CyveviaChuva chuva = null;
        try
        {
            Host.Build(() =>
            {
                var camera = CameraPrincipal();
                camera.AddComponent<MEPCONTROL>();
                var materiais = new GameObject("chuva").AddComponent<CyveviaChuvaMaterialsManager>();
                materiais.shaderChuvaTipo1 = Shader.Find("Chuva");
                materiais.texturaChuvaTipo1 = new Texture2D(2, 2);
                chuva = new GameObject("chuvas").AddComponent<CyveviaChuva>();
                MenuPrincipal.Liga(chuva);
                chuva.transform.SetParent(camera.transform);
                rua = new GameObject("rua").AddComponent<MeshRenderer>();
                rua.sharedMaterial = asfalto;
                rua.gameObject.AddComponent<AplicaShaderChuvaRuaTipo1>();
            });
            Host.Step(2);
            Assert.True(MEPCONTROL.TahChovendo);
            Assert.True(chuva.chuvaLeve.activeSelf);
            Assert.False(chuva.chuvaPesada.activeSelf);
            Assert.Equal("Chuva", rua.material.shader.name);
            Assert.NotNull(rua.material.GetTexture("_WetMap"));

            MEPCONTROL.TipoChuva = 3;
            Host.Step();
            Assert.True(chuva.chuvaPesada.activeSelf);
            Assert.False(chuva.chuvaLeve.activeSelf);

            MEPCONTROL.TahChovendo = false;
            Host.Step(510);
            Assert.False(chuva.chuvaPesada.activeSelf);
            Assert.Same(shaderAsfalto, rua.material.shader);
        }
        finally
        {
            // MEPCONTROL's rain settings are static, so they are reset even when an assert fails,
            // keeping other tests from starting in rain.
            MEPCONTROL.TahChovendo = false;
            MEPCONTROL.TipoChuva = 1;
        }
    }
}

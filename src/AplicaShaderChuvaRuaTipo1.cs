/*
 * Swaps a road mesh's materials between dry and wet looks as rain starts and stops. Start picks
 * one of two modes from MEPCONTROL.TemLuzReal, finds the scene's CyveviaChuvaMaterialsManager for
 * the wet shader and textures, records the dry shader and, for the texture mode, the dry maps,
 * then schedules AplicaShaderChuva every 10 seconds. The simple mode swaps in the manager's rain
 * shader, while the texture mode keeps the shader and swaps normal, gloss, height and occlusion
 * maps by MEPCONTROL.TipoChuva, restoring the recorded maps when dry.
 */
using UnityEngine;
using Xefier.Threading.Asynchronous;

public class AplicaShaderChuvaRuaTipo1 : MonoBehaviour {
    /// <summary>
    /// Overwritten in Start from MEPCONTROL.TemLuzReal, so the inspector value has no effect at
    /// runtime.
    /// </summary>
    public CyveviaChuvaMaterialsManager.TipoDeAsfaltoMolhado tipoMolhada; //1=simples material de baixo - 2=materiais cheios
    /// <summary>
    /// Index of the material whose shader and maps are recorded as the dry state; those recorded
    /// values are later applied to all of the mesh's materials.
    /// </summary>
    public int idDoMaterialAsfalto = 0;
    /// <summary>
    /// Dry shader captured in Start; compared with the rain shader and written back when it is not
    /// raining.
    /// </summary>
    private Shader shaderAnterior;
    private Renderer r;
    CyveviaChuvaMaterialsManager scriptCyveviaChuvaMng;
    /// <summary>
    /// Dry-state maps captured in Start for the texture mode and written back when rain stops.
    /// </summary>
    private Texture _BumpMapDefault, _ParallaxMapDefault, _OcclusionMapDefault, _MetallicGlossMapDefault;

    void Start() {
        if (!MEPCONTROL.molharAsfalto) {
            Destroy (this);
        }
        // With real-time lighting the texture-swap mode is used; otherwise the simple shader-swap
        // mode.
        if(MEPCONTROL.TemLuzReal()){
            tipoMolhada = CyveviaChuvaMaterialsManager.TipoDeAsfaltoMolhado.tipoMaterialSoAsfalto;
        }else{
            tipoMolhada = CyveviaChuvaMaterialsManager.TipoDeAsfaltoMolhado.tipoSimples1;
        }
        scriptCyveviaChuvaMng = (CyveviaChuvaMaterialsManager)FindObjectOfType(typeof(CyveviaChuvaMaterialsManager));
        Renderer rendr = GetComponent<Renderer>();
            // Without the manager or a renderer there is nothing to read from, so the component
            // removes itself and returns before scheduling any updates.
            if (scriptCyveviaChuvaMng == null || rendr == null) {
                Destroy (this);
                return;
            }
            try {
                // An out-of-range idDoMaterialAsfalto throws here and the catch skips the rest of
                // this block; the scheduling below still happens.
                shaderAnterior = rendr.materials[idDoMaterialAsfalto].shader;
                if (tipoMolhada == CyveviaChuvaMaterialsManager.TipoDeAsfaltoMolhado.tipoMaterialSoAsfalto){
                    _BumpMapDefault = rendr.materials[idDoMaterialAsfalto].GetTexture("_BumpMap");
                    _MetallicGlossMapDefault = rendr.materials[idDoMaterialAsfalto].GetTexture("_MetallicGlossMap");
                    _ParallaxMapDefault = rendr.materials[idDoMaterialAsfalto].GetTexture("_ParallaxMap");
                    _OcclusionMapDefault = rendr.materials[idDoMaterialAsfalto].GetTexture("_OcclusionMap");
                    // Reading materials gives the renderer its own material instances, so changes
                    // affect only this road object.
                    Material[] materiasRua = GetComponent<MeshRenderer>().materials;
                    foreach(Material Rua in materiasRua){
                        ////DÁ PRA QUALQUER SHADER USAR, FIQUEI PREOCUPADO Q NÃO TIVESSE IGUAL E FICASSE LENTO PRA PEGAR TODOS
                        Rua.EnableKeyword("_BumpMap");
                        Rua.EnableKeyword("_MetallicGlossMap");
                        Rua.EnableKeyword("_GlossMapScale");
                        Rua.EnableKeyword("_ParallaxMap");
                        Rua.EnableKeyword("_Parallax");
                        Rua.EnableKeyword("_OcclusionMap");
                    }
                }
            }catch{}
            // The first run is immediate, then every 10 seconds, so a change in rain shows up
            // within that interval.
            InvokeRepeating("repeteAplicaChuva", 0.0f, 10f);
    }
    void repeteAplicaChuva(){
        // Runs AplicaShaderChuva through Xefier's Async.Run; the method's whole body sits in a
        // try, so any exception there is dropped.
        Async.Run(AplicaShaderChuva);
    }

    void AplicaShaderChuva () {
            try{
            switch(tipoMolhada){
                case CyveviaChuvaMaterialsManager.TipoDeAsfaltoMolhado.tipoSimples1:
                    if (MEPCONTROL.TahChovendo) {
                        // Compares the dry shader recorded in Start, not the current one, so while
                        // raining the rain shader and its settings are reapplied on each 10-second
                        // run.
                        if(shaderAnterior != scriptCyveviaChuvaMng.shaderChuvaTipo1){
                            Material[] materiasRua = GetComponent<MeshRenderer>().materials;
                            foreach(Material Rua in materiasRua){
                                Rua.shader = scriptCyveviaChuvaMng.shaderChuvaTipo1;
                                Rua.SetTexture("_WetMap", scriptCyveviaChuvaMng.texturaChuvaTipo1);
                                Rua.SetColor("_ReflectColor", scriptCyveviaChuvaMng.corReflexoChuvaTipo1);
                                Rua.SetFloat("_Shininess", 5.0f);
                                Rua.SetFloat("_ReflectPower", 0.4f);
                                Rua.SetFloat("_RimPower", 0.5f);
                                Rua.SetFloat("_Glossines", 0.5f);

                            }
                        }
                    }else{
                        // When dry, every material gets the recorded dry shader back; materials
                        // already using it are left alone.
                        Material[] materiasRua = GetComponent<MeshRenderer>().materials;
                        foreach (Material Rua in materiasRua) {
                            if(Rua.shader != shaderAnterior){
                                Rua.shader = shaderAnterior;
                            }
                        }
                    }
                    break;
                case CyveviaChuvaMaterialsManager.TipoDeAsfaltoMolhado.tipoMaterialSoAsfalto:
                    if (MEPCONTROL.TahChovendo) {
                        // TipoChuva 1, 2 and 3 select the manager's matching map sets; case 1 uses
                        // parallax 0.005, cases 2 and 3 use 0.02, and any other value leaves the
                        // maps as they were.
                        switch(MEPCONTROL.TipoChuva){
                            case 1:
                                Material[] materiasRua = GetComponent<MeshRenderer>().materials;
                                foreach(Material Rua in materiasRua){
                                    Rua.SetTexture("_BumpMap",scriptCyveviaChuvaMng.texBumpMap1);
                                    Rua.SetTexture("_MetallicGlossMap",scriptCyveviaChuvaMng.texMetallicGlossMap1);
                                    Rua.SetFloat("_GlossMapScale", 1f);
                                    Rua.SetTexture("_ParallaxMap",scriptCyveviaChuvaMng.texHeightMap1);
                                    Rua.SetFloat("_Parallax", 0.005f);
                                    Rua.SetTexture("_OcclusionMap",scriptCyveviaChuvaMng.texOcclusion1);
                                }
                                break;
                            case 2:
                                Material[] materiasRua2 = GetComponent<MeshRenderer>().materials;
                                foreach(Material Rua in materiasRua2){
                                    Rua.SetTexture("_BumpMap",scriptCyveviaChuvaMng.texBumpMap2);
                                    Rua.SetTexture("_MetallicGlossMap",scriptCyveviaChuvaMng.texMetallicGlossMap2);
                                    Rua.SetFloat("_GlossMapScale", 1f);
                                    Rua.SetTexture("_ParallaxMap",scriptCyveviaChuvaMng.texHeightMap2);
                                    Rua.SetFloat("_Parallax", 0.02f);
                                    Rua.SetTexture("_OcclusionMap",scriptCyveviaChuvaMng.texOcclusion2);
                                }
                                break;
                            case 3:
                                Material[] materiasRua3 = GetComponent<MeshRenderer>().materials;
                                foreach(Material Rua in materiasRua3){
                                    Rua.SetTexture("_BumpMap",scriptCyveviaChuvaMng.texBumpMap3);
                                    Rua.SetTexture("_MetallicGlossMap",scriptCyveviaChuvaMng.texMetallicGlossMap3);
                                    Rua.SetFloat("_GlossMapScale", 1f);
                                    // Set 3 has no height map, so the parallax map is cleared.
                                    Rua.SetTexture("_ParallaxMap",null);
                                    Rua.SetFloat("_Parallax", 0.02f);
                                    Rua.SetTexture("_OcclusionMap",scriptCyveviaChuvaMng.texOcclusion3);
                                }
                                break;
                        }
                    } else {
                        // Dry weather writes back the maps captured in Start on every material,
                        // with gloss scale 0.1 and zero parallax.
                        Material[] materiasRua = GetComponent<MeshRenderer>().materials;
                        foreach (Material Rua in materiasRua) {
                            Rua.SetTexture("_BumpMap",_BumpMapDefault);
                            Rua.SetTexture("_MetallicGlossMap",_MetallicGlossMapDefault);
                            Rua.SetFloat("_GlossMapScale", 0.1f);
                            Rua.SetTexture("_ParallaxMap",_ParallaxMapDefault);
                            Rua.SetFloat("_Parallax", 0.0f);
                            Rua.SetTexture("_OcclusionMap",_OcclusionMapDefault);
                        }
                    }
                    break;
            }
            }catch{}
    }

}

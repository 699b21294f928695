/*
 * Holds, with no behaviour of its own, inspector-set assets for wet surfaces: one simple shader
 * with a texture and reflection colour, and three sets of bump, metallic-gloss, height and
 * occlusion maps under separate headers, plus an enum of two kinds.
 */
using UnityEngine;

public class CyveviaChuvaMaterialsManager : MonoBehaviour {
	public enum TipoDeAsfaltoMolhado{
		tipoSimples1,
		tipoMaterialSoAsfalto
	}
	[Header("Shader mais simples")]
	public Shader shaderChuvaTipo1;
	public Texture2D texturaChuvaTipo1;
	public Color corReflexoChuvaTipo1 = new Color (0.5f, 0.5f, 0.5f);

	[Header("Shader novo Chuva Leve")]
	public Texture2D texBumpMap1;
	public Texture2D texMetallicGlossMap1;
	public Texture2D texHeightMap1;
	public Texture2D texOcclusion1;
	[Header("Shader novo Chuva Media")]
	public Texture2D texBumpMap2;
	public Texture2D texMetallicGlossMap2;
	public Texture2D texHeightMap2;
	public Texture2D texOcclusion2;
	[Header("Shader novo Chuva Pesada")]
	public Texture2D texBumpMap3;
	public Texture2D texMetallicGlossMap3;
	public Texture2D texOcclusion3;
	public Texture2D texHeightMap3;
}

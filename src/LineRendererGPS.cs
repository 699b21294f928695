using UnityEngine;
using System.Collections.Generic;

//Linha do gps - passa pelas posições dos objetos filhos
//A cada 3 segundos, acerta as posições

public class LineRendererGPS : MonoBehaviour
{
    //Guarda o renderer
    LineRenderer linha;

    //Guarda as posições
    List<Vector3> listaPosicoes;

    //Objetos filhos
    Transform[] objFilhos;

    //Ajeita o RENDERER
    void Awake()
    {
        //Adciona o componente de renderer de linha
        linha = gameObject.AddComponent<LineRenderer>();

        //Some a sombra
        linha.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        linha.receiveShadows = false;

        //Usa as posições no mundo
        linha.useWorldSpace = true;

        //Largura da linha
        linha.startWidth = 5.0f;
        linha.endWidth = 5.0f;

        //Camada da linha
        gameObject.layer = 27;

        //Vermelho de alta intensidade
        linha.material = new Material(Shader.Find("Legacy Shaders/Self-Illumin/Diffuse"));
        linha.material.color = Color.red;
    }

    //Depois da definição dos objetos-filhos
    void Start()
    {
        //Monta arrays
        listaPosicoes = new List<Vector3>();
        // Taken once and only for active objects, so children added later are not drawn. Index 0
        // is this object itself.
        objFilhos = GetComponentsInChildren<Transform>();
        // The first refresh runs after 2 s, then every 3 s. The line moves only on a refresh.
        InvokeRepeating("AtualizaLinhas", 2.0f, 3.0f);
    }

    void AtualizaLinhas()
    {
        //Adciona as posições ATUAIS, de 1 até o ultimo já que 0 é o objeto com o componente
        listaPosicoes.Clear();
        for (int a = 1; a < objFilhos.Length; a++)
        {
            // A destroyed child throws here and is skipped, so the line has one point fewer.
            try { listaPosicoes.Add(objFilhos[a].position); } catch { }
        }

        //Quantidade de vértices
        linha.SetVertexCount(listaPosicoes.Count);

        //Passa a quantidade de posições existentes para o mesmo número de vértices existentes
        linha.SetPositions(listaPosicoes.ToArray());
    }

}

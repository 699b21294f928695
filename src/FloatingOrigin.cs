using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Camera))]
public class FloatingOrigin : MonoBehaviour
{
    //Posição da camera, usado apenas para alocação
    public Vector3 cameraPosition;
    //Distância do ponto atual até a origem (em cada eixo)
    public float distanciaDaOrigem;

    //Ativador para origin "floating"
    private bool ativarMovida = true;

    //Distância máxima que será permitida até mover a origem
    private float threshold = 500.0f;

    //Script do carro
    public CYVEVIAControlesBus scriptJogador;

    //Faz disable e enable na caixa do motor, mas faz isso apenas no final do frame
    //Pois o collider continuava colidindo
    private IEnumerator ResetaRigidBodies()
    {
        // Waits for the physics step, so the bodies are released only after the shift and not in
        // the same step that moved them.
        yield return new WaitForFixedUpdate();
        scriptJogador.SetRigidBodiesAsKinematic(false);
        scriptJogador.AcertaUltimaPosicao();
    }

    //Chegando se o floating origin tá desativado (objeto na cena, na webplayer, serve pra testes speed-road) ou ativado
    //Serve pro floating origin
    void Awake()
    {
        // Any object named NoFloatingOrigin in the scene turns the shift off, but the distance is
        // still measured every step.
        ativarMovida = GameObject.Find("NoFloatingOrigin") == null;
        Debug.Log("Floating origin ativado: " + ativarMovida);
    }

    // FixedUpdate para evitar erros de movimento em FPS menores
    void FixedUpdate()
    {
        if (scriptJogador != null)
        {
            //Pega a posição X/Y/Z da camera, zera o Y, e guarda no CameraPosition
            //Como o Y deveria ficar o mesmo margem de erro do floating origin fica mais baixo
            cameraPosition = this.transform.position;
            cameraPosition.y = 0.0f;

            //Guarda a distância do ponto atual (CameraPosition) até a origem (0,0,0)
            distanciaDaOrigem = cameraPosition.magnitude;

            //Se o floating origin tiver desativado, acaba o script aqui
            if (ativarMovida == false)
            {
                return;
            }

            //Não move enquanto estiver carregando/descarregando tiles ou mudando config
            if (GerenciaTiles.contadorCenasCarregando > 0)
            {
                return;
            }

            // The player script can hold the shift back for this step.
            if (!scriptJogador.podeMoverOrigin)
            {
                return;
            }
            //Se a distância passar do limite definido
            //Desativa o movimento do Zump e move o resto do mundo para o CameraPosition
            //ou seja, -500 recebe -CameraPosition, fazendo o jogador parecer que está no mesmo lugar
            //Ah, não mexe em objetos que são filhos de outros
            if (distanciaDaOrigem > threshold)
            {
                //Poderia reajustar somente o jogador mas o jogador não sabe
                //que o mundo está vindo em direção a ele e vai voar longe, na direção do eixo
                scriptJogador.SetRigidBodiesAsKinematic(true);
                Debug.Log("Floating origin: moveu");

                // Only root transforms are shifted, because children follow their parent and
                // shifting them too would move them twice.
                foreach (Transform objFilho in Object.FindObjectsOfType(typeof(Transform)))
                {
                    if (objFilho.parent == null)
                    {
                        // With the camera at (600, 20, 0) the distance is 600, which is over 500,
                        // so every root moves by (-600, 0, 0) and heights never change.
                        objFilho.position -= cameraPosition;
                    }
                }

                //Reativa o movimento do Zump aqui
                //Chama uma IEnumerator para não ser chamado na mesma move da origem e aí insista em colidir
                StartCoroutine(ResetaRigidBodies());
            }
        }
    }
}

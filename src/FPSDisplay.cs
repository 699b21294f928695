using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    float deltaTime = 0.0f;
    UnityEngine.UI.Text texto;
    string textoTemp;
    int msec;
    int fps;

    //Encontrou o bus no update
    public bool jaAchouCtrlBus;

    //Controller do carro do jogador
    public CYVEVIAControlesBus ctrlBus;

    //Guarda a distância até a origem, que é atualizada no FloatingOrigin
    private float distanciaDaOrigem;

    //Script do floating origin
    private FloatingOrigin scriptFloatingOrigin;

    //Guarda a velocidade em string
    string txtVel = string.Empty;

    //Texto do profiler
    string txtProfiler = string.Empty;

    //Texto de distância percorrida
    string txtDistPercorrida = string.Empty;

    //Texto de distância percorrida total
    string txtDistPercorridaTotal = string.Empty;

    //Texto carregando/descarregando
    string txtCarregandoTiles = string.Empty;
    //Texto das cenas
    string textoTilesCarregados = string.Empty;

    void Awake()
    {
        // Needs a UI Text on this same object.
        texto = GetComponent<UnityEngine.UI.Text>();

        //Pega o script do floating origin
        scriptFloatingOrigin = Camera.main.GetComponent<FloatingOrigin>();
    }

    private void AtualizaTextoTiles()
    {
        // Rebuilt every call. Each name is followed by ", ", so scenes a and b give "a, b, ".
        textoTilesCarregados = string.Empty;
        foreach (string cenaAdd in GerenciaTiles.listaDeCenas)
        {
            textoTilesCarregados += cenaAdd + ", ";
        }
    }

    void Update()
    {
        if (MEPCONTROL.mostrarInfo)
        {
            // While paused, both the text and the average stay at their last values.
            if (CyveviaMobileControls.taPausado)
            {
                return;
            }
            // Moving average: each frame moves the estimate 10% toward the new frame time. After
            // 10 ms frames, steady 20 ms frames reach about 19 ms after 22 frames.
            deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
            msec = (int)(deltaTime * 1000.0f);
            // The average starts at zero, so early frames read high. After one 16 ms frame the
            // estimate is 1.6 ms, which shows as 625 fps.
            fps = (int)(1.0f / deltaTime);

            if (jaAchouCtrlBus == false)
            {
                ctrlBus = FindObjectOfType<CYVEVIAControlesBus>();
                jaAchouCtrlBus = ctrlBus != null;
            }

            //Agora pega os valores da velocidade também
            if (jaAchouCtrlBus == true)
            {
                // The cast cuts toward zero, so 59.9 km/h shows as 59.
                txtVel = ((int)ctrlBus.speedkmh).ToString() + " km/h - ";
                txtDistPercorrida = ((int)ctrlBus.distPercorrida).ToString();
                txtDistPercorridaTotal = ((int)ctrlBus.distPercorridaTotal).ToString();
            }

            //Verifica se o script foi achado, se não não tenta dar update da variavel
            if (scriptFloatingOrigin)
            {
                // Otherwise the last value read stays, or zero if none was ever read.
                distanciaDaOrigem = scriptFloatingOrigin.distanciaDaOrigem;
            }

            //Verifica se estão carregando/descarregando tiles ou reajeitando as config
            if (MEPCONTROL.ehMapaContinuo)
            {
                // Outside continuous maps the loading text keeps whatever it last held.
                if (GerenciaTiles.contadorCenasCarregando > 0)
                {
                    txtCarregandoTiles = "Carregando/descarregando cenário... (" + GerenciaTiles.contadorCenasCarregando.ToString() + ")";
                }
                else
                {
                    txtCarregandoTiles = string.Empty;
                }
            }

            //Tudo na mesma string, MS, FPS, GC, etc
            textoTemp = StringOperationUtil.OptimizedStringOperation.i
                        + msec.ToString() + "ms "
                        + fps.ToString() + "fps - "
                        + "GC: " + (int)(System.GC.GetTotalMemory(false) / 1024f) / 1024f + " - RAM: " + SystemInfo.systemMemorySize + "MB - VRAM: " + SystemInfo.graphicsMemorySize + "MB\n"
                        + txtVel + "DO: " + distanciaDaOrigem + " - DP: " + txtDistPercorrida + "m - DPT: " + txtDistPercorridaTotal + "m \n"
                        + txtCarregandoTiles;

            // The scene list and the tile status are added only with extra info on a continuous
            // map.
            if (MEPCONTROL.mostrarInfoExtra && MEPCONTROL.ehMapaContinuo)
            {
                AtualizaTextoTiles();

                textoTemp = StringOperationUtil.OptimizedStringOperation.i + textoTemp + "\n"
                    + textoTilesCarregados + " - " + GerenciaTiles.textoStatusTiles;
            }

            //Ajusta texto
            texto.text = textoTemp;
        }
    }
}

/*
 * Shows a help panel on a UI Text, listing the game's key bindings and live traffic counts, and
 * rebuilds it each frame while MEPCONTROL.mostrarInfo is set. Awake grabs the Text on the same
 * object. Update turns the Text on or off from that flag. When the flag is on, Update rebuilds the
 * string from fixed lines, the car and pedestrian counts and limits read from
 * MEPAI_Traffic_System_Controller statics, and a line chosen by MEPAI_MelhorDetecaoDoPlayer.
 */
using UnityEngine;

//Informações de como funciona o jogo
public class InfoDisplay : MonoBehaviour
{
    //Texto
    UnityEngine.UI.Text texto;
    string textoTemp;

    //Acha e pega o texto 3D
    void Awake()
    {
        // Needs a Text component on this GameObject, since Update uses it on the first frame.
        texto = GetComponent<UnityEngine.UI.Text>();
    }

    void Update()
    {
        //Ativa ou desativa o texto
        texto.enabled = MEPCONTROL.mostrarInfo;

        //Adiciona os números ao texto
        if (MEPCONTROL.mostrarInfo)
        {
            // Assigning here rather than appending resets the string each frame, so the lines
            // never pile up.
            textoTemp = "BUSGAME.EXAMPLE - DEVELOPMENT VERSION (WIP) by Joao Exemplo (JE) - F1/F3/F4: Câmeras (WASD + Shift move na F4; bt direito libera do bus) - TAB: centralizar cam - F12: céu (+SHIFT: aleatório) - F11: dia/noite - F10: chuva";
            textoTemp += "\n0: Mostrar/ocultar isso - 1: reduzir visibilidade (+SHIFT: aumentar) - 2 e 3: campo de visão - 4: visão próxima - F9: luz da rua";
            textoTemp += "\nTotal de carros: " + MEPAI_Traffic_System_Controller.currentCars + "/" + MEPAI_Traffic_System_Controller.maxCars + " 6 e 7: aumentar/reduzir limite (+SHIFT: de 100 em 100) - 8: tirar todos (+SHIFT: zerar)";
            textoTemp += "\nTotal de pedestres: " + MEPAI_Traffic_System_Controller.currentPeds + "/" + MEPAI_Traffic_System_Controller.maxPeds + " F6 e F7: aumentar/reduzir limite (+SHIFT: de 100 em 100) - 8 também tira todos";
            textoTemp += "\nM: Ativar motor - N: neutro - R: ré - Ponto: freio de mão - Letra O: Dirigir com mouse - F5/F6/F7/F8 ou /*-: Portas - Ctrl ou Botão do Meio do Mouse: Girar visualização na cam F1";
            textoTemp += "\nP: Screenshot - Esc: Pausar - Backspace: Alternar veículo - Enter: Recarregar jogo (em caso de bug, colisão, etc) - Alt + F4: Sair - Alt: Ocultar cursor - Page Up/Down: trocar skin";
            // Picks one of two lines, so the panel shows the current state of the PauseBreak
            // toggle.
            if (MEPAI_Traffic_System_Controller.MEPAI_MelhorDetecaoDoPlayer)
            {
                textoTemp += "\nMelhor detecção do ônibus do jogador ativada. Aperte PauseBreak para desativar (ganha fps).";
            }
            else
            {
                textoTemp += "\nMelhor detecção do ônibus do jogador desativada (só vão evitar o player bem de frente, não de lado). Aperte PauseBreak para ativar.";
            }
            textoTemp += "\nVERSÃO DE TESTES - TUDO O QUE VOCÊ VÊ ESTÁ SUJEITO A ALTERAÇÕES (OBJETOS, GRÁFICOS, MAPA ETC)";

            texto.text = textoTemp;
        }
    }
}

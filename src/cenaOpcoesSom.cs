/*
 * Sound options screen with eight toggles, each stored as a 1 or 0 PlayerPrefs key. Awake loads
 * them, and SalvaOpcoes writes all eight and saves. Both ways out save first, so edits survive
 * either route: clicouVoltar, also run by Escape, returns to scene 0, and clicouOpcoesVozes opens
 * the "op vozes" scene. This screen has no reset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class cenaOpcoesSom : MonoBehaviour {


	/// <summary>
	/// Key names differ from these fields: opSomCarrosAI uses somCarros, opSomBarulhosLataria uses
	/// somBatecao and opSomPassMotorista uses somPassageirosComMotorista.
	/// </summary>
	public Toggle opSomAmbiente,opSomCarrosAI,opSomBarulhosLataria,opSomParadaSolicitada,opSomValidadorCatraca,opSomArDoFreio,opSomPassMotorista,opSomPassEntreSi;

    // Use this for initialization
    void Awake(){

        if (PlayerPrefs.GetInt("somAmbiente", 1) == 1) { opSomAmbiente.isOn = true; }
        else { opSomAmbiente.isOn = false; }

        if (PlayerPrefs.GetInt("somCarros", 1) == 1) { opSomCarrosAI.isOn = true; }
        else { opSomCarrosAI.isOn = false; }

        if (PlayerPrefs.GetInt("somBatecao", 1) == 1) { opSomBarulhosLataria.isOn = true; }
        else { opSomBarulhosLataria.isOn = false; }

        if (PlayerPrefs.GetInt("somParadaSolicitada", 1) == 1) { opSomParadaSolicitada.isOn = true; }
        else { opSomParadaSolicitada.isOn = false; }

        if (PlayerPrefs.GetInt("somValidadorCatraca", 1) == 1) { opSomValidadorCatraca.isOn = true; }
        else { opSomValidadorCatraca.isOn = false; }

        if (PlayerPrefs.GetInt("somArDoFreio", 1) == 1) { opSomArDoFreio.isOn = true; }
        else { opSomArDoFreio.isOn = false; }

        if (PlayerPrefs.GetInt("somPassEntreSi", 1) == 1) { opSomPassEntreSi.isOn = true; }
        else { opSomPassEntreSi.isOn = false; }

        // Only this toggle defaults to off when its key is missing; the other seven default to on.
        if (PlayerPrefs.GetInt("somPassageirosComMotorista", 0) == 1) { opSomPassMotorista.isOn = true; }
        else { opSomPassMotorista.isOn = false; }

    }

    // Update is called once per frame
    public void Update(){
        // Escape on release saves and goes back to scene 0.
        if(Input.GetKeyUp(KeyCode.Escape)){
            clicouVoltar();
        }
    }

    public void clicouVoltar(){
        SalvaOpcoes();
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Writes the same keys Awake reads; each key is independent, so the order of the blocks does
    /// not matter.
    /// </summary>
    private void SalvaOpcoes() {
        if (opSomAmbiente.isOn == true) {
            PlayerPrefs.SetInt("somAmbiente", 1);
        } else {
            PlayerPrefs.SetInt("somAmbiente", 0);
        }

        if (opSomCarrosAI.isOn == true) {
            PlayerPrefs.SetInt("somCarros", 1);
        } else {
            PlayerPrefs.SetInt("somCarros", 0);
        }

        if (opSomBarulhosLataria.isOn == true) {
            PlayerPrefs.SetInt("somBatecao", 1);
        } else {
            PlayerPrefs.SetInt("somBatecao", 0);
        }

        if (opSomParadaSolicitada.isOn == true) {
            PlayerPrefs.SetInt("somParadaSolicitada", 1);
        } else {
            PlayerPrefs.SetInt("somParadaSolicitada", 0);
        }

        if (opSomValidadorCatraca.isOn == true) {
            PlayerPrefs.SetInt("somValidadorCatraca", 1);
        } else {
            PlayerPrefs.SetInt("somValidadorCatraca", 0);
        }

        if (opSomArDoFreio.isOn == true) {
            PlayerPrefs.SetInt("somArDoFreio", 1);
        } else {
            PlayerPrefs.SetInt("somArDoFreio", 0);
        }

        if (opSomPassMotorista.isOn == true) {
            PlayerPrefs.SetInt("somPassageirosComMotorista", 1);
        } else {
            PlayerPrefs.SetInt("somPassageirosComMotorista", 0);
        }

        if (opSomPassEntreSi.isOn == true) {
            PlayerPrefs.SetInt("somPassEntreSi", 1);
        } else {
            PlayerPrefs.SetInt("somPassEntreSi", 0);
        }

        // Both exits depend on this Save running before their scene load.
        PlayerPrefs.Save();
    }

    public void clicouOpcoesVozes() {
        SalvaOpcoes();
        // Loads by scene name; the voice screen's clicouVoltar comes back to "op som", so the
        // player returns here.
        SceneManager.LoadScene("op vozes");
     }
}

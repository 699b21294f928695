/*
 * Game options screen for traffic counts, two percentages and several on/off features, using a
 * load, edit and save cycle. Awake fills the controls from PlayerPrefs, and ResetaOpcoes restores
 * defaults in the controls only. clicouVoltar, also run by Escape, stores everything, saves and
 * returns to scene 0. Several keys differ from the field names: maxCarros uses maxCars,
 * maxPedestres uses maxPeds, otimizar3DInterno uses otimizarF1 and porcentagemCarrosEst uses
 * porcentagemCarrosEstacionados. The defaults in Awake and in ResetaOpcoes are written separately
 * and must be kept equal by hand.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class cenaOpcoesJogo : MonoBehaviour {


	public InputField maxCarros, maxPedestres, maxOnibus,porcentagemPassageiros,porcentagemCarrosEst;
    public Toggle retrovisorEsq;
    public Toggle retrovisorDir;
    public Toggle retrovisorMeio;
    public Toggle onibusEstacionados;
    public Toggle otimizar3DInterno;
    public Toggle otimizarEspelhos;
    public Toggle travaDasPortas, cabecaMove;

    // Use this for initialization
    void Awake(){

        // Defaults are 10 cars, 10 pedestrians, 3 buses, 25 for passengers and 90 for parked cars;
        // no range is checked on load or save.
        maxCarros.text = PlayerPrefs.GetInt("maxCars",10).ToString();
        maxPedestres.text = PlayerPrefs.GetInt("maxPeds",10).ToString();
        maxOnibus.text = PlayerPrefs.GetInt("maxBuses",3).ToString();
        porcentagemPassageiros.text = PlayerPrefs.GetInt("porcentagemPassageiros",25).ToString();
        porcentagemCarrosEst.text = PlayerPrefs.GetInt("porcentagemCarrosEstacionados",90).ToString();

        // The three mirrors and parked buses default to off (0), while the four toggles from
        // otimizarF1 onward default to on (1). Any stored value other than 1 reads as off.
        if (PlayerPrefs.GetInt("retrovisorEsq", 0) == 1) { retrovisorEsq.isOn = true; }
        else { retrovisorEsq.isOn = false; }

        if (PlayerPrefs.GetInt("retrovisorDir", 0) == 1) { retrovisorDir.isOn = true; }
        else { retrovisorDir.isOn = false; }

        if (PlayerPrefs.GetInt("retrovisorMeio", 0) == 1) { retrovisorMeio.isOn = true; }
        else { retrovisorMeio.isOn = false; }

        if (PlayerPrefs.GetInt("onibusEstacionados", 0) == 1) { onibusEstacionados.isOn = true; }
        else { onibusEstacionados.isOn = false; }

        if (PlayerPrefs.GetInt("otimizarF1", 1) == 1) { otimizar3DInterno.isOn = true; }
        else { otimizar3DInterno.isOn = false; }

        if (PlayerPrefs.GetInt("otimizarEspelhos", 1) == 1) { otimizarEspelhos.isOn = true; }
        else { otimizarEspelhos.isOn = false; }

        if (PlayerPrefs.GetInt("travaDasPortas", 1) == 1) { travaDasPortas.isOn = true; }
        else { travaDasPortas.isOn = false; }

        if (PlayerPrefs.GetInt("cabecaMove", 1) == 1) { cabecaMove.isOn = true; }
        else { cabecaMove.isOn = false; }
    }

    // Update is called once per frame
    public void Update(){
        // Escape on release saves and leaves the same way as the back button.
        if(Input.GetKeyUp(KeyCode.Escape)){
            clicouVoltar();
        }
    }

    /// <summary>
    /// Only the controls change here; nothing is stored until clicouVoltar runs.
    /// </summary>
    public void ResetaOpcoes(){

        maxCarros.text = "10";
        maxPedestres.text = "10";
        maxOnibus.text = "3";
        porcentagemPassageiros.text = "25";
        porcentagemCarrosEst.text = "90";

        retrovisorEsq.isOn = false;
        retrovisorDir.isOn = false;
        retrovisorMeio.isOn = false;
        onibusEstacionados.isOn = false;
        otimizar3DInterno.isOn = true;
        otimizarEspelhos.isOn = true;
        travaDasPortas.isOn = true;
        cabecaMove.isOn = true;
    }

    public void clicouVoltar(){

        // The text is parsed as it stands, so "-5" is stored as -5, while empty or non-numeric
        // text throws. That stops the method before Save and the scene load.
        PlayerPrefs.SetInt("maxCars",int.Parse(maxCarros.text));
        PlayerPrefs.SetInt("maxPeds",int.Parse(maxPedestres.text));
        PlayerPrefs.SetInt("maxBuses",int.Parse(maxOnibus.text));
        PlayerPrefs.SetInt("porcentagemPassageiros",int.Parse(porcentagemPassageiros.text));
        PlayerPrefs.SetInt("porcentagemCarrosEstacionados",int.Parse(porcentagemCarrosEst.text));

        if(retrovisorEsq.isOn == true){
            PlayerPrefs.SetInt("retrovisorEsq",1);
        }else{
            PlayerPrefs.SetInt("retrovisorEsq",0);
        }

        if(retrovisorDir.isOn == true){
            PlayerPrefs.SetInt("retrovisorDir",1);
        }else{
            PlayerPrefs.SetInt("retrovisorDir",0);
        }

        if(retrovisorMeio.isOn == true){
            PlayerPrefs.SetInt("retrovisorMeio",1);
        }else{
            PlayerPrefs.SetInt("retrovisorMeio",0);
        }

        // desativaBusaoEstacionado destroys its object on Awake when this key is 0, so turning the
        // toggle off removes parked buses in later scenes.
        if(onibusEstacionados.isOn == true){
            PlayerPrefs.SetInt("onibusEstacionados",1);
        }else{
            PlayerPrefs.SetInt("onibusEstacionados",0);
        }

        // Stored under otimizarF1, the key Awake reads for this toggle.
        if(otimizar3DInterno.isOn == true){
            PlayerPrefs.SetInt("otimizarF1",1);
        }else{
            PlayerPrefs.SetInt("otimizarF1",0);
        }

        if(otimizarEspelhos.isOn == true){
            PlayerPrefs.SetInt("otimizarEspelhos",1);
        }else{
            PlayerPrefs.SetInt("otimizarEspelhos",0);
        }

        if(travaDasPortas.isOn == true){
            PlayerPrefs.SetInt("travaDasPortas",1);
        }else{
            PlayerPrefs.SetInt("travaDasPortas",0);
        }

        if(cabecaMove.isOn == true){
            PlayerPrefs.SetInt("cabecaMove",1);
        }else{
            PlayerPrefs.SetInt("cabecaMove",0);
        }

        PlayerPrefs.Save();

        // Returns to the scene at build index 0 after the keys are saved.
        SceneManager.LoadScene(0);
    }
}

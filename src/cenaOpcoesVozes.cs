/*
 * Voice options screen with seven sliders whose float values are stored under tmpVozes keys. Awake
 * loads them through CarregaOpcoes, using the def fields as fallbacks. clicouVoltar, also run by
 * Escape, saves and goes back to the "op som" scene rather than scene 0. clicouReset restores the
 * defaults and saves at once, unlike the resets on the other options screens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class cenaOpcoesVozes : MonoBehaviour {

	public Slider sliderSaudacoes, sliderDespedidas,sliderPassouDoPonto, sliderVelocidadeAlta, sliderVelocidadeBaixa, sliderReclamacoes, sliderFreadas;

    /// <summary>
    /// These serve both as fallbacks for missing keys and as reset values, so changing one here
    /// changes both; Despedidas, for example, falls back to 300.
    /// </summary>
    private float defSaudacoes = 20, defDespedidas = 300, defPassouDoPonto = 5, defVelocidadeAlta = 25, defVelocidadeBaixa = 25, defReclamacoes = 20, defFreadas = 10;


    // Use this for initialization
    void Awake(){

        CarregaOpcoes();

    }

    // Update is called once per frame
    public void Update(){
        if(Input.GetKeyUp(KeyCode.Escape)){
            clicouVoltar();
        }
    }

    private void CarregaOpcoes() {

        // Slider.value clamps to the range set on the slider in the scene. A stored or default
        // value outside that range becomes the nearest limit, and SalvaOpcoes writes back that
        // clamped value.
        sliderSaudacoes.value = PlayerPrefs.GetFloat("tmpVozesSaudacoes", defSaudacoes);

        sliderDespedidas.value = PlayerPrefs.GetFloat("tmpVozesDespedidas", defDespedidas);

        sliderPassouDoPonto.value = PlayerPrefs.GetFloat("tmpVozesPassouDoPonto", defPassouDoPonto);

        sliderVelocidadeAlta.value = PlayerPrefs.GetFloat("tmpVozesVelocidadeAlta", defVelocidadeAlta);

        sliderVelocidadeBaixa.value = PlayerPrefs.GetFloat("tmpVozesVelocidadeBaixa", defVelocidadeBaixa);

        sliderReclamacoes.value = PlayerPrefs.GetFloat("tmpVozesReclamacoes", defReclamacoes);

        sliderFreadas.value = PlayerPrefs.GetFloat("tmpVozesFreadas", defFreadas);
        
    }

    private void SalvaOpcoes() {

        PlayerPrefs.SetFloat("tmpVozesSaudacoes", sliderSaudacoes.value);

        PlayerPrefs.SetFloat("tmpVozesDespedidas", sliderDespedidas.value);

        PlayerPrefs.SetFloat("tmpVozesPassouDoPonto", sliderPassouDoPonto.value);

        PlayerPrefs.SetFloat("tmpVozesVelocidadeAlta", sliderVelocidadeAlta.value);

        PlayerPrefs.SetFloat("tmpVozesVelocidadeBaixa", sliderVelocidadeBaixa.value);

        PlayerPrefs.SetFloat("tmpVozesReclamacoes", sliderReclamacoes.value);

        PlayerPrefs.SetFloat("tmpVozesFreadas", sliderFreadas.value);

        // Writes to disk so the values survive the scene change that follows in clicouVoltar.
        PlayerPrefs.Save();
    }

    public void clicouVoltar() {
        SalvaOpcoes();
        // Returns to the sound options scene by name, since this screen is opened from there.
        SceneManager.LoadScene("op som");
    }


    public void clicouReset() {
        sliderSaudacoes.value = defSaudacoes;
        sliderDespedidas.value = defDespedidas;
        sliderPassouDoPonto.value = defPassouDoPonto;
        sliderVelocidadeAlta.value = defVelocidadeAlta;
        sliderVelocidadeBaixa.value = defVelocidadeBaixa;
        sliderReclamacoes.value = defReclamacoes;
        sliderFreadas.value = defFreadas;

        // Saving here makes the reset permanent even if the player leaves some other way than
        // clicouVoltar.
        SalvaOpcoes();

    }
}

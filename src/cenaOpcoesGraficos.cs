/*
 * Graphics options screen. Awake copies stored PlayerPrefs values into input fields, toggles and
 * dropdowns, and the player edits them. clicouVoltar, also run by Escape, writes them back as
 * integers, saves them and loads scene index 0. Every on/off setting is stored as 1 or 0, and a
 * stored value other than 1 reads as off. ResetaOpcoes changes only the controls, so its defaults
 * reach storage only when clicouVoltar runs afterwards. AlterarQualidade applies a Unity quality
 * level at once and stores nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class cenaOpcoesGraficos : MonoBehaviour {


	public InputField distanciaVisivel, maxFPS;
	public Toggle checaSombras;
	public Toggle checaSombrasNoite;
	public Dropdown resolucao, agua;
	public Toggle usarFog;
    public Toggle usarAntialiasing;
    public Toggle usarParticulas;
    public Toggle usarReflexos;
    public Toggle usarAmbientOcclusion;

    public Button[] botoesQualidade;

    // Use this for initialization
    void Awake(){

        // Missing keys fall back to the same defaults ResetaOpcoes uses: 30 FPS, distance 150,
        // resolution 0, water 1, all toggles off.
        maxFPS.text = PlayerPrefs.GetInt("maxFPS",30).ToString();

        distanciaVisivel.text = PlayerPrefs.GetInt("distanciaVisivel",150).ToString();
        if (PlayerPrefs.GetInt("usarSombras", 0) == 1) { checaSombras.isOn = true; }
        else { checaSombras.isOn = false; }
        if (PlayerPrefs.GetInt("usarSombrasDeNoite", 0) == 1) { checaSombrasNoite.isOn = true; }
        else { checaSombrasNoite.isOn = false; }
        resolucao.value = PlayerPrefs.GetInt("resolucao",0);
        agua.value = PlayerPrefs.GetInt("agua",1);

        if (PlayerPrefs.GetInt("usarFog", 0) == 1) { usarFog.isOn = true; }
        else { usarFog.isOn = false; }
        if (PlayerPrefs.GetInt("usarAntialiasing", 0) == 1) { usarAntialiasing.isOn = true; }
        else { usarAntialiasing.isOn = false; }
        if (PlayerPrefs.GetInt("particulasJogador", 0) == 1) { usarParticulas.isOn = true; }
        else { usarParticulas.isOn = false; }
        if (PlayerPrefs.GetInt("usarReflexos", 0) == 1) { usarReflexos.isOn = true; }
        else { usarReflexos.isOn = false; }
        if (PlayerPrefs.GetInt("usarAO", 0) == 1) { usarAmbientOcclusion.isOn = true; }
        else { usarAmbientOcclusion.isOn = false; }

        // This runs after the stored values are loaded, so these three toggles always open off and
        // locked, whatever was saved. With them off, clicouVoltar writes 0 for usarAO,
        // usarSombrasDeNoite and usarFog.
        usarAmbientOcclusion.isOn = false;
        usarAmbientOcclusion.interactable = false;
        checaSombrasNoite.isOn = false;
        checaSombrasNoite.interactable = false;
        usarFog.isOn = false;
        usarFog.interactable = false;

    }

    // Update is called once per frame
    public void Update(){
        // GetKeyUp fires once, on release, so Escape saves and leaves exactly as the back button
        // does.
        if(Input.GetKeyUp(KeyCode.Escape)){
            clicouVoltar();
        }
    }

    public void ResetaOpcoes(){

        distanciaVisivel.text = "150";
        maxFPS.text = "30";

        checaSombras.isOn = false;
        checaSombrasNoite.isOn = false;
        resolucao.value = 0;
        agua.value = 1;
        usarFog.isOn = false;
        usarAntialiasing.isOn = false;
        usarParticulas.isOn = false;
        usarReflexos.isOn = false;
        usarAmbientOcclusion.isOn = false;

    }

    public void clicouVoltar(){

        // int.Parse throws a FormatException on empty or non-numeric text such as "" or "abc".
        // When that happens, the rest of the method, including Save and the scene load, does not
        // run.
        PlayerPrefs.SetInt("distanciaVisivel",int.Parse(distanciaVisivel.text));
        PlayerPrefs.SetInt("maxFPS",int.Parse(maxFPS.text));
        
        PlayerPrefs.SetInt("resolucao",resolucao.value);
        PlayerPrefs.SetInt("agua",agua.value);
        // tipoRender is written as 0 on every save; no control on this screen sets it.
        PlayerPrefs.SetInt("tipoRender",0);

        if(checaSombras.isOn == true){
            PlayerPrefs.SetInt("usarSombras",1);
        }else{
            PlayerPrefs.SetInt("usarSombras",0);
        }

        if(checaSombrasNoite.isOn == true){
            PlayerPrefs.SetInt("usarSombrasDeNoite",1);
        }else{
            PlayerPrefs.SetInt("usarSombrasDeNoite",0);
        }

        if(usarAntialiasing.isOn == true){
            PlayerPrefs.SetInt("usarAntialiasing",1);
        }else{
            PlayerPrefs.SetInt("usarAntialiasing",0);
        }

        if(usarFog.isOn == true){
            PlayerPrefs.SetInt("usarFog",1);
        }else{
            PlayerPrefs.SetInt("usarFog",0);
        }

        if(usarParticulas.isOn == true){
            PlayerPrefs.SetInt("particulasJogador",1);
        }else{
            PlayerPrefs.SetInt("particulasJogador",0);
        }

        if(usarReflexos.isOn == true){
            PlayerPrefs.SetInt("usarReflexos",1);
        }else{
            PlayerPrefs.SetInt("usarReflexos",0);
        }

        if(usarAmbientOcclusion.isOn == true){
            PlayerPrefs.SetInt("usarAO",1);
        }else{
            PlayerPrefs.SetInt("usarAO",0);
        }

        // Flushes the keys to disk before the scene change.
        PlayerPrefs.Save();

        SceneManager.LoadScene(0);

    }

    /// <summary>
    /// valor is an index into the project's quality levels; the change applies immediately and is
    /// not written to PlayerPrefs.
    /// </summary>
    public void AlterarQualidade(int valor){
        QualitySettings.SetQualityLevel(valor);
    }
}

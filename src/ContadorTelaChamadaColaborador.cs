/*
 * Shows a waiting screen with a message and a progress slider, then asks
 * ProtonConstantes.CarregaMapaCerto to load the map. The request fires after a random wait, or
 * earlier on a mouse click, Escape, Return or Space. Awake picks the wait and sizes the slider;
 * Start's coroutine then waits on it, and Update fills the slider with elapsed time. The
 * jaMandouAbrir flag keeps the load request to a single call even when both triggers fire.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ContadorTelaChamadaColaborador : MonoBehaviour
{
    public Text textoAviso;
    public Slider slider;
    private float contadorSegundos = 0;
    private bool jaMandouAbrir = false;
    private float maxSegundosAEsperar = 30;


    void Awake()
    {
        // A missing idioma key counts as en-US; any other language code leaves textoAviso with the
        // text set in the scene.
        AplicaTraducao(PlayerPrefs.GetString("idioma", "en-US"));
        // Awake runs before Start, so the coroutine waits this random 20 to 85 seconds rather than
        // the 30 default.
        maxSegundosAEsperar = Random.Range(20f, 85f);

        try {
            slider.value = 0;
            slider.maxValue = maxSegundosAEsperar;
        } catch { }
    }

    IEnumerator Start()
    {
        yield return new WaitForSeconds(maxSegundosAEsperar);
        Abre();
    }

    void Abre()
    {
        if (!jaMandouAbrir)
        {
            jaMandouAbrir = true;
            ProtonConstantes.CarregaMapaCerto();
        }
    }

    void AplicaTraducao(string lang)
    {
        try
        {
            if (lang.Equals("en-US"))
            {
                try { textoAviso.text = "Please, read this message and wait a few seconds.\nTHIS GAME IS FREE, but it needs your help to continue receiving improvements. It is made with a very low budget, without a huge sponsor. Players are the sponsors.\n\nThe selected bus is being ofered first for donors as a way of saying THANK YOU VERY MUCH. If you like this game, please become a L2 or L3 donor to remove this message. Donation is made once and is valid forever in this game!\n\nIn some months this message will be removed for everybody. You'll see the evolution of this project. Many new things are possible only with this help, that supports the development process and new models. These donations are not profit, they just help keeping the development costs covered. This way this game can be free for everybody, being a truly different project."; } catch { }
            }
        }
        catch { }
    }


    void Update() {
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space))
        {
            Abre();
        }

        contadorSegundos += Time.deltaTime;

        try
        {
            // Past the wait the slider stays full: at 40 s elapsed with a 35 s wait it shows 35.
            if (contadorSegundos >= slider.maxValue)
            { slider.value = slider.maxValue; }
            else { slider.value = contadorSegundos; }
        }
        catch { }
    }
}

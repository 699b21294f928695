/*
 * Replaces four settings-screen labels with English text in Awake when the saved language is
 * en-US, which is also the default when none is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class traduzCenaExtras2 : MonoBehaviour
{

    public Text btVoltar, textoInverterPedaisAceleradorEmbreagemT, textoUsarTurboAudioSource, multiplicadorFreio;
    void Awake()
    {
        AplicaTraducao(PlayerPrefs.GetString("idioma", "en-US"));
    }

    void AplicaTraducao(string lang)
    {
        if (lang.Equals("en-US"))
        {
            // All four assignments share one try, so an unassigned label stops the labels after it
            // from being set.
            try
            {
                btVoltar.text = "Back";
                textoInverterPedaisAceleradorEmbreagemT.text = "Invert throttle/clutch on Thrustmaster";
                textoUsarTurboAudioSource.text = "Use extra sound while in high RPM on some buses";
                multiplicadorFreio.text = "Brake multiplier on hard pedal (G29/920):";
            }
            catch { }
        }
    }
}

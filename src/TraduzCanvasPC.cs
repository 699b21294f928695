/*
 * Puts English captions on a PC menu canvas's labels in Awake, but only when the saved "idioma"
 * preference is en-US, which is also the default when none is saved. For any other value the
 * labels keep the text they already have.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCanvasPC : MonoBehaviour {
    public Text Entrada, Letreiros, Controles, HoraEClima, Sair, Teclado, Mouse, TecladoNumerico, MouseETeclado, VolanteLogitech, VolanteThrustmaster, VolanteGenerico, SensibilidadeTeclado, SeuOnibus, AjusteDoBanco;
	void Awake () {
		// With no saved preference, GetString returns "en-US", so the English captions apply.
		AplicaTraducao (PlayerPrefs.GetString ("idioma", "en-US"));
	}
	
	void AplicaTraducao (string lang) {
		if (lang.Equals ("en-US")) {
			// All the assignments share one try, so if a Text field is unassigned, the exception
			// skips every label after it without any message.
			try {
                Entrada.text = "Start Screen";
                Letreiros.text = "Destination";
                Controles.text = "Controls";
                HoraEClima.text = "Time and Date";
                Sair.text = "Exit Game";
                Teclado.text = "Keyboard";
                Mouse.text = "Mouse";
                TecladoNumerico.text = "Numeric Keypad";
                MouseETeclado.text = "Mouse + Keyboard";
                VolanteLogitech.text = "St Wheel Logitech";
                VolanteThrustmaster.text = "St Thrustmaster";
                VolanteGenerico.text = "Generic St Wheel";
                SensibilidadeTeclado.text = "Keyboard Sens.";
                SeuOnibus.text = "Your Bus";
                AjusteDoBanco.text = "Seat Adjustment";
            } catch { }
        }
	}
}

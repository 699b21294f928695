/*
 * Runs typed console commands from an InputField while CyveviaCanvasPC.consoleAtivo is set. Update
 * watches Enter and Escape, VaiComando matches the trimmed text against fixed commands that switch
 * the main camera's post-processing profile or the scene fog, and the console is closed by
 * clearing that shared flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class CyveviaConsole : MonoBehaviour {
	public InputField txtField;
	UnityEngine.PostProcessing.PostProcessingBehaviour scriptEfeitos;
	

	void Awake(){
		if (txtField == null) {
			txtField = GetComponent<InputField>();
		}
	}
	void OnEnable(){
		try{
			// Focuses the field on each enable so typing goes straight in; errors such as an unset
			// field are ignored.
			txtField.Select();
			txtField.ActivateInputField();
		}catch{
		}
	}
	void VaiComando(bool manterNaTela){
		string comandoCompleto = txtField.text.Trim();
		try{
			// Exact match only; unknown text does nothing, and the field's text is not cleared
			// afterwards.
			switch (comandoCompleto) {
			case "e0": //disable
				scriptEfeitos = Camera.main.gameObject.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>();
				if (scriptEfeitos != null) {
					scriptEfeitos.profile = null;
				}
				break;
			case "e1": //efeitosfog
				scriptEfeitos = Camera.main.gameObject.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>();
				if (scriptEfeitos == null) {
					// Adds the component when missing so the loaded profile can be applied.
					scriptEfeitos = Camera.main.gameObject.AddComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>();
				}
				scriptEfeitos.profile = Resources.Load("efeitos") as UnityEngine.PostProcessing.PostProcessingProfile;
				break;
			case "e2": //efeitosenviro
				scriptEfeitos = Camera.main.gameObject.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>();
				if (scriptEfeitos == null) {
					scriptEfeitos = Camera.main.gameObject.AddComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>();
				}
				scriptEfeitos.profile = Resources.Load("efeitosEnviro") as UnityEngine.PostProcessing.PostProcessingProfile;
				break;
			case "fog on":
				RenderSettings.fog = true;
				break;
			case "fog off":
				RenderSettings.fog = false;
				break;
			default:
				break;
			}
		}catch{
		}
		if (!manterNaTela) {
			CyveviaCanvasPC.consoleAtivo = false;
		}
	}
	void Update(){
		if (!CyveviaCanvasPC.consoleAtivo) {
			return;
		}
		if (Input.GetKeyUp (KeyCode.Return) || Input.GetKeyUp (KeyCode.KeypadEnter)) {
			// With the modifier key held the console stays open after the command runs.
			VaiComando (MEPCONTROL.apertandoTeclaModificadoraGeral ());//ctrl ou shift
		} else if (Input.GetKeyUp (KeyCode.Escape)) {
			CyveviaCanvasPC.consoleAtivo = false;
		}
	}
}

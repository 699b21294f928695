/*
 * PC overlay canvas that is shown only while MEPCONTROL.apertandoAlt holds; its submenus close
 * when Alt is released. Its buttons forward to CyveviaMobileControls, each passing its own
 * control-scheme number. The driving buttons switch between the keyboard input script and the
 * wheel device script found in the scene. Pause toggles the console through the static
 * consoleAtivo, and the master volume is loaded from and saved to PlayerPrefs.
 */
using EVP;
using System;
using UnityEngine;
using UnityEngine.UI;

public class CyveviaCanvasPC : MonoBehaviour
{
	public GameObject objConsole;

	public Slider sliderVolume;

	public GameObject canvasPCGeral;

	public Sprite imgBotaoNormal;

	public Sprite imgBotaoAtivado;

	public GameObject[] tdsMenusAbertos;

	public GameObject menuControles;

	public GameObject menuAjustesBusao;

	private CyveviaMobileControls scriptCyveviaMobileCtrl;

	private VPStandardInputCyvevia scriptControleVPPCyveviaTeclado;

	private VPDeviceInput scriptControleVolante;

	/// <summary>
	/// Static, so the console state is shared by every instance of this canvas.
	/// </summary>
	public static bool consoleAtivo = false;

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Pause))
		{
			clicouConsole();
		}
		if (canvasPCGeral.activeInHierarchy)
		{
			if (!MEPCONTROL.apertandoAlt)
			{
				canvasPCGeral.SetActive(false);
				ResetaMenus();
			}
		}
		else if (MEPCONTROL.apertandoAlt)
		{
			canvasPCGeral.SetActive(true);
		}
		// Hides the console if something else showed it while consoleAtivo is false.
		if (!consoleAtivo && objConsole.activeInHierarchy)
		{
			objConsole.SetActive(false);
		}
	}

	/// <summary>
	/// menosEsse is left alone so the caller can then toggle it from its current state.
	/// </summary>
	private void ResetaMenus(GameObject menosEsse = null)
	{
		foreach (GameObject menu in tdsMenusAbertos)
		{
			if (menu != menosEsse)
			{
				menu.SetActive(false);
			}
		}
	}

	public void AtivaControleVolanteNoStartup()
	{
		switch (CyveviaMobileControls.tipoControleEscolhido)
		{
		// Only the two wheel choices need setup at start; any other scheme is left as it is.
		case CyveviaMobileControls.tdsControles.volanteLogitech:
			clicouBotaoControleVolante(0);
			break;
		case CyveviaMobileControls.tdsControles.volanteThrustmaster:
			clicouBotaoControleVolante(1);
			break;
		}
	}

	private void Awake()
	{
		scriptCyveviaMobileCtrl = (CyveviaMobileControls)UnityEngine.Object.FindObjectOfType(typeof(CyveviaMobileControls));
		if (scriptCyveviaMobileCtrl == null)
		{
			// Later button handlers use this reference without checking it.
			Debug.LogError("CanvasPC nao achou o CyveviaMobileControls na cena!!!");
		}
		ResetaMenus();
	}

	private void Start()
	{
		// Falls back to the current listener volume when no value was saved.
		AudioListener.volume = PlayerPrefs.GetFloat("volume", AudioListener.volume);
		sliderVolume.value = AudioListener.volume;
		AtivaControleVolanteNoStartup();
	}

	private void OnDestroy()
	{
		// Volume reaches PlayerPrefs only here, not on each slider change.
		PlayerPrefs.SetFloat("volume", AudioListener.volume);
	}

	public void sliderVolumeAlterou()
	{
		AudioListener.volume = sliderVolume.value;
	}

	public void clicouBotaoControles()
	{
		ResetaMenus(menuControles);
		menuControles.SetActive(!menuControles.activeInHierarchy);
	}

	public void clicouBotaoAjustesBusao()
	{
		ResetaMenus(menuAjustesBusao);
		menuAjustesBusao.SetActive(!menuAjustesBusao.activeInHierarchy);
	}

	public void clicouBotaoControleTeclado()
	{
		TentaDesativarScriptVolanteEAtivarTecladoVPP();
		scriptCyveviaMobileCtrl.EscolhaControlesAlterou(4);
		ResetaMenus();
	}

	public void clicouBotaoControleMouse()
	{
		TentaDesativarScriptVolanteEAtivarTecladoVPP();
		scriptCyveviaMobileCtrl.EscolhaControlesAlterou(5);
		ResetaMenus();
	}

	public void clicouBotaoControleTecladoNumerico()
	{
		TentaDesativarScriptVolanteEAtivarTecladoVPP();
		scriptCyveviaMobileCtrl.EscolhaControlesAlterou(6);
		ResetaMenus();
	}

	public void clicouBotaoControleMouseTeclado()
	{
		TentaDesativarScriptVolanteEAtivarTecladoVPP();
		scriptCyveviaMobileCtrl.EscolhaControlesAlterou(7);
		ResetaMenus();
	}

	/// <summary>
	/// Searches only for references that are still null, so each scene lookup stops once its script
	/// is found.
	/// </summary>
	private void TentaAcharScriptTecladoEVolante()
	{
		if (scriptControleVPPCyveviaTeclado == null)
		{
			scriptControleVPPCyveviaTeclado = (VPStandardInputCyvevia)UnityEngine.Object.FindObjectOfType(typeof(VPStandardInputCyvevia));
		}
		if (scriptControleVolante == null)
		{
			scriptControleVolante = (VPDeviceInput)UnityEngine.Object.FindObjectOfType(typeof(VPDeviceInput));
		}
	}

	/// <summary>
	/// Acts only on references already found by TentaAcharScriptTecladoEVolante; before any wheel
	/// button has run, both may still be null and nothing changes.
	/// </summary>
	private void TentaDesativarScriptVolanteEAtivarTecladoVPP()
	{
		try
		{
			if (scriptControleVolante != null && scriptControleVolante.enabled)
			{
				scriptControleVolante.enabled = false;
			}
		}
		catch
		{
		}
		try
		{
			if (scriptControleVPPCyveviaTeclado != null && !scriptControleVPPCyveviaTeclado.enabled)
			{
				scriptControleVPPCyveviaTeclado.enabled = true;
			}
		}
		catch
		{
		}
	}

	public void clicouBotaoControleVolante(int tipoVolante)
	{
		// Choice 2 takes the keyboard path with scheme 10 and returns before the menus are closed.
		if (tipoVolante == 2)
		{
			TentaDesativarScriptVolanteEAtivarTecladoVPP();
			scriptCyveviaMobileCtrl.EscolhaControlesAlterou(10);
			return;
		}
		TentaAcharScriptTecladoEVolante();
		try
		{
			if (scriptControleVPPCyveviaTeclado != null && scriptControleVPPCyveviaTeclado.enabled)
			{
				scriptControleVPPCyveviaTeclado.enabled = false;
			}
			if (scriptControleVolante != null)
			{
				if (!scriptControleVolante.enabled)
				{
					scriptControleVolante.enabled = true;
				}
				// 0 and 1 set the wheel's device model and report schemes 8 and 9.
				switch (tipoVolante)
				{
				case 0:
					scriptControleVolante.deviceModel = VPDeviceInput.DeviceModel.LogitechG27;
					scriptCyveviaMobileCtrl.EscolhaControlesAlterou(8);
					break;
				case 1:
					scriptControleVolante.deviceModel = VPDeviceInput.DeviceModel.TrustmasterT500RS;
					scriptCyveviaMobileCtrl.EscolhaControlesAlterou(9);
					break;
				}
			}
		}
		catch
		{
			// Any failure while switching reverts to keyboard input.
			TentaDesativarScriptVolanteEAtivarTecladoVPP();
		}
		try
		{
			// With no wheel script, or one that could not stay enabled, fall back to keyboard input.
			if (scriptControleVolante == null || !scriptControleVolante.enabled)
			{
				TentaDesativarScriptVolanteEAtivarTecladoVPP();
			}
		}
		catch
		{
		}
		ResetaMenus();
	}

	public void clicouBotaoControleSensibilidade()
	{
		scriptCyveviaMobileCtrl.AtivaDesativaDropdownControles();
		ResetaMenus();
	}

	public void clicouTempoEClima()
	{
		scriptCyveviaMobileCtrl.MostraOcultaControlesEnviro();
		ResetaMenus();
	}

	public void clicouConsole()
	{
		consoleAtivo = !consoleAtivo;
		objConsole.SetActive(consoleAtivo);
	}

	public void clicouLetreiro()
	{
		scriptCyveviaMobileCtrl.CliqueBotaoExtras();
		ResetaMenus();
	}

	public void clicouBancoMotorista()
	{
		scriptCyveviaMobileCtrl.CliqueBotaoAjusteBancoMotorista();
		ResetaMenus();
	}

	public void clicouSair()
	{
		ResetaMenus();
		scriptCyveviaMobileCtrl.BotaoSair();
	}

	public void clicouHome()
	{
		ResetaMenus();
		scriptCyveviaMobileCtrl.BotaoHome();
	}
}

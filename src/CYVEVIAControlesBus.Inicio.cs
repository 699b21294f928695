/*
 * Sets up a bus controller at startup for one of two vehicle physics packages, chosen by
 * scriptCarroTipo. Start fetches the matching controller, audio and input components, sets the
 * gearbox on non-mod VPPRO buses, records the dashboard needles' rest, midpoint and maximum
 * rotations, creates audio sources and sets the initial engine and handbrake state.
 * AjeitaPecasAnimadasNoInicio restores windows, covers and the sunshade from PlayerPrefs keys
 * prefixed with the GameObject name, and SalvaPecasAnimadasAoSair writes those same keys. Most
 * steps sit in empty catch blocks, so a failing part leaves its fields unset and startup
 * continues.
 */
using UnityEngine;
using UnityEngine.UI;
using VehiclePhysics;

public partial class CYVEVIAControlesBus : MonoBehaviour
{
	private void Start()
	{
		// Only the fields for the selected package are filled, and a component absent from this
		// GameObject leaves its field null.
		if (scriptCarroTipo == tipoControleCarro.EVP5)
		{
			try
			{
				scriptDirigivel = GetComponent<EVP.VehicleController>();
			}
			catch
			{
			}
			try
			{
				scriptAudio = GetComponent<EVP.VehicleAudioCyvevia>();
			}
			catch
			{
			}
			try
			{
				scriptInput = GetComponent<EVP.VehicleStandardInputCyvevia>();
			}
			catch
			{
			}
		}
		if (scriptCarroTipo == tipoControleCarro.VPPRO)
		{
			try
			{
				scriptDirigivelVP = GetComponent<VPVehicleController>();
			}
			catch
			{
			}
			try
			{
				scriptAudioVP = GetComponent<VPAudio>();
			}
			catch
			{
			}
			try
			{
				scriptInputVP = GetComponent<VPStandardInputCyvevia>();
			}
			catch
			{
			}
			try
			{
				vpBase = (VehicleBase)GetComponent(typeof(VehicleBase));
			}
			catch
			{
			}
			// Mods skip this block, so their VPVehicleController keeps its own gearbox and clutch
			// settings.
			if (!ehMod)
			{
				// ehEmbreagemSeco is always false, so the clutch is a torque converter in both the
				// manual and automatic branches.
				bool ehEmbreagemSeco = false;
				if (ehCambioManual)
				{
					scriptDirigivelVP.gearbox.type = Gearbox.Type.Manual; //tipo de câmbio
					if (ehEmbreagemSeco)
					{
						scriptDirigivelVP.clutch.type = Engine.ClutchType.DiskFriction;
					}
					else
					{
						scriptDirigivelVP.clutch.type = Engine.ClutchType.TorqueConverter;
					}
				}
				else
				{
					scriptDirigivelVP.gearbox.type = Gearbox.Type.Automatic;
					scriptDirigivelVP.clutch.type = Engine.ClutchType.TorqueConverter;
				}
			}
		}
		try
		{
			// When only the lit panel image is assigned, it also serves as the lit panel
			// background.
			if (imgFundoPainelAceso == null && imgPainelAceso != null)
			{
				imgFundoPainelAceso = imgPainelAceso;
			}
		}
		catch
		{
		}

		AcertaUltimaPosicao();
		LoadBancoPosicoes();

		try
		{
			// The speed and RPM gauges each have their own try block, so a missing marker on one
			// gauge does not skip the other. If pntVelocidadeMax is null, the start rotation is
			// still saved, but the maximum and midpoint rotations are not.
			rotLocalPntVelocidadeStart = transformPntVelocidade.localRotation;
			rotLocalPntVelocidadeMaximo = pntVelocidadeMax.transform.localRotation;
			rotLocalPntVelocidadeMid = pntVelocidadeMeio.transform.localRotation;
		}
		catch
		{
		}
		try
		{
			rotLocalPntRPMStart = transformPntRPM.localRotation;
			rotLocalPntRPMMaximo = pntRPMMax.transform.localRotation;
			rotLocalPntRPMMid = pntRPMMeio.transform.localRotation;
		}
		catch
		{
		}
		CriaOsAudioSources();

		try
		{
			if (scriptCarroTipo == tipoControleCarro.EVP5)
			{
				// The state flags are set before LigaDesligaOnibus is called. The bus then starts
				// running with NDR at 1 and the handbrake released; otherwise it starts off, with
				// NDR at 0 and the handbrake on.
				scriptMobileControls.DesativaBotoesLigaDesligaMotor();
				if (MEPCONTROL.iniciarComBusLigadoEngatado)
				{
					onibusLigado = true;
					motorLigado = true;
					NDR = 1;
					freioDeMaoAtivado = false;
					LigaDesligaOnibus();
				}
				else
				{
					onibusLigado = false;
					motorLigado = false;
					NDR = 0;
					freioDeMaoAtivado = true;
				}
			}
			else
			{
				// Non-EVP5 buses always start off with the handbrake on, and NDR is left
				// untouched.
				onibusLigado = false;
				motorLigado = false;
				freioDeMaoAtivado = true;
			}
		}
		catch
		{
		}

			// The preference defaults to 0, so passenger voices stay off unless the player has
			// enabled them.
			scriptVoz = (VozesPassageiros)FindObjectOfType(typeof(VozesPassageiros));
			// temScriptVoz is true only when a VozesPassageiros exists in the scene and the passengers
			// may talk to the driver.
			if (scriptVoz == null || PlayerPrefs.GetInt("somPassageirosComMotorista", 0) == 0)
			{
				temScriptVoz = false;
			}
			else
			{
				temScriptVoz = true;
			}

			AjeitaPecasAnimadasNoInicio();
	}

	public void MostraEscondeVolante(bool ehPraMostrar)
	{
		try
		{
			// If transformVolante is null, the exception also skips the F1 steering wheel.
			transformVolante.gameObject.SetActive(ehPraMostrar);
			transformVolanteF1.gameObject.SetActive(ehPraMostrar);
		}
		catch
		{
		}
	}

	private void AjeitaPecasAnimadasNoInicio()
	{
		// A missing key defaults to 1, so on a first run every part reads as open. The Clicou
		// methods run only after all five flags are loaded.
		janelasAWBKabertas = PlayerPrefs.GetInt(gameObject.name + "_AWBKopen", 1) == 1;
		janelasAWFRabertas = PlayerPrefs.GetInt(gameObject.name + "_AWFRopen", 1) == 1;
		janelasAWDabertas = PlayerPrefs.GetInt(gameObject.name + "_AWDopen", 1) == 1;
		tampaoAEM1aberto = PlayerPrefs.GetInt(gameObject.name + "_AEM1open", 1) == 1;
		parasolAtivadoASU = PlayerPrefs.GetInt(gameObject.name + "_ASUopen", 1) == 1;
		ClicouAbrirJanelasAWBK();
		ClicouAbrirJanelasAWFR();
		ClicouAbrirJanelasAWD();
		ClicouAbrirTampoesAEM1();
		ClicouAbrirParasolASU();
		AtualizaSetaAnimada();
		AtualizaChaveIgnicao();
		AtualizaCambioManual();
		try
		{
			if (animarLimpadoresNovoAWIP)
			{
				// The loop starts at 1. With qtdeLimpadoresAnimados at 3, indices 1 and 2 are
				// disabled and index 0 is enabled. If the array is shorter than the count, the
				// loop throws before index 0 is enabled.
				for (int i = 1; i < qtdeLimpadoresAnimados; i++)
				{
					limpadoresAWIP[i].enabled = false;
				}
				limpadoresAWIP[0].enabled = true;
			}
		}
		catch
		{
		}
	}

	private void SalvaPecasAnimadasAoSair()
	{
		// Each flag goes under the key that AjeitaPecasAnimadasNoInicio reads: a true flag is
		// written as 0 and a false one as 1.
		if (janelasAWBKabertas)
		{
			PlayerPrefs.SetInt(gameObject.name + "_AWBKopen", 0);
		}
		else
		{
			PlayerPrefs.SetInt(gameObject.name + "_AWBKopen", 1);
		}
		if (janelasAWFRabertas)
		{
			PlayerPrefs.SetInt(gameObject.name + "_AWFRopen", 0);
		}
		else
		{
			PlayerPrefs.SetInt(gameObject.name + "_AWFRopen", 1);
		}
		if (janelasAWDabertas)
		{
			PlayerPrefs.SetInt(gameObject.name + "_AWDopen", 0);
		}
		else
		{
			PlayerPrefs.SetInt(gameObject.name + "_AWDopen", 1);
		}
		if (tampaoAEM1aberto)
		{
			PlayerPrefs.SetInt(gameObject.name + "_AEM1open", 0);
		}
		else
		{
			PlayerPrefs.SetInt(gameObject.name + "_AEM1open", 1);
		}
		if (parasolAtivadoASU)
		{
			PlayerPrefs.SetInt(gameObject.name + "_ASUopen", 0);
		}
		else
		{
			PlayerPrefs.SetInt(gameObject.name + "_ASUopen", 1);
		}
	}
}

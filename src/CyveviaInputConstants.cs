/// <summary>
/// Nomes dos botões e eixos do Input Manager usados pelos controles, e os ajustes do volante no
/// teclado, que a tela de controles altera.
/// </summary>
public static class CyveviaInputConstants
{
	/// <summary>
	/// Static and not readonly, so a change made by any class is seen at once by every reader in
	/// the process, and each run starts again from the value written here.
	/// </summary>
	public static bool usarSensibilidadeTeclado = true;
	/// <summary>
	/// Like tecladoAutoCenterRate, this is a plain float with no range kept here, so whatever a
	/// caller assigns is what every reader gets.
	/// </summary>
	public static float tecladoMovementRate = 0.25f;
	public static float tecladoAutoCenterRate = 0.25f;

	/// <summary>
	/// Unity's Input.GetAxis and Input.GetButton throw for a name the Input Manager does not
	/// define, so each string must match an entry there letter for letter. Being const, the text is
	/// copied into callers when they are compiled, so callers in other assemblies keep the old text
	/// until they are rebuilt.
	/// </summary>
	public const string strJoySteeringWheel = "JoySteeringWheel";
	public const string strJoyThrottle = "JoyThrottle";
	public const string strJoyBrake = "JoyBrake";
	public const string strJoyClutch = "JoyClutch";
	/// <summary>
	/// Clutch and JoyClutch are two separate names, so each needs its own Input Manager entry.
	/// </summary>
	public const string strClutch = "Clutch";
	public const string strHandbrake = "Handbrake";
	public const string strTurnOnElectric = "TurnOnElectric";
	public const string strHighBeam = "HighBeam";
	public const string strLowBeam = "LowBeam";
	public const string strLeftBlinker = "LeftBlinker";
	public const string strRightBlinker = "RightBlinker";
	public const string strTurnOffBlinkers = "TurnOffBlinkers";
	public const string strEmergencyLights = "EmergencyLights";
	public const string strWipers = "Wipers";
	public const string strInternalLights1 = "InternalLights1";
	public const string strInternalLights2 = "InternalLights2";
	public const string strInternalLights3 = "InternalLights3";
	public const string strAirConditioning = "AirConditioning";
	public const string strOpenWindows = "OpenWindows";
	public const string strOpenDriverWindow = "OpenDriverWindow";
	public const string strOpenEmergencyExit = "OpenEmergencyExit";
	public const string strParasol = "Parasol";
	public const string strAutomaticNeutral = "AutomaticNeutral";
	public const string strAutomaticDrive = "AutomaticDrive";
	public const string strAutomaticReverse = "AutomaticReverse";
	public const string strRightDoor1 = "RightDoor1";
	public const string strRightDoor2 = "RightDoor2";
	public const string strRightDoor3 = "RightDoor3";
	public const string strRightDoor4 = "RightDoor4";
	public const string strLeftDoor1 = "LeftDoor1";
	public const string strLeftDoor2 = "LeftDoor2";
	public const string strLeftDoor3 = "LeftDoor3";
	public const string strLeftDoor4 = "LeftDoor4";
	public const string strCamera1 = "Camera1";
	public const string strCamera2 = "Camera2";
	public const string strCamera3 = "Camera3";
	public const string strResetCam = "ResetCam";
	public const string strPause = "Pause";
	public const string strScreenshot = "Screenshot";
	public const string strControlSelection = "ControlSelection";
	public const string strExtraControls = "ExtraControls";
	public const string strWeatherAndClimate = "WeatherAndClimate";
	public const string strAltKeyAndMouseControl = "AltKeyAndMouseControl";
	public const string strCustomDisplayUp = "CustomDisplayUp";
	public const string strCustomDisplayDown = "CustomDisplayDown";
}

// Plain stand-in for the Enviro sky asset: the sky's time and active weather preset that the
// scripts read, and the demo UI component. Nothing is simulated.
using UnityEngine;

public class EnviroSky : MonoBehaviour
{
    public class Time { public int Hours; }
    public class WeatherPreset { public string Name = ""; }
    public class WeatherState { public WeatherPreset currentActiveWeatherPreset = new WeatherPreset(); }

    public static EnviroSky instance;
    public Time GameTime = new Time();
    public WeatherState Weather = new WeatherState();

    void Awake() => instance = this;
}

namespace EnviroSamples
{
    public class DemoUI : MonoBehaviour { }
}

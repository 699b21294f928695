// Plain stand-in for the Standard Assets image effects that the scripts switch on and off.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Bloom : MonoBehaviour { }
    public class ScreenSpaceAmbientOcclusion : MonoBehaviour { }
    public class Tonemapping : MonoBehaviour { }
    public class Antialiasing : MonoBehaviour { }
    public class ColorCorrectionCurves : MonoBehaviour { }
    public class BlurOptimized : MonoBehaviour { }
    public class SunShafts : MonoBehaviour
    {
        public Transform sunTransform;
    }
}

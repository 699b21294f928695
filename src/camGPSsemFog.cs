/*
 * Turns scene fog off only while this camera renders, restoring the previous setting after its
 * render.
 */
using UnityEngine;

public class camGPSsemFog : MonoBehaviour {

    private bool previousFogState;
  
    void OnPreRender() {
        previousFogState = RenderSettings.fog;
                RenderSettings.fog = false;
    }
   
    void OnPostRender() {
        RenderSettings.fog = previousFogState;
    }
}

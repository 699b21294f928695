using UnityEngine;

/// <summary>
/// Turntable spin for display, scaled by deltaTime so it is frame-rate independent.
/// </summary>
public class rodaBusDemo : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {

        // Spin the object around the Y axis at 20 degrees/second.
        transform.Rotate(0, 20 * Time.deltaTime, 0);

    }
}

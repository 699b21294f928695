using UnityEngine;

[ExecuteInEditMode]
public class CyveviaUtils : MonoBehaviour
{
    public static float LowPassFloat(float input, float output, float sensibilidade)
    {
        return (output + sensibilidade * (input - output))*Time.deltaTime;
    }

    /// <summary>
    /// Exponential smoothing: factor 1 returns the target unchanged, factor 0 keeps the buffer;
    /// with init true the buffer is reset to the target first, so the first call returns the target
    /// exactly.
    /// </summary>
    public static Vector3 lowPassFilter(Vector3 targetValue, ref Vector3 intermediateValueBuf, float factor, bool init)
    {
        if (init)
        {
            intermediateValueBuf = targetValue;
        }

        var newVal = new Vector3
        {
            x = targetValue.x * factor + intermediateValueBuf.x * (1f - factor),
            y = targetValue.y * factor + intermediateValueBuf.y * (1f - factor),
            z = targetValue.z * factor + intermediateValueBuf.z * (1f - factor),
        };

        // The result is stored back so the next call smooths from it.
        intermediateValueBuf = newVal;

        return newVal;
    }
}

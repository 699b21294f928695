/*
 * Component whose only member is a private DemoUI field.
 */
using EnviroSamples;
using UnityEngine;

public class CyveviaCanvasEnviro : MonoBehaviour
{
	private DemoUI scriptEnviroUI;
}

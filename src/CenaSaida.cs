using UnityEngine;

/// <summary>
/// Quits as soon as the scene holding this component starts; in the editor Application.Quit does
/// nothing.
/// </summary>
public class CenaSaida : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		Application.Quit ();
	}
}

/*
 * Destroys its own GameObject on Awake when MEPCONTROL.TemLuzReal returns false.
 */
using UnityEngine;

public class desativaSeNaoTemRealtimeLights : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        if (!MEPCONTROL.TemLuzReal())
        {
            Destroy(gameObject);
        }
    }

}

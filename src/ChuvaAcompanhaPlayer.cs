/*
 * Defines a component whose per-frame Update does nothing at all.
 */
using UnityEngine;

public class ChuvaAcompanhaPlayer : MonoBehaviour {
	
	void Update(){
	}
}

using UnityEngine;
using EVP;

/// <summary>
/// Empty component with no behaviour.
/// </summary>
public class BrakeZone : MonoBehaviour {
}

using UnityEngine;

/// <summary>
/// A catraca do ônibus, no objeto posCatraca: um passageiro passa por vez, e os outros esperam
/// enquanto passageiroNaCatraca não for null.
/// </summary>
public class Catraca : MonoBehaviour
{
	public Passageiros passageiroNaCatraca;
}

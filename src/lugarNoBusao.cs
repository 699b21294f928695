using UnityEngine;

/// <summary>
/// Um banco ou lugar em pé do ônibus. tahOcupado reserva o lugar assim que um passageiro o recebe;
/// temGenteMesmo só fica verdadeiro quando ele chega e se acomoda.
/// </summary>
public class lugarNoBusao : MonoBehaviour
{
	public bool temGenteMesmo;
	public bool tahOcupado;
	public bool ehAntesDaCatraca;
}

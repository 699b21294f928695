/*
 * Empty component: it declares no fields or methods of its own.
 */
using UnityEngine;

public class ReposicionaBus : MonoBehaviour
{


}

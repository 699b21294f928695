/*
 * Copies the inspector arrays into static fields in Awake so other components can reach the prefab
 * sets without a reference. With several instances, the last Awake to run wins.
 */
using UnityEngine;

public class RandoControladora : MonoBehaviour
{

    public static GameObject[] pecasPraSpawn;
    public GameObject[] pecasPraSpawnAqui;

    public static GameObject[] objPrediosAltos;
    public GameObject[] objPrediosAltosAqui;

    public static GameObject[] objPrediosNYC;
    public GameObject[] objPrediosNYCAqui;


    void Awake()
    {
        pecasPraSpawn = pecasPraSpawnAqui;

        objPrediosAltos = objPrediosAltosAqui;
        objPrediosNYC = objPrediosNYCAqui;
    }


    /// <summary>
    /// Always index 0, so every chained piece is the same prefab. It throws if the array is empty,
    /// or null before Awake.
    /// </summary>
    public static GameObject ProximaPecaPraSpawn()
    {
        return pecasPraSpawn[0];
    }



}

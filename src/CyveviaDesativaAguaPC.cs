/*
 * Destroys its game object on Awake unless the saved "agua" preference is 2; an unset key reads as
 * 1.
 */
using UnityEngine;



public class CyveviaDesativaAguaPC : MonoBehaviour
{
    void Awake()
    {
        if (PlayerPrefs.GetInt("agua", 1) != 2)
        {
            Destroy(this.gameObject);
        }
    }
}

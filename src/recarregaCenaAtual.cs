/*
 * When a Player-tagged collider enters this trigger, reloads the map scene stored in "mapa",
 * default "MOBILE1_cidade".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class recarregaCenaAtual : MonoBehaviour
{
    void OnTriggerEnter(Collider c)
    {
        if (c.CompareTag("Player"))
        {
            SceneManager.LoadScene(PlayerPrefs.GetString("mapa", "MOBILE1_cidade"));
        }
    }
}

using UnityEngine;

/// <summary>
/// Hides the object while the player is inside this trigger and shows it again once the player
/// leaves.
/// </summary>
public class CYVEVIABlocos : MonoBehaviour {
    public GameObject objetoPraAtivarOuDesativar;
   
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player")) // nao estah sendo necessario ativar essa parada pro carro da IA, ah, deixa condicional ae quando for necessario
        {
            objetoPraAtivarOuDesativar.SetActive(false);  
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            objetoPraAtivarOuDesativar.SetActive(true);
        }
    }
}

/*
 * Keeps objPraAtivar active only while the main camera is within distanciaPraChecar of this
 * object. Awake hides it and starts an endless coroutine that rechecks the distance about every
 * 0.3 s. SetActive is called only when the wanted state differs from activeInHierarchy.
 */
using UnityEngine;
using System.Collections;

public class CYVEVIAAtivaCenarioPerto : MonoBehaviour
{
    public GameObject objPraAtivar;
    public float distanciaPraChecar;
    private bool tavaAtivo, tahPerto;
    
 

    void AtivaOuDesativa()
    {
        tavaAtivo = objPraAtivar.activeInHierarchy;
        float distance = Vector3.Distance(transform.position,Camera.main.transform.position);
        // Strict less-than: at exactly distanciaPraChecar the camera counts as far.
        tahPerto = distance < distanciaPraChecar;
        if (tahPerto && !tavaAtivo)
        {
            objPraAtivar.SetActive(true);
        }
        else if(!tahPerto && tavaAtivo)
        {
            objPraAtivar.SetActive(false);
        }
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position,distanciaPraChecar);
    }
    // Use this for initialization
    void Awake()
    {
        objPraAtivar.SetActive(false);
        StartCoroutine(ProcessaAtivacao());
    
    }

    IEnumerator ProcessaAtivacao()
    {
        while(true)
        {
            AtivaOuDesativa();
            yield return new WaitForSeconds(0.3f);
        }
    }
   
}

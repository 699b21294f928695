using UnityEngine;


/// <summary>
/// Script responsável por desativar classes de água existente no prefab
/// </summary>
public class CyveviaDesativaAguaSimples : MonoBehaviour
{
    /// <summary>
    /// 0 strips WaterBasicCYVEVIA and keeps the object, 1 keeps everything, and 2 removes the whole
    /// object. Other values leave this script in place.
    /// </summary>
    void Awake()
    {
        switch (PlayerPrefs.GetInt("agua", 1))
        {
            case 0:
                WaterBasicCYVEVIA scriptAgua = GetComponent<WaterBasicCYVEVIA>();
                Destroy(scriptAgua);
                Destroy(this);
                break;

            case 1:
                Destroy(this);
                break;

            case 2:
                Destroy(this.gameObject);
                break;
        }
    }
}

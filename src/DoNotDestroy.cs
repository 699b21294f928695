/*
 * Keeps the attached GameObject alive when Unity loads a new scene.
 */
using UnityEngine;

public class DoNotDestroy : MonoBehaviour
{

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

}

/*
 * Holds three animator controllers behind a lazily created single instance: the instance getter
 * looks for an existing component in the scene and, if none is found, creates a GameObject
 * carrying one.
 */
using UnityEngine;
 
public class animControllers : MonoBehaviour
{ 
public RuntimeAnimatorController controllerAnda; 
public RuntimeAnimatorController controllerSentado;
public RuntimeAnimatorController controllerIdle;

    static animControllers s_Instance = null;
 
    public static animControllers instance
    {
        get
        {
            if (s_Instance == null)
            {
                // When several exist, only the one returned by FindObjectOfType is used.
                s_Instance = FindObjectOfType(typeof(animControllers)) as animControllers;
            }
 
            if (s_Instance == null)
            {
                GameObject obj = new GameObject("animControllers");
                s_Instance = obj.AddComponent(typeof(animControllers)) as animControllers;            
            }
 
            return s_Instance;
        }
    }
 
    void OnApplicationQuit()
    {
        s_Instance = null;
    }
 
    public void DoSomeThing()
    {
        Debug.Log("Doing something now", this);
    }
}

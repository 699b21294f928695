/*
 * Loads a Resources prefab and instantiates it as a child of this object only while the main
 * camera is within minDistFromCamera, and tears it down when the camera moves away. Awake starts a
 * repeating distance check. A near result runs InstantiateNow, which the hasInstantiated flag
 * limits to one load until DestroyObjectNow clears it. The load coroutine waits for the async
 * resource request, then hands the prefab to an asynchronous instantiate call. That call's Ready
 * event zeroes the new instance's local transform.
 */
using Xefier.Threading.Asynchronous;
using UnityEngine;
using Xefier.Threading;
using System.Collections;

public class InstanciaObjAsync : MonoBehaviour
{
    public string resourcePath;
    GameObject prefab;
    Async<GameObject> asyncObj;
    bool hasInstantiated;
    Transform curCamera;
    public float minDistFromCamera = 500;//If the camera is within 500 meters say
    public float timeToCheckDist = 5;//Every 5 seconds we will check the camera again.

    void Awake()
    {
        curCamera = Camera.main.transform;
        // The interval is picked once per instance, between 0.8 and 1.3 times timeToCheckDist, so
        // with 5 it is 4 to 6.5 seconds, after a first check at one second.
        InvokeRepeating("CheckDistFromCamera", 1, Random.Range(timeToCheckDist * 0.8f, timeToCheckDist * 1.3f));
    }

    void CheckDistFromCamera()
    {
        Debug.Log(this.gameObject.name + " state of asyncObj:" + asyncObj);
        Debug.Log(this.gameObject.name + " state of the asset prefab:" + prefab);
        if(Vector3.Distance(curCamera.position, transform.position) < minDistFromCamera)
        {
            InstantiateNow();
        }
        else
        {
            DestroyObjectNow();
        }
    }

    void InstantiateNow()
    {
        //If has instantiated then return and don't do anything.
        if (hasInstantiated)
            return;

        hasInstantiated = true;
        StartCoroutine(InstantiateObject());
    }

    IEnumerator InstantiateObject()
    {
        ResourceRequest request = Resources.LoadAsync(resourcePath);
        while (!request.isDone)
        {
            yield return null;
        }

        prefab = (GameObject)request.asset;
        asyncObj = Async.Instantiate<GameObject>(prefab, transform.position, transform.rotation, transform);

        asyncObj.Ready += delegate (Async<GameObject> obj)
        {
            Reset(obj.Instance);
        };

        yield return new WaitForSeconds(0);
    }

    private GameObject GetPrefabEditor()
    {
        return Resources.Load<GameObject>(resourcePath);
    }

    void DestroyObjectNow()
    {
        try
        {
            Async.Destroy<GameObject>(asyncObj, false);
            asyncObj = null;
            Object.Destroy(prefab);
            prefab = null;
        }
        catch
        {
        }
        Resources.UnloadUnusedAssets();
        hasInstantiated = false;
    }

    void Reset(GameObject instance)
    {
        instance.transform.localPosition = Vector3.zero;
        instance.transform.localRotation = Quaternion.identity;
        instance.transform.localScale = Vector3.one;
    }
}

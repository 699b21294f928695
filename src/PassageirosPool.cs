/*
 * Builds and tears down a static list of passenger objects, each obtained from
 * MEPAI_Traffic_System_Controller through the generator that MEPCONTROL.tiposPassageirosAUsar
 * selects. Every object obtained has its PedsCYVEVIASegueWayPoint.ehPedNoPonto flag set.
 * GetPassageirosFromPool fetches a fresh object each call and never reads the list. Returning or
 * removing a passenger destroys it. ClearPassageiroPool destroys whatever the list still holds and
 * resets it to null.
 */
using System.Collections.Generic;
using UnityEngine;

public class PassageirosPool : MonoBehaviour
{

    /// <summary>
    /// Filled by CreateRandomPassageirosPool. It is null before the first creation and after
    /// ClearPassageiroPool.
    /// </summary>
    public static List<GameObject> poolPassageiros;

    /// <summary>
    /// An upper bound on attempts, not a guaranteed count: any iteration whose generator yields
    /// null adds nothing.
    /// </summary>
    public static int maxPassageiros = 180;


    public static void CreateRandomPassageirosPool()
    {
        // An earlier list is dropped without destroying its entries; only ClearPassageiroPool
        // destroys them.
        poolPassageiros = new List<GameObject>();

        for (int i = 0; i < maxPassageiros; i++)
        {
            GameObject ped = null;
            // Only the values 0, 1 and 2 choose a generator. Any other value leaves ped null, so
            // with an unknown mode the list stays empty.
            switch (MEPCONTROL.tiposPassageirosAUsar)
            {
                case 0:
                    ped = MEPAI_Traffic_System_Controller.ReturnRandomPeople();
                    break;
                case 1:
                    ped = MEPAI_Traffic_System_Controller.ReturnRandomPeopleComplete();
                    break;
                case 2:
                    ped = MEPAI_Traffic_System_Controller.ReturnRandomPeopleLowPoly();
                    break;
            }
            if (ped != null)
            {
                // Peds without PedsCYVEVIASegueWayPoint are still added; the exception is
                // swallowed.
                try
                {
                    ped.GetComponent<PedsCYVEVIASegueWayPoint>().ehPedNoPonto = true;
                }
                catch
                {
                }
                poolPassageiros.Add(ped);
            }
            else
            {
            }
        }
    }


    /// <summary>
    /// Gets a new object with the same selection and flag as pool creation; the list is neither
    /// read nor shrunk. Returns null for an unmatched mode or a null generator result.
    /// </summary>
    public static GameObject GetPassageirosFromPool()
    {
        GameObject ped = null;
        switch (MEPCONTROL.tiposPassageirosAUsar)
        {
            case 0:
                ped = MEPAI_Traffic_System_Controller.ReturnRandomPeople();
                break;
            case 1:
                ped = MEPAI_Traffic_System_Controller.ReturnRandomPeopleComplete();
                break;
            case 2:
                ped = MEPAI_Traffic_System_Controller.ReturnRandomPeopleLowPoly();
                break;
        }
        if (ped != null)
        {
            try
            {
                ped.GetComponent<PedsCYVEVIASegueWayPoint>().ehPedNoPonto = true;
            }
            catch
            {
            }
        }
        else
        {
        }

        return ped;
    }


    /// <summary>
    /// Destroys the object rather than storing it. The list is not touched, so an entry passed here
    /// keeps a destroyed reference until the list is cleared.
    /// </summary>
    public static void PutPassageiroIntoPool(GameObject obj)
    {
        Destroy(obj);

    }



    public static void ClearPassageiroPool()
    {
        // Nothing to clear before the pool is created, or after a clear.
        if (poolPassageiros == null) return;

        // Walking from the end lets RemoveAt shrink the list without shifting entries not yet
        // visited.
        for (int i = poolPassageiros.Count - 1; i >= 0; i--)
        {
            GameObject go = poolPassageiros[i];
            poolPassageiros.RemoveAt(i);
            Destroy(go);
        }

        // Resetting to null makes a second clear return at the guard, and lets a later
        // CreateRandomPassageirosPool start fresh.
        poolPassageiros = null;
    }

    void Awake()
    {
    }

    /// <summary>
    /// Same effect as PutPassageiroIntoPool: the object is destroyed.
    /// </summary>
    public static void RemovePassageiro(GameObject ped)
    {
        PutPassageiroIntoPool(ped);


    }
}

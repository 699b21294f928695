/*
 * When a key is released, Return spawns a prefab loaded from Resources and Space spawns refObj,
 * each through Async.Instantiate at this transform.
 */
using UnityEngine;
using Xefier.Threading.Asynchronous;

public class exemploAsyncCyvevia : MonoBehaviour
{
	public GameObject refObj;

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Return))
		{
			Async.Instantiate(Resources.Load("onibus/pbcDesativado"), transform.position, Quaternion.identity, transform);
		}else if(Input.GetKeyUp(KeyCode.Space))
		{
			Async.Instantiate(refObj,transform.position,Quaternion.identity,transform);
		}
	}
}

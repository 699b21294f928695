using UnityEngine;

public class Presentation : MonoBehaviour {

    private bool rotated;
    private bool move;
    private bool left = true;                //is leftorright?
    public float speed = 0.35f;     //speed
    public int maxX = 16;           //One way change direction

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The object moves along world X until it reaches maxX. Translate with Vector3.left works
        // in local space, so after the 180-degree turn the same call moves it back.
        if (transform.position.x < maxX && left) //going left
            transform.Translate(Vector3.left * (Time.deltaTime * speed));
        else if (!rotated) //changing direction
        {
            left = false;
            transform.Rotate(0, 180, 0);
            rotated = true;
        }
        else if (transform.position.x > 0) //going right
            transform.Translate(Vector3.left * (Time.deltaTime * speed));
        else if (!move)   //ending thigs and changing position
        {
            transform.Rotate(0, -90, 0);
            move = true;
        }
    }


}

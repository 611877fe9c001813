using UnityEngine;

public class BallAway : MonoBehaviour {

    private bool moveOnX = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (moveOnX)
        {
            // A fixed 0.1 units per frame.
            transform.position = transform.position + new Vector3(0.1f,0,0);
        }
	}

    public void goAway()
    {
        Destroy(gameObject);
    }

    public void moveOut()
    {
        moveOnX = true;
    }
}

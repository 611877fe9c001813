/*
 * When the Player enters the trigger while idle, the sierra moves to target at 5 units per second.
 * It then returns to its starting point at 1 unit per second and goes idle, ready to be triggered
 * again. If the sierra is destroyed, movement stops.
 */
using UnityEngine;

public class MovimientoRepentino : MonoBehaviour {

    public GameObject target;
    public GameObject sierra;
    public GameObject reverseTarget;
    private bool going;
    private bool reverse;
	// Use this for initialization
    float speedGo = 5;
    float speedReverse = 1;
	void Start () {
        // reverseTarget is placed at the sierra's initial position, making it the return point.
        reverseTarget.transform.position = sierra.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(going)
        {
            if (!reverse)
            {
                float currentGo = speedGo * Time.deltaTime;
                // A destroyed sierra compares equal to null in Unity, which ends the run instead
                // of throwing.
                if(sierra == null)
                {
                    going = false;
                    return;
                }
                sierra.transform.position = Vector2.MoveTowards(sierra.transform.position, target.transform.position, currentGo);

                float distance = Vector2.Distance(sierra.transform.position, target.transform.position);
                // MoveTowards snaps exactly onto the target when it is within one step, so the
                // exact zero comparison is reached.
                if (distance == 0)
                    reverse = true;
            }
            else
            {
                float currentReverse = speedReverse * Time.deltaTime;
                if (sierra == null)
                {
                    going = false;
                    return;
                }
                sierra.transform.position = Vector2.MoveTowards(sierra.transform.position, reverseTarget.transform.position, currentReverse);

                float distancer = Vector2.Distance(sierra.transform.position, reverseTarget.transform.position);
                if (distancer == 0)
                {
                    reverse = false;
                    going = false;
                }
            }
        }
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        // Entries are ignored while a run is in progress, so a run cannot restart midway.
        if (col.tag == "Player" && !going)
        {
            going = true;
        }
    }
}

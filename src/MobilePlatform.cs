/*
 * Moves this object at a constant speed through the world positions of the children of nodes,
 * looping from the last back to the first, and draws that route with a LineRenderer. A
 * Player-tagged collider that enters the trigger is parented to the platform so it rides along,
 * and setInPlatform gets 1 on entry and -1 on exit.
 */
using UnityEngine;

public class MobilePlatform : MonoBehaviour {

    public Transform nodes;
    private LineRenderer line;

    public float speed = 1f;

    private bool gotPlayer;

    private Vector3 lastPosition;
	private Vector2 currentPoint;

	private int nextIndex;

	// Use this for initialization
	void Start () {
		line = GetComponent<LineRenderer> ();
		line.sortingLayerName = "character";
        line.SetColors(Color.blue, Color.blue);

        // Each child's sibling index is used as its vertex index, so the line follows the children
        // in hierarchy order.
        line.SetVertexCount(nodes.childCount);
		foreach (Transform node in nodes) {
			line.SetPosition(node.GetSiblingIndex(), node.transform.position);
		}

		// The first target is child 1, so nodes needs at least two children.
		nextIndex = 1;

	}
	
	// Update is called once per frame
	void Update ()
    {
		transform.position = Vector2.MoveTowards(transform.position, nodes.GetChild (nextIndex).transform.position, speed*Time.deltaTime);

		// An exact zero test works because MoveTowards lands exactly on the target once the step
		// covers the remaining distance.
		if (Vector2.Distance (transform.position, nodes.GetChild (nextIndex).transform.position) == 0) {
			
			// With three children the target runs 1, 2, 0, 1 and so on.
			if (nextIndex + 1 == nodes.childCount ) {
				nextIndex = 0 ;
			} else {
				nextIndex += 1;
			}
		}

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            gotPlayer = true;
            other.transform.parent = transform;
            other.GetComponent<PointMoveBehaviour>().setInPlatform(1);
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (gotPlayer)
        {

        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            other.transform.parent = null;
            other.GetComponent<PointMoveBehaviour>().setInPlatform(-1);
        }
    }

}

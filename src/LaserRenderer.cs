/*
 * Redraws a jagged line each frame along local X, as long as the distance between the two nodes.
 * Vertices are spaced rayWidth apart at random heights within plus or minus height/2, with both
 * ends at zero. deactivate hides the line and disables the collider.
 */
using UnityEngine;

public class LaserRenderer : MonoBehaviour {

    private LineRenderer line;
    public GameObject startNode;
    public GameObject endNode;
    private BoxCollider2D colisionador;

    public float height = 1.0f;
    public float rayWidth = 0.1f;


	// Use this for initialization
	void Start () 
    {
        line = gameObject.GetComponent<LineRenderer>();
        line.SetColors(Color.blue, Color.blue);
        colisionador = GetComponent<BoxCollider2D>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        float distance = Vector2.Distance (startNode.transform.position, endNode.transform.position);
        
        // The collider covers three quarters of the node distance.
        colisionador.size = new Vector2(distance * 0.75f, height);
        // The count is truncated: distance 2 and rayWidth 0.1 give 20 vertices at x 0 to 1.9, so
        // the line can end short of the full distance.
        int rayCount = (int)(distance / rayWidth);
        float heightDiv = height / 2;
        float currX = 0f;
        line.SetVertexCount(rayCount);
        for (int i = 0; i < rayCount; i++)
        {
            float y = Random.Range(heightDiv * -1 , heightDiv);
            if (i == 0 || i == rayCount - 1)
            {
                y = 0;
            }
            Vector3 pos = new Vector3(currX, y, -1);
            line.SetPosition(i, pos);
            currX += rayWidth;
        }

	}

    public void deactivate()
    {
        line.enabled = false;
        colisionador.enabled = false;
    }
}

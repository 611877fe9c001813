/*
 * Moves the sierra to the "target" child of whichever of four side zones the player stands in, at
 * 5 units per second. It then returns it to reverseTarget at 1 unit per second and goes idle
 * again. A zone only fires if its activar flag is set. If the sierra is destroyed, movement stops.
 */
using UnityEngine;

public class SierraOneSide : MonoBehaviour {

    public GameObject sierra;
    public GameObject arriba;
    public GameObject abajo;
    public GameObject izquierda;
    public GameObject derecha;
    public bool activarArriba = false;
    public bool activarAbajo = false;
    public bool activarIzquierda = false;
    public bool activarDerecha = false;
    private bool going;
    private bool reverse;
    /// <summary>
    /// currentTarget is set only when a run starts and is read by Update for the outward leg.
    /// </summary>
    private GameObject currentTarget;
    public GameObject reverseTarget;
    // Use this for initialization
    float speedGo = 5;
    float speedReverse = 1;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(going)
        {
            if (!reverse)
            {
                float currentGo = speedGo * Time.deltaTime;
                if(sierra == null)
                {
                    going = false;
                    return;
                }
                sierra.transform.position = Vector2.MoveTowards(sierra.transform.position, currentTarget.transform.position, currentGo);

                float distance = Vector2.Distance(sierra.transform.position, currentTarget.transform.position);
                // MoveTowards lands exactly on the target once within one step, so this zero check
                // succeeds.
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
                // Clearing going lets the next OnTriggerStay2D start a new run.
                if (distancer == 0)
                {
                    reverse = false;
                    going = false;
                }
            }
        }
	}
    /// <summary>
    /// Using stay rather than enter means a player still inside starts another run as soon as the
    /// previous one ends.
    /// </summary>
    void OnTriggerStay2D (Collider2D col)
    {
        if(col.tag == "Player" && !going)
        {
            // The zones are tested in the order up, down, left, right, and only the first
            // overlapping zone counts; if the player overlaps arriba while activarArriba is false,
            // nothing fires even if another zone also overlaps.
            if(arriba.collider2D.OverlapPoint(col.transform.position))
            {//arriba
                if (activarArriba)
                {
                    currentTarget = arriba.transform.FindChild("target").gameObject;
                    going = true;
                }
            }
            else if (abajo.collider2D.OverlapPoint(col.transform.position))
            {//abajo
                if (activarAbajo)
                {
                    currentTarget = abajo.transform.FindChild("target").gameObject;
                    going = true;
                }
            }
            else if (izquierda.collider2D.OverlapPoint(col.transform.position))
            {//izquierda
                if (activarIzquierda)
                {
                    currentTarget = izquierda.transform.FindChild("target").gameObject;
                    going = true;
                }
            }
            else if (derecha.collider2D.OverlapPoint(col.transform.position))
            {//derecha
                if (activarDerecha)
                {
                    currentTarget = derecha.transform.FindChild("target").gameObject;
                    going = true;
                }
            }
        }
    }
}

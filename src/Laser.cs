/*
 * Checks the switches each frame. Once all report isOn, it turns off the child "renderer"
 * LaserRenderer and swaps the nodo_d and nodo_i sprites to replace. It does this once only,
 * guarded by isDeactivated.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

    public Switch [] switches;
    private LaserRenderer laserRender;
    private bool isDeactivated = false;
    public Sprite replace;
	// Use this for initialization
	void Start () {
        laserRender = transform.Find("renderer").GetComponent<LaserRenderer>();

	}
	
	// Update is called once per frame
	void Update () {
	    if(!isDeactivated){
            if(allOn())
            {
                laserRender.deactivate();
                isDeactivated = true;
                transform.Find("der").Find("nodo_d").GetComponent<SpriteRenderer>().sprite = replace;
                transform.Find("izq").Find("nodo_i").GetComponent<SpriteRenderer>().sprite = replace;
            }
        }

	
	}

    private bool allOn()
    {
        // An empty switches array returns true, so the laser turns off on the first frame.
        foreach (Switch sw in switches)
        {
            if (!sw.isOn())
                return false;
        }
        return true;
    }
}

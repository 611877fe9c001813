/*
 * spawn creates sierraToSpawn at this spawner's position and rotation and attaches a component
 * named by pattern. For MovimientoFinito it also passes the nodes, speed 3 and zero pause.
 */
using UnityEngine;

public class ManualSpawner : MonoBehaviour {

    public GameObject sierraToSpawn;
    public string pattern;
    public GameObject[] nodes;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void spawn()
    {
        GameObject spawned = Instantiate(sierraToSpawn, transform.position, transform.rotation) as GameObject;
        // AddComponent with a string resolves the type by name at run time, so pattern must match
        // a component class name exactly.
        spawned.AddComponent(pattern);
        if (pattern == "MovimientoFinito")
        {
            spawned.GetComponent<MovimientoFinito>().nodes = nodes;
            spawned.GetComponent<MovimientoFinito>().speed = 3;
            spawned.GetComponent<MovimientoFinito>().pausedTime = 0;
        }
    }
}

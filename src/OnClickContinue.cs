using UnityEngine;

/// <summary>
/// Empty component: attaching it adds no behaviour to the object.
/// </summary>
public class OnClickContinue : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

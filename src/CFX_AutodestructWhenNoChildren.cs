using UnityEngine;


//Destroys the GameObject after it have no children
public class CFX_AutodestructWhenNoChildren : MonoBehaviour {
	
	void Update () {
		// Also fires on the first frame if the object starts with no children.
		if(transform.childCount == 0)
			GameObject.Destroy(this.gameObject);
	}
}

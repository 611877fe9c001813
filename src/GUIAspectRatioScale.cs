using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour {
	private Transform myTrans;
	private float widthHeightRatio;
	public Vector2 scaleOnRatio1 = new Vector2(0.1f,0.1f);
	// Use this for initialization
	void Start () {
		myTrans = transform;
		SetScale();
	}
	
	void SetScale(){
		// At 1280x720 the ratio is about 1.78, so a y scale of 0.1 becomes 0.178.
		widthHeightRatio = (float)Screen.width/(float)Screen.height;
		myTrans.localScale = new Vector3(scaleOnRatio1.x, widthHeightRatio*scaleOnRatio1.y,1);
	}
	// Update is called once per frame
	void Update () {
		SetScale();
	}
}

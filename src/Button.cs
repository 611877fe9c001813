/*
 * Turns a click or tap on this object's 2D collider into a SendMessage call named by
 * onClickMethodName, delivered to this GameObject's components.
 */
using UnityEngine;
public class Button : MonoBehaviour {
	private bool pressed;
	public string onClickMethodName;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// On Android and iPhone only the first touch's Began phase counts, and in the Windows
		// editor or web player only a left-button press; other platforms get no input here.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			if(Input.touchCount > 0){
				if(Input.GetTouch(0).phase == TouchPhase.Began){
					checkTouch(Input.GetTouch(0).position);
				}
			}
		}else if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsWebPlayer){
			if(Input.GetMouseButtonDown(0)){
				checkTouch(Input.mousePosition);
			}
		}
	}
	void checkTouch(Vector3 pos){
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2(wp.x,wp.y);
		Collider2D[] colliders =  Physics2D.OverlapPointAll(touchPos);
		for (int i = 0; i < colliders.Length;i++)
		{
			if(collider2D == colliders[i])
			{
				SendMessage(onClickMethodName);
			}
		}
	}
}

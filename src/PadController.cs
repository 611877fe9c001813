/*
 * Turns mouse or touch input into a four-way pad. Each physics step it finds the collider under
 * the pointer, lights the matching arrow sprite and sets exactly one of the direction flags, which
 * other components read as public fields. Releasing the pointer or pressing outside the four
 * arrows clears every flag and restores the idle color. When isJoyStick is true the step does
 * nothing, so the flags keep whatever values they had.
 */
using UnityEngine;

public class PadController : MonoBehaviour {

	public Color onTouchColor;
	public Color idleColor;
	public GameObject up;
	public GameObject down;
	public GameObject left;
	public GameObject right;
	/// <summary>
	/// Collider under the pointer this step, or null when nothing is held.
	/// </summary>
	private Collider2D pressed;
	public bool upPressed;
	public bool downPressed;
	public bool leftPressed;
	public bool rightPressed;
	public bool isJoyStick = false;
	public Vector2 fuerza;

	// Use this for initialization
	void Start () {
		upPressed = false;
		downPressed = false;
		rightPressed = false;
		leftPressed = false;
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		if(!isJoyStick)
		{
			// Holding the button keeps hit-testing every step, so sliding onto another arrow
			// switches direction without lifting.
			if (Input.GetMouseButton (0)) {
				pressed = checkTouch (Input.mousePosition);
			} else {
				up.GetComponent<SpriteRenderer> ().color = idleColor;
				down.GetComponent<SpriteRenderer> ().color = idleColor;
				left.GetComponent<SpriteRenderer> ().color = idleColor;
				right.GetComponent<SpriteRenderer> ().color = idleColor;
				pressed = null;
			}
			
			
			if (pressed == up.collider2D) {
				// The color check makes the switch happen once per new arrow; while the same arrow
				// stays held the branch is skipped.
				if (up.GetComponent<SpriteRenderer> ().color != onTouchColor) {
					up.GetComponent<SpriteRenderer> ().color = onTouchColor;
					down.GetComponent<SpriteRenderer> ().color = idleColor;
					left.GetComponent<SpriteRenderer> ().color = idleColor;
					right.GetComponent<SpriteRenderer> ().color = idleColor;
					upPressed = true;
					downPressed = false;
					leftPressed = false;
					rightPressed = false;
				}
			} else if (pressed == down.collider2D) {
				if (down.GetComponent<SpriteRenderer> ().color != onTouchColor) {
					down.GetComponent<SpriteRenderer> ().color = onTouchColor;
					up.GetComponent<SpriteRenderer> ().color = idleColor;
					left.GetComponent<SpriteRenderer> ().color = idleColor;
					right.GetComponent<SpriteRenderer> ().color = idleColor;
					downPressed = true;
					upPressed = false;
					leftPressed = false;
					rightPressed = false;
				}
			}else if (pressed == left.collider2D) {
				if (left.GetComponent<SpriteRenderer> ().color != onTouchColor) {
					left.GetComponent<SpriteRenderer> ().color = onTouchColor;
					up.GetComponent<SpriteRenderer> ().color = idleColor;
					down.GetComponent<SpriteRenderer> ().color = idleColor;
					right.GetComponent<SpriteRenderer> ().color = idleColor;
					leftPressed = true;
					upPressed = false;
					downPressed = false;
					rightPressed = false;
				}
			}else if (pressed == right.collider2D) {
					if (right.GetComponent<SpriteRenderer> ().color != onTouchColor) {
						right.GetComponent<SpriteRenderer> ().color = onTouchColor;
						up.GetComponent<SpriteRenderer> ().color = idleColor;
						down.GetComponent<SpriteRenderer> ().color = idleColor;
						left.GetComponent<SpriteRenderer> ().color = idleColor;
						rightPressed = true;
						upPressed = false;
						downPressed = false;
						leftPressed = false;
					}
			} else {
				upPressed = false;
				downPressed = false;
				leftPressed = false;
				rightPressed = false;
				up.GetComponent<SpriteRenderer> ().color = idleColor;
				down.GetComponent<SpriteRenderer> ().color = idleColor;
				left.GetComponent<SpriteRenderer> ().color = idleColor;
				right.GetComponent<SpriteRenderer> ().color = idleColor;
			}
		}
	}


	private Collider2D checkTouch(Vector3 pos){
		// The screen point is mapped through the main camera and z is dropped, so OverlapPoint
		// returns the 2D collider at that spot or null.
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPosWorld = new Vector2(wp.x, wp.y);
		
		Collider2D hit = Physics2D.OverlapPoint(touchPosWorld);  
			return hit;
	}

}

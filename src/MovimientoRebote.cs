/*
 * Launches the body at (speedX, speedY) with no drag and bounces it off Pared-tagged triggers by
 * their name. Each bounce sets the axis facing that wall to the configured speed, pointing away,
 * and keeps the other axis.
 */
using UnityEngine;

public class MovimientoRebote : MonoBehaviour {
	public float speedX=1;
	public float speedY=1;
	// Use this for initialization
	void Start () {
		rigidbody2D.velocity = new Vector2(speedX,speedY);
		rigidbody2D.drag = 0;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Pared"){
			Vector2 velocity = rigidbody2D.velocity;
			Vector2 finalVelocity = new Vector2();
			// A wall with any other name leaves finalVelocity at zero, which stops the body.
			switch(other.name){
				case "arriba":
					finalVelocity.y = -speedY;
					finalVelocity.x = velocity.x;
					break;
				case "abajo":
					finalVelocity.y = speedY;
					finalVelocity.x = velocity.x;
					break;
				case "izquierda":
					finalVelocity.x = speedX;
					finalVelocity.y = velocity.y;
					break;
				case "derecha":
					finalVelocity.x = -speedX;
					finalVelocity.y = velocity.y;
					break;
			}
			rigidbody2D.velocity = finalVelocity;
		}
	}
}

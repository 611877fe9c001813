/*
 * Drives the player on a tap-to-move board. While input is allowed, a held pointer sets a target
 * shown by a marker object; Update walks toward it and picks an eight-direction walk animation
 * from the heading. Collisions and triggers end the run through die or explode, and other
 * components call win, crush, setTargetPosition and setInPlatform. Every ending removes all saws
 * and spawners and sets death or hasWon, which stops further movement. Level scenes show retry or
 * next buttons, while a scene with a "GUI" object reports an achievement and hands off to the
 * game-over and score components.
 */
using UnityEngine;

public class PointMoveBehaviour : MonoBehaviour {
	
	public float speedGo = 3f;
	public float fadeSpeed = 0.5f;
	private Vector2 currentTarget;
	public GameObject target;
	private Animator animator;
	public bool death;
	public bool isRolling;
	/// <summary>
	/// True while a target is pending; cleared on arrival.
	/// </summary>
	private bool targetExists;
	public Sprite crushed;
	public bool hasWon;
	/// <summary>
	/// Running total of the amounts passed to setInPlatform.
	/// </summary>
	private int isInPlatform;
	public GameObject victoria;
	private GameObject victoria_obj;
	private bool paused;
	private static Texture2D _staticRectTexture;
	private static GUIStyle _staticRectStyle;
	public GameObject onDie;
	public GameObject onWin;
	private GameObject pause;
	private GameObject music;
	private GameObject contin;
	private AdsManager adsManager;
	/// <summary>
	/// Set by explode so the delayed appearOnDie also removes this object.
	/// </summary>
	private bool destroyOnDie;
	
	// Use this for initialization
	void Awake () {
		Camera.main.aspect = 0.625f;
		// The prefab reference is replaced by a scene instance, which stays hidden at zero scale
		// until a target is set.
		target = (GameObject)GameObject.Instantiate(target);
		target.name = "Cruz_prefab";
		targetExists = false;
		target.transform.localScale = new Vector2(0,0);
		animator = GetComponent<Animator>();


		// Kept so win can play its AudioSource.
		victoria_obj = (GameObject)GameObject.Instantiate(victoria);

		gameObject.AddComponent<GUITexture>();
		guiTexture.pixelInset = new Rect(0f,0f , Screen.width, Screen.height);

		// This is the same preference the music button writes; 0 means muted.
		if(PlayerPrefs.GetInt("volumen") == 0)
		{
			GameObject.Find("musica_levels").GetComponent<AudioSource>().Stop();
		}

		adsManager = GameObject.Find("AdsManager").GetComponent<AdsManager>();
	}
	
	// Update is called once per frame
	void Update () {

		// Input and movement run only while not rolling, dead, won or paused; otherwise the else
		// branch holds velocity at zero.
		if(!isRolling && !death && !hasWon && !paused) {
		if( Input.GetMouseButton(0) ){
				// The world point's z is dropped by the Vector2 conversion.
				Vector2 targetPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				currentTarget = targetPosition;
				targetExists = true;
				target.transform.localScale = new Vector2(1,1);
				target.transform.position = targetPosition;
		}

		if(targetExists) {
			float step = speedGo * Time.deltaTime;

			Vector2 delta = new Vector2(currentTarget.x - this.transform.position.x, currentTarget.y - this.transform.position.y);

			// Heading in degrees, counterclockwise from +x in 0..360, built from the atan of the
			// slope plus a quadrant offset. Example: delta (-1,1) gives atan -45, plus 90 is 45,
			// plus offset 90 is 135, which selects the mirrored DIAG.UP branch; delta (1,-1) gives
			// 45 + 270 = 315, which selects DIAG.DOWN facing right.
			float tangente = delta.y / delta.x;
			float ArcTan = Mathf.Atan(tangente);

			double Angle = (180.0 * ArcTan) / Mathf.PI;

			double offset = 0;

			if (delta.x < 0 && delta.y > 0) {
				offset += 90;
			} else if (delta.x < 0 && delta.y < 0) {
				offset += 180;
			} else if (delta.x > 0 && delta.y < 0) {
				offset += 270;
			}

			if ((delta.x < 0 && delta.y > 0) || (delta.x > 0 && delta.y < 0))
				Angle = 90 + Angle;

			double FinalAngle = Angle + offset;

			// Comparing with the playing state's hash avoids resetting the bools every frame once
			// the right animation is on.
			int currentAnimName = animator.GetCurrentAnimatorStateInfo(0).nameHash;
			if(FinalAngle > 67.5f && FinalAngle < 112.5f) //UP
			{
				// Up and Down leave localScale alone, so the sprite keeps its last left or right
				// facing.
				if(currentAnimName != Animator.StringToHash("Up"))
				{
					animator.SetBool("Up", true);
					animator.SetBool("Diag.Up", false);
					animator.SetBool("Right", false);
					animator.SetBool("Diag.Down", false);
					animator.SetBool("Down", false);
				}
				
			}
			else if(FinalAngle > 22.5f && FinalAngle < 67.5f) //DIAG.UP
			{
				if(currentAnimName != Animator.StringToHash("Diag.Up"))
				{
					animator.SetBool("Diag.Up", true);
					animator.SetBool("Up", false);
					animator.SetBool("Right", false);
					animator.SetBool("Diag.Down", false);
					animator.SetBool("Down", false);
					transform.localScale = new Vector2(1,1);
				}				
			}
			else if((FinalAngle > 337.5f && FinalAngle < 360) || (FinalAngle > 0 && FinalAngle < 22.5f)) //RIGHT
			{
				if(currentAnimName != Animator.StringToHash("Right"))
				{
					animator.SetBool("Right", true);
					animator.SetBool("Up", false);
					animator.SetBool("Diag.Up", false);
					animator.SetBool("Diag.Down", false);
					animator.SetBool("Down", false);
					transform.localScale = new Vector2(1,1);
				}
				
			}
			else if(FinalAngle > 292.5f && FinalAngle < 337.5f) //DIAG.DOWN
			{
				if(currentAnimName != Animator.StringToHash("Diag.Down"))
				{
					animator.SetBool("Diag.Down", true);
					animator.SetBool("Up", false);
					animator.SetBool("Diag.Up", false);
					animator.SetBool("Right", false);
					animator.SetBool("Down", false);
					transform.localScale = new Vector2(1,1);
				}				
			}
			else if(FinalAngle > 247.5f && FinalAngle < 292.5f) //DOWN
			{
				if(currentAnimName != Animator.StringToHash("Down"))
				{
					animator.SetBool("Down", true);
					animator.SetBool("Up", false);
					animator.SetBool("Diag.Up", false);
					animator.SetBool("Right", false);
					animator.SetBool("Diag.Down", false);
				}			
			}
			else if(FinalAngle > 202.5f && FinalAngle < 247.5f) // DIAG.DOWN
			{
				if(currentAnimName != Animator.StringToHash("Diag.Down"))
				{
					animator.SetBool("Diag.Down", true);
					animator.SetBool("Up", false);
					animator.SetBool("Diag.Up", false);
					animator.SetBool("Right", false);
					animator.SetBool("Down", false);
					// A negative x scale mirrors the right-facing animations for headings on the
					// left half.
					transform.localScale = new Vector2(-1,1);
				}			
			}
			else if(FinalAngle > 157.5f && FinalAngle < 202.5f) // RIGHT
			{
				if(currentAnimName != Animator.StringToHash("Right"))
				{
					animator.SetBool("Right", true);
					animator.SetBool("Up", false);
					animator.SetBool("Diag.Up", false);
					animator.SetBool("Diag.Down", false);
					animator.SetBool("Down", false);
					transform.localScale = new Vector2(-1,1);
				}				
			}
			else if(FinalAngle > 112.5f && FinalAngle < 157.5f) // DIAG.UP
			{
				if(currentAnimName != Animator.StringToHash("Diag.Up"))
				{
					animator.SetBool("Diag.Up", true);
					animator.SetBool("Up", false);
					animator.SetBool("Right", false);
					animator.SetBool("Diag.Down", false);
					animator.SetBool("Down", false);
					transform.localScale = new Vector2(-1,1);
				}				
			}
			animator.SetBool("stand", false);
			// MoveTowards never passes the target, so the distance reaches exactly zero on arrival
			// and the check below fires.
			transform.position = Vector2.MoveTowards(transform.position, currentTarget, step);
			float distance = Vector2.Distance(transform.position, currentTarget);
			
			if(distance == 0) {
				targetExists = false;
				target.transform.localScale = new Vector2(0,0);
				animator.SetBool("stand", true);
				animator.SetBool("Diag.Up", false);
				animator.SetBool("Up", false);
				animator.SetBool("Right", false);
				animator.SetBool("Diag.Down", false);
				animator.SetBool("Down", false);
			}
			
		}

		}
		else
		{
			// Holds the body still while input is locked.
			rigidbody2D.velocity = new Vector2(0,0);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// While rolling, saws and lasers are ignored.
		if(!isRolling)
		{
			// Saws kill through die and lasers through explode; the death check keeps a second
			// contact from repeating the ending.
			if(other.tag == "Sierra")
			{
				if(!death)
				{
					die ();
				}
			}
			else if(other.tag == "Laser")
			{
				if(!death)
				{
					explode();
				}
			}
		}
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.tag == "Picos" && !isRolling)
		{
			if (!death)
			{
				die ();
			}
		}
	}

	/// <summary>
	/// Plays the death sound and animation, scatters body parts and shows an ad, then branches on
	/// which UI the scene has.
	/// </summary>
	public void die()
	{
		GetComponent<AudioSource>().Play();
		animator.SetTrigger("Die");
		death = true;
		GetComponent<ParteSpawner>().spawnBodyParts();
		adsManager.showAd();
		//Ya se murio
		if(GameObject.Find("boton_menu") != null)
		{
			GameObject retry = GameObject.Find("boton_retry_level");
			if(retry != null)
			{
				Invoke("appearOnDie",1);
			}
			else
			{
				GameObject retryButton= GameObject.Find("boton_retry");
				retryButton.GetComponent<Animator>().SetTrigger("appear");
			}
		}

		// Removing saws and spawners stops new hazards after death.
		GameObject[] gos = GameObject.FindGameObjectsWithTag("Sierra");
		foreach(GameObject go in gos)
		{
			Destroy(go);
		}

		GameObject[] spawners = GameObject.FindGameObjectsWithTag("Spawner");
		foreach(GameObject go in spawners)
		{
			Destroy(go);
		}

		//Game Over
		if(GameObject.Find("Grabadora") != null){
			Destroy(GameObject.Find("Grabadora").gameObject);
		}

		// A "GUI" object marks score mode. There an achievement is reported on Android or iPhone,
		// and the game-over, item, music, score and achievement components are told the run ended.
		if(GameObject.Find("GUI") != null)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				//Registrar muerte en google play
				Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER",100,(bool success) => 
				{}
				);
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				//Registrar muerte en game center
				Social.ReportProgress("dead",100,(bool success) => {
				}
				);
			}

			GameObject.Find("game_over").GetComponent<GameOverScript>().gameOver();
			GameObject.Find("Item Spawner").GetComponent<ItemController>().gameOver = true;
			GameObject.Find("musica_levels").GetComponent<AudioSource>().Stop();
			GameObject.Find("GUI").GetComponent<GUIText>().transform.position = new Vector2(-1,0.95f);
			GameObject.Find("GUI").GetComponent<ScoreManager>().finishGame();
			GameObject.Find("nerves_of_steel").GetComponent<SteelAchievement>().gotAchievement = true;
		}


	}

	/// <summary>
	/// Called by name through Invoke, so renaming it breaks the delayed calls in die, explode and
	/// crush.
	/// </summary>
	private void appearOnDie()
	{
		GameObject.Instantiate(onDie);
		GameObject music = GameObject.Find("boton_musica");
		music.transform.localScale = new Vector2(1,1);
		GameObject menu = GameObject.Find("boton_menu");
		menu.GetComponent<Animator>().SetTrigger("appear");
		GameObject retry = GameObject.Find("boton_retry_level");
		retry.GetComponent<Animator>().SetTrigger("appear");

		// True only after explode, which has already removed the sprite renderer.
		if(destroyOnDie)
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Shows the win panel and buttons, clears saws and spawners, stands the player still and swaps
	/// the level music for the victory sound; hasWon then blocks movement in Update.
	/// </summary>
	public void win()
	{
		Instantiate(onWin);
		GameObject menu = GameObject.Find("boton_menu");
		menu.GetComponent<Animator>().SetTrigger("appear");
		GameObject next = GameObject.Find("boton_next_level");
		next.GetComponent<Animator>().SetTrigger("appear");
		GameObject music = GameObject.Find("boton_musica");
		music.transform.localScale = new Vector2(1,1);

		GameObject[] gos = GameObject.FindGameObjectsWithTag("Sierra");
		foreach(GameObject go in gos)
		{
			Destroy(go);
		}

		GameObject prize = GameObject.Find("PRIZE");
		// The prize shows only when the saved "levels" value is below this level. For example, a
		// saved value of 3 shows it on level 4 but not on level 3.
		if(prize != null && PlayerPrefs.GetInt("levels") < GameObject.Find("SceneManager").GetComponent<LevelManager>().level)
		{
			prize.transform.localScale = new Vector2(1,1);
		}

		GameObject[] spawners = GameObject.FindGameObjectsWithTag("Spawner");
		foreach(GameObject go in spawners)
		{
			Destroy(go);
		}

		hasWon = true;
		animator.SetBool("stand", true);
		animator.SetBool("Diag.Up", false);
		animator.SetBool("Up", false);
		animator.SetBool("Right", false);
		animator.SetBool("Diag.Down", false);
		animator.SetBool("Down", false);

		victoria_obj.GetComponent<AudioSource>().Play();

		GameObject.Find("musica_levels").GetComponent<AudioSource>().Stop();
	}

	/// <summary>
	/// Laser death schedules the end panel before the rest runs. It also removes the sprite
	/// renderer while bones are spawned in its place, and sets destroyOnDie so appearOnDie deletes
	/// the player.
	/// </summary>
	private void explode()
	{
		adsManager.showAd();
		Invoke("appearOnDie",1);
		GetComponent<AudioSource>().Play();
		death = true;
		GetComponent<ParteSpawner>().spawnBones();
		GameObject[] gos = GameObject.FindGameObjectsWithTag("Sierra");
		foreach(GameObject go in gos)
		{
			Destroy(go);
		}

		GameObject[] spawners = GameObject.FindGameObjectsWithTag("Spawner");
		foreach(GameObject go in spawners)
		{
			Destroy(go);
		}

		Destroy(GetComponent<SpriteRenderer>());
		destroyOnDie = true;
	}

	public void crush()
	{
		adsManager.showAd();
		Invoke("appearOnDie",1);
		GetComponent<AudioSource>().Play();
		death = true;

		// Disabling the animator keeps it from overwriting the crushed sprite.
		animator.enabled = false;
		GetComponent<SpriteRenderer>().sprite = crushed;

		GameObject[] gos = GameObject.FindGameObjectsWithTag("Sierra");
		foreach(GameObject go in gos)
		{
			Destroy(go);
		}

		GameObject[] spawners = GameObject.FindGameObjectsWithTag("Spawner");
		foreach(GameObject go in spawners)
		{
			Destroy(go);
		}
	}

	/// <summary>
	/// Has the same effect as a held pointer in Update, for targets chosen by other code.
	/// </summary>
	public void setTargetPosition(Vector2 point)
	{
		currentTarget = point;
		targetExists = true;
		target.transform.localScale = new Vector2(1,1);
		target.transform.position = point;
	}

	/// <summary>
	/// Adds cantidad to the running total that IsInPlatform returns.
	/// </summary>
	public void setInPlatform(int cantidad)
	{
		isInPlatform += cantidad;
	}

	public int IsInPlatform()
	{
		return isInPlatform;
	}
}

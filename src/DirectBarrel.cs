/*
 * When the Player first enters the trigger, it is hidden at the barrel's centre and the "target"
 * child is shown. The player's PointMoveBehaviour receives the target position, rolling is set,
 * and the player's collider becomes a trigger. While rolling, Update waits timeToShoot, restores
 * the player's scale, spawns the particle, and moves the player toward the target at 10 units per
 * second until they meet. releasePlayer then resets everything. While idle, the "normal" child
 * spins if rotationSpeed is positive.
 */
using UnityEngine;

public class DirectBarrel : MonoBehaviour {

	public GameObject particle;
    public float distance;
    private Animator anim;
    private GameObject player;
    private bool rolling = false;
    private bool enter = false;
    private Transform target;

    private float currentTime = 0;
    private float timeToShoot = 0.5f;
    private Vector2 originalScale;
    public float rotationSpeed;

    private PointMoveBehaviour playerTarget;
	// Use this for initialization
	void Start () {
        anim = transform.FindChild("normal").gameObject.GetComponent<Animator>();
        target = transform.FindChild("normal").FindChild("target");
        target.transform.localScale = new Vector2(0, 0);
        playerTarget = GameObject.FindGameObjectWithTag("Player").GetComponent<PointMoveBehaviour>();
	}
	
	// Update is called once per frame
	void Update () {

        if(rolling)
        {
            if (currentTime <= timeToShoot)
            {
                currentTime += Time.deltaTime;
            }
            else
            {
                // The scale is zero only on the first frame after the wait, since it is restored
                // right here, so the particle spawns once per shot.
                if (player.transform.localScale.x == 0)
                {
                    GameObject newParticle = Instantiate(particle, transform.position, transform.rotation) as GameObject;
                    newParticle.GetComponent<ParticleSystem>().renderer.sortingLayerName = "buttons";
                    player.transform.localScale = originalScale;
                }
                
			    float currentGo = 10 * Time.deltaTime;
			    player.transform.position = Vector2.MoveTowards(player.transform.position, target.position, currentGo);
                
                Vector2 transformedTransform = transform.TransformDirection(target.transform.position);
                Vector2 transformedPlayer = transform.TransformDirection( player.transform.position );
			    // Both points go through the same direction transform, so this local distance
			    // reaches zero only when they coincide; MoveTowards lands exactly on the target
			    // once within one step.
			    float distance = Vector2.Distance(transformedPlayer, transformedTransform);
			    if(distance == 0){
				    releasePlayer();
			    }
            }
        }
        else
        {
            //girar
            if(rotationSpeed > 0)
            transform.FindChild("normal").Rotate(new Vector3(0, 0, 6) * rotationSpeed * Time.deltaTime);
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // enter blocks a second capture until releasePlayer clears it.
        if(other.tag == "Player" && !enter)
        {
		    target.transform.localScale = new Vector2(1 , 1 );
            playerTarget.setTargetPosition(target.transform.position);
            enter = true;
            anim.SetTrigger("shoot");
            other.gameObject.GetComponent<Animator>().SetTrigger("Roll");
            other.GetComponent<PointMoveBehaviour>().isRolling = true;
            other.gameObject.collider2D.isTrigger = true;
            // The scale is saved before it is zeroed so that Update can restore it at launch.
            originalScale = new Vector2(other.transform.localScale.x, other.transform.localScale.y);
			other.transform.localScale = new Vector2(0, 0);
            other.transform.position = transform.position;
            player = other.gameObject;
            rolling = true;
        }
    }

    /// <summary>
    /// Clears rolling, enter and the timer and hides the target, so the barrel can capture the
    /// player again and resumes spinning.
    /// </summary>
    public void releasePlayer()
    {
        rolling = false;
        enter = false;
        player.GetComponent<Animator>().SetTrigger("UnRoll");
        player.GetComponent<PointMoveBehaviour>().isRolling = false;
        player.collider2D.isTrigger = false;
        currentTime = 0;
		target.transform.localScale = new Vector2(0, 0);
    }
}

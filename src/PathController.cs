/*
 * Builds a level-select map where the chosen character walks along a chain of nodes to a tapped
 * level. Start spawns the player and a pointer object and locks levels from the saved progress.
 * Update waits for a tap on an unlocked node, then moves the player node by node in index order
 * until it reaches that node, and loads its level. The fields move, go, index and the two targets
 * carry this walk between frames.
 */
using UnityEngine;

public class PathController : MonoBehaviour {
		
		public float speed = 5;
		public GameObject[] nodes;
		
		private bool move = false;
		private bool go = false;
		
		private Transform player;
		public Transform[] posiblePlayers;
		private int index;
		
		private Transform currentTarget;
		private Transform nodeTarget;
		
		public GameObject mano;
		private GameObject manoRef;
		
		
		public GameObject startNode;
		
		int currentLevel;

		public int world;
		
		public Sprite candado;
		public GameObject prize;

		// Use this for initialization
		void Start ()
		{
		
			int selchar = PlayerPrefs.GetInt("selected_char");
		// The character prefab is picked by the index saved under "selected_char".
		player = (Transform) Instantiate(posiblePlayers[selchar]);
		player.name = "Player";
		index = -1;
		
		player.position = new Vector3(startNode.transform.position.x, startNode.transform.position.y, 1);
		
		manoRef = (GameObject) Instantiate(mano);
		manoRef.GetComponentInChildren<SpriteRenderer>().sortingLayerName = "fondo";
		
			//Bloqueo de niveles
			currentLevel = PlayerPrefs.GetInt("levels");
			if(currentLevel >= world*10){
				// Locks the nodes beyond the reached level, e.g. world 1 and levels 13 gives i
				// from 9 down to 4, leaving nodes 0 to 3 open.
				for(int i = 9; i > currentLevel-(world*10); i--){
					nodes[i].GetComponent<SpriteRenderer>().sprite = candado;
				}
			}
			else{
				for(int i = 0; i<nodes.Length; i++){
					nodes[i].GetComponent<SpriteRenderer>().sprite = candado;
				}
			}
			
			// The prize is hidden once progress reaches the first level of the next world.
			if(currentLevel >= (world+1)*10){
				prize.SetActive (false);
			}
			
		}
		
		// Update is called once per frame
		void Update () 
		{
			if (move)
			{
				float step = speed * Time.deltaTime;
				player.position = Vector2.MoveTowards(player.position, currentTarget.position, step);
				
				// Exact zero works because MoveTowards lands right on the target once it is within
				// one step.
				if (Vector2.Distance(player.position, currentTarget.position) == 0)
				{	
						
						// Arriving at any other node just moves the target on to the next node in
						// the array.
						if (currentTarget == nodeTarget && go)
						{	
							go = false;
							move = false;
						
							// The node's index gives the level number, e.g. world 1 and index 2
							// give "Level13".
							int level = world*10 + (index + 1);
							string path = "Level" + level;
							
							manoRef.GetComponentInChildren<SpriteRenderer>().sortingLayerName = "fondo";
							GameObject.Find("SONIDO_SELECT").GetComponent<AudioSource>().Play();
							AutoFade.LoadLevel(path, 1.0F, 1.0F, Color.black);
							return;
						}
						
						index++;
						currentTarget = nodes[index].transform;
				}
				
			}
			
			
			if(Input.GetMouseButtonDown(0) && !move)
			{
				Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Collider2D touch = Physics2D.OverlapPoint(pos);

                for (int i = 0; i < nodes.Length; i++)
                {

                    // Locked nodes carry the candado sprite, so a node only counts as selectable
                    // while its sprite is null.
                    if ((nodes[i].collider2D == touch) && nodes[i].GetComponent<SpriteRenderer>().sprite == null)
                    {

                        nodeTarget = touch.transform;
                        manoRef.transform.position = nodeTarget.position + new Vector3(0, 0.5F, 0);
                        manoRef.GetComponentInChildren<SpriteRenderer>().sortingLayerName = "character";
                        advance(i);
												GameObject.Find("SONIDO_PICK").GetComponent<AudioSource>().Play();

                    }

                }
	
			}
		}
		
		/// <summary>
		/// index starts at -1, so the first walk heads for node 0.
		/// </summary>
		public void advance(int to)
		{
			if(!move)
			{
			move = true;
			index++;
			go = true;
			currentTarget = nodes[index].transform;
			}	
		}
}

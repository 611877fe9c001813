/*
 * Activates the Play Games platform. An unauthenticated user gets the score and achievement
 * buttons hidden at scale zero and sign_in shown. A signed-in user gets sign_in hidden and a cloud
 * load from the CloudSave on this same object.
 */
using UnityEngine;
using GooglePlayGames;

public class LoginManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PlayGamesPlatform.Activate();
		if(!Social.localUser.authenticated){
			GameObject.Find("score_btn").transform.localScale  = new Vector2(0,0);
			GameObject.Find("score_btn").GetComponent<Animator>().enabled = false;
			GameObject.Find("achieve_btn").transform.localScale  = new Vector2(0,0);
			GameObject.Find("achieve_btn").GetComponent<Animator>().enabled = false;
			GameObject.Find("sign_in").transform.localScale  = new Vector2(0.3f,0.3f);
		}else{
			GameObject.Find("sign_in").transform.localScale  = new Vector2(0,0);
			gameObject.GetComponent<CloudSave>().LoadState();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Starts platform sign-in. Only on success it hides the sign-in button by scaling it to zero,
 * shows and animates the score and achievement buttons, then asks CloudSave to load state; a
 * failed sign-in changes nothing.
 */
using UnityEngine;

public class OnClickSignIn : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void onClickLogin()
    {
        // The callback runs once authentication finishes, not when this method returns.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                GameObject.Find("sign_in").transform.localScale = new Vector2(0, 0);
                GameObject.Find("score_btn").transform.localScale = new Vector2(0.3366643f, 0.3366643f);
                GameObject.Find("score_btn").GetComponent<Animator>().enabled = true;
                GameObject.Find("achieve_btn").transform.localScale = new Vector2(0.3366643f, 0.3366643f);
                GameObject.Find("achieve_btn").GetComponent<Animator>().enabled = true;
                GameObject.Find("login_manager").GetComponent<CloudSave>().LoadState();
            }
        }
        );
    }
}

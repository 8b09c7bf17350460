/*
 * Reward offer window: the reward button plays a movie through a manager object found by name, if
 * there is one, and both buttons destroy the window.
 */
using UnityEngine;

public class RewordWindow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void RewordBtn()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.BTN, 0.7f);

        if (GameObject.Find("AdfurikunManager"))
        {
            GameObject.Find("AdfurikunManager").GetComponent<AdfurikunManager>().PlayMovie();
        }
        
        Destroy(this.gameObject);
    }

    public void CloseBtn()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.BTN, 0.7f);

        Destroy(this.gameObject);
    }

}

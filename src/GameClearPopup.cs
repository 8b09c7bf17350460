using UnityEngine;

public class GameClearPopup : MonoBehaviour {

	GameMain gameMain;

	// Use this for initialization
	void Start () {
		// Needs an object named "Canvas" carrying GameMain.
		gameMain = GameObject.Find ("Canvas").GetComponent<GameMain> ();
	}

	// Update is called once per frame
	void Update () {

	}

	public void ReturnBtn(){

		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BTN, 0.7f);

		gameMain.GameAgain ();
	}

	public void WaitBtn(){
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BTN, 0.7f);
		// Only closes the popup and leaves the game state as it is.
		Destroy (this.gameObject);
	}

}

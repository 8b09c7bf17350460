/*
 * Creates the game-clear popup under windowPlace, using the first prefab while the saved clear
 * flag is 0 or absent and the second otherwise.
 */
using UnityEngine;

public class GameClearController : MonoBehaviour {

	public GameObject gameClearPopup;
	public GameObject gameClearPopup_2;

	public void GameClear(){


		GameObject popup;

		Transform trans  = GameObject.Find ("windowPlace").transform;

		if (PlayerPrefs.GetInt (Constants.SAVE_CLEAR_FLAG, 0) == 0) {
			popup = Instantiate (gameClearPopup);
		} else {
			popup = Instantiate (gameClearPopup_2);
		}

		// Passing false keeps the prefab's local position, rotation and scale rather than its
		// world placement.
		popup.transform.SetParent (trans, false);


	}

}

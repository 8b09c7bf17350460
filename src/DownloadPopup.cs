/*
 * Both buttons play a click sound first. Download passes this component to the screen capture, and
 * close re-shows the menu under windowPlace and destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class DownloadPopup : MonoBehaviour {

	public void DownloadBtn(){
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BTN, 0.7f);

		CaptureScreenAndroid.CaptureScreen (this);
	}


	public void CloseBtn(){
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BTN, 0.7f);
		// Needs an active windowPlace object with a child named menu; otherwise this throws before
		// the popup is destroyed.
		GameObject.Find ("windowPlace").transform.FindChild ("menu").gameObject.SetActive (true);
		Destroy (gameObject);
	}


}

/*
 * Runs one timed story scene as a coroutine, fading message images in and out with iTween value
 * tweens and ending by handing control back to the StoryController named "StoryBase". SetStory
 * picks the opening, the ending or a generic scene by story number. Each fade tween names one of
 * the Fede methods as its onupdate, and iTween calls that method by name with the current alpha,
 * so the numbered methods, the storyMessage indexes and the strings given to the fade helpers must
 * stay in step. Recollection and NextStory keep a separate tap counter that destroys only this
 * object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StoryManager : MonoBehaviour
{
	public Image storyImg;
	/// <summary>
	/// Message images in display order; index i is driven only by FedeStoryMassage_(i+1), so the
	/// generic scene needs at least two entries and the ending needs twenty-two.
	/// </summary>
	public Image[] storyMessage;
	public GameObject storyImgObj;
	public Image shadow;
	public Image boss;
	public Image bossLight;
	public GameObject messageFrame;
	/// <summary>
	/// Frames swapped into boss near the end of the ending; indexes 0 to 4 are read.
	/// </summary>
	public Sprite[] ragialBoss;

	private int recollectionCount = 0;
	private int gameProgress = 0;


	/// <summary>
	/// Story 0 plays the opening, 7 plays the ending, and any other number, such as 3, runs
	/// StoryProcess.
	/// </summary>
	public void SetStory (int story)
	{
		if (story == 0) {
			StartCoroutine (StartProcess ());
		} else if (story == 7) {
			StartCoroutine (EndingProcess ());
		} else {
			StartCoroutine (StoryProcess ());
		}
	}

	void FedeStory (float value)
	{
		storyImg.color = new Color (1, 1, 1, value);
	}

	/// <summary>
	/// Tints storyImg black as well as setting its alpha, so the closing fade from 1 to 0 darkens
	/// the picture while it turns transparent.
	/// </summary>
	void FedeStoryBlack (float value)
	{
		storyImg.color = new Color (0, 0, 0, value);
	}

	/// <summary>
	/// Each numbered method sets one message image to white with the tween's alpha; iTween finds it
	/// by the name built in CallFadeInMessge or CallFadeOutMessge.
	/// </summary>
	void FedeStoryMassage_1 (float value)
	{
		storyMessage [0].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_2 (float value)
	{
		storyMessage [1].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_3 (float value)
	{
		storyMessage [2].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_4 (float value)
	{
		storyMessage [3].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_5 (float value)
	{
		storyMessage [4].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_6 (float value)
	{
		storyMessage [5].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_7 (float value)
	{
		storyMessage [6].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_8 (float value)
	{
		storyMessage [7].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_9 (float value)
	{
		storyMessage [8].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_10 (float value)
	{
		storyMessage [9].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_11 (float value)
	{
		storyMessage [10].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_12 (float value)
	{
		storyMessage [11].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_13 (float value)
	{
		storyMessage [12].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_14 (float value)
	{
		storyMessage [13].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_15 (float value)
	{
		storyMessage [14].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_16 (float value)
	{
		storyMessage [15].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_17 (float value)
	{
		storyMessage [16].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_18 (float value)
	{
		storyMessage [17].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_19 (float value)
	{
		storyMessage [18].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_20 (float value)
	{
		storyMessage [19].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_21 (float value)
	{
		storyMessage [20].color = new Color (1, 1, 1, value);
	}

	void FedeStoryMassage_22 (float value)
	{
		storyMessage [21].color = new Color (1, 1, 1, value);
	}

	void FedeShadow (float value)
	{
		shadow.color = new Color (1, 1, 1, value);
	}

	void FedeBoss (float value)
	{
		boss.color = new Color (1, 1, 1, value);
		bossLight.color = new Color (1, 1, 1, value);
	}

	/// <summary>
	/// Relies on the controller having renamed itself to "StoryBase" in its Start; that controller
	/// then destroys itself, and this scene with it as its child.
	/// </summary>
	void DestroyObject ()
	{
		GameObject.Find ("StoryBase").GetComponent<StoryController> ().DestoryObject ();
	}

	/// <summary>
	/// Sets how many taps NextStory accepts: the given number before the clear flag is saved,
	/// otherwise the length of Constants.BROKEN_PART_TAP_NUM. Zero destroys this object at once;
	/// otherwise the button is enabled and storyImg is shown fully opaque.
	/// </summary>
	public void Recollection (int storyNum)
	{
		Debug.Log (storyNum);

		if (PlayerPrefs.GetInt (Constants.SAVE_CLEAR_FLAG, 0) == 0) {
			gameProgress = storyNum;
		} else {
			gameProgress = Constants.BROKEN_PART_TAP_NUM.Length;
		}

		if (gameProgress != 0) {
			gameObject.GetComponent<Button> ().enabled = true;
			storyImg.color = new Color (1, 1, 1, 1);
		} else {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Counts one tap and destroys this object once the count reaches gameProgress; with
	/// gameProgress 3 the third call destroys it.
	/// </summary>
	public void NextStory ()
	{
		recollectionCount++;

		if (recollectionCount >= gameProgress) {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Generic scene: a new message every 2 s up to the array length, capped at eight, then a 3 s
	/// hold before they all fade out together.
	/// </summary>
	IEnumerator StoryProcess ()
	{
		CallFadeInMessge ("1");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("2");

		// Each extra message and its 2 s wait happen only if that image exists, so a four-message
		// scene starts fade-ins at 0, 2, 4 and 6 s.
		if (storyMessage.Length >= 3) {
			yield return new WaitForSeconds (2.0f);
			CallFadeInMessge ("3");
		}

		if (storyMessage.Length >= 4) {
			yield return new WaitForSeconds (2.0f);
			CallFadeInMessge ("4");
		}

		if (storyMessage.Length >= 5) {
			yield return new WaitForSeconds (2.0f);
			CallFadeInMessge ("5");
		}

		if (storyMessage.Length >= 6) {
			yield return new WaitForSeconds (2.0f);
			CallFadeInMessge ("6");
		}

		if (storyMessage.Length >= 7) {
			yield return new WaitForSeconds (2.0f);
			CallFadeInMessge ("7");
		}

		if (storyMessage.Length >= 8) {
			yield return new WaitForSeconds (2.0f);
			CallFadeInMessge ("8");
		}

		yield return new WaitForSeconds (3.0f);

		// These fade-outs take 2 s, but the wait below is 1 s, so the background fade overlaps
		// their second half.
		CallFadeOutMessge ("1");
		CallFadeOutMessge ("2");

		if (storyMessage.Length >= 3) {
			CallFadeOutMessge ("3");
		}

		if (storyMessage.Length >= 4) {
			CallFadeOutMessge ("4");
		}

		if (storyMessage.Length >= 5) {
			CallFadeOutMessge ("5");
		}

		if (storyMessage.Length >= 6) {
			CallFadeOutMessge ("6");
		}

		if (storyMessage.Length >= 7) {
			CallFadeOutMessge ("7");
		}

		if (storyMessage.Length >= 8) {
			CallFadeOutMessge ("8");
		}

		yield return new WaitForSeconds (1.0f);

		Hashtable fadeOutStoryHash = new Hashtable ();
		fadeOutStoryHash.Add ("from", 1.0f);
		fadeOutStoryHash.Add ("to", 0.0f);
		fadeOutStoryHash.Add ("time", 2.5f);
		fadeOutStoryHash.Add ("onupdate", "FedeStoryBlack");
		fadeOutStoryHash.Add ("easetype", iTween.EaseType.linear);
		iTween.ValueTo (gameObject, fadeOutStoryHash);

		// Matches the 2.5 s tween so the image is fully transparent before the hand-back; for four
		// messages this lands at 12.5 s.
		yield return new WaitForSeconds (2.5f);

		DestroyObject ();
	}

	/// <summary>
	/// Opening scene: two messages, then the same hold and fade to black as the generic scene.
	/// </summary>
	IEnumerator StartProcess ()
	{

		CallFadeInMessge ("1");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("2");
		yield return new WaitForSeconds (3.0f);

		CallFadeOutMessge ("1");
		CallFadeOutMessge ("2");

		yield return new WaitForSeconds (1.0f);

		Hashtable fadeOutStoryHash = new Hashtable ();
		fadeOutStoryHash.Add ("from", 1.0f);
		fadeOutStoryHash.Add ("to", 0.0f);
		fadeOutStoryHash.Add ("time", 2.5f);
		fadeOutStoryHash.Add ("onupdate", "FedeStoryBlack");
		fadeOutStoryHash.Add ("easetype", iTween.EaseType.linear);
		iTween.ValueTo (gameObject, fadeOutStoryHash);

		yield return new WaitForSeconds (2.5f);

		// Saved only after the whole sequence has run, so if this object is destroyed earlier the
		// flag stays unset.
		PlayerPrefs.SetInt (Constants.FIRST_START_FLAG, 1);

		// For the opening, the controller's current story is 0, so it destroys itself without
		// requesting an interstitial.
		DestroyObject ();
	}

	/// <summary>
	/// Ending: five messages, a pan and shrink of storyImgObj, five framed message groups, a boss
	/// sprite animation and fade, then one last message.
	/// </summary>
	IEnumerator EndingProcess ()
	{
		CallFadeInMessge ("1");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("2");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("3");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("4");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("5");
		yield return new WaitForSeconds (3.0f);

		CallFadeOutMessge ("1");
		CallFadeOutMessge ("2");
		CallFadeOutMessge ("3");
		CallFadeOutMessge ("4");
		CallFadeOutMessge ("5");

		yield return new WaitForSeconds (3.0f);

		// The picture starts enlarged 2.5 times and raised to local y 480 before it is shown, so
		// the downward move that follows pans across it.
		storyImgObj.transform.localScale = new Vector2 (2.5f, 2.5f);
		storyImgObj.transform.localPosition = new Vector2 (0, 480f);
		storyImgObj.SetActive (true);

		yield return new WaitForSeconds (3.0f);

		Hashtable moveHash = new Hashtable ();
		moveHash.Add ("y", -540f);
		moveHash.Add ("time", 5f);
		moveHash.Add ("easetype", iTween.EaseType.linear);
		iTween.MoveTo (storyImgObj, moveHash);

		// Waits half a second past the 5 s move before the shadow starts to fade.
		yield return new WaitForSeconds (5.5f);

		Hashtable fadeOutShadowHash = new Hashtable ();
		fadeOutShadowHash.Add ("from", 1.0f);
		fadeOutShadowHash.Add ("to", 0.0f);
		fadeOutShadowHash.Add ("time", 2.5f);
		fadeOutShadowHash.Add ("onupdate", "FedeShadow");
		fadeOutShadowHash.Add ("easetype", iTween.EaseType.linear);
		iTween.ValueTo (gameObject, fadeOutShadowHash);

		yield return new WaitForSeconds (4.0f);

		// Shrinks back to scale 1 over 3 s with a bouncing ease; the move to y 0 starts 1 s later
		// and runs 2 s, so both finish together.
		Hashtable scaleHash = new Hashtable ();
		scaleHash.Add ("x", 1f);
		scaleHash.Add ("y", 1f);
		scaleHash.Add ("time", 3f);
		scaleHash.Add ("easetype", iTween.EaseType.easeInBounce);
		iTween.ScaleTo (storyImgObj, scaleHash);

		yield return new WaitForSeconds (1.0f);

		Hashtable moveDefaultHash = new Hashtable ();
		moveDefaultHash.Add ("y", 0f);
		moveDefaultHash.Add ("time", 2f);
		moveDefaultHash.Add ("easetype", iTween.EaseType.linear);
		iTween.MoveTo (storyImgObj, moveDefaultHash);

		yield return new WaitForSeconds (3.0f);

		// The frame is shown only for messages 6 to 21, which run in groups of four, three, three,
		// three and three, each group fading out together 3 s after its last fade-in.
		messageFrame.SetActive (true);

		yield return new WaitForSeconds (1.0f);

		CallFadeInMessge ("6");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("7");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("8");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("9");
		yield return new WaitForSeconds (3.0f);

		CallFadeOutMessge ("6");
		CallFadeOutMessge ("7");
		CallFadeOutMessge ("8");
		CallFadeOutMessge ("9");

		yield return new WaitForSeconds (2.0f);

		CallFadeInMessge ("10");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("11");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("12");
		yield return new WaitForSeconds (3.0f);

		CallFadeOutMessge ("10");
		CallFadeOutMessge ("11");
		CallFadeOutMessge ("12");

		yield return new WaitForSeconds (2.0f);

		CallFadeInMessge ("13");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("14");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("15");
		yield return new WaitForSeconds (3.0f);

		CallFadeOutMessge ("13");
		CallFadeOutMessge ("14");
		CallFadeOutMessge ("15");

		yield return new WaitForSeconds (2.0f);

		CallFadeInMessge ("16");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("17");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("18");
		yield return new WaitForSeconds (3.0f);

		CallFadeOutMessge ("16");
		CallFadeOutMessge ("17");
		CallFadeOutMessge ("18");

		yield return new WaitForSeconds (2.0f);

		CallFadeInMessge ("19");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("20");
		yield return new WaitForSeconds (2.0f);
		CallFadeInMessge ("21");
		yield return new WaitForSeconds (3.0f);

		CallFadeOutMessge ("19");
		CallFadeOutMessge ("20");
		CallFadeOutMessge ("21");

		yield return new WaitForSeconds (2.0f);

		messageFrame.SetActive (false);

		yield return new WaitForSeconds (1.0f);

		// Steps through boss frames 0 to 4 at 0.1 s apart and leaves frame 4 showing.
		boss.sprite = ragialBoss [0];
		yield return new WaitForSeconds (0.1f);
		boss.sprite = ragialBoss [1];
		yield return new WaitForSeconds (0.1f);
		boss.sprite = ragialBoss [2];
		yield return new WaitForSeconds (0.1f);
		boss.sprite = ragialBoss [3];
		yield return new WaitForSeconds (0.1f);
		boss.sprite = ragialBoss [4];

		yield return new WaitForSeconds (3.0f);

		// Fades boss and bossLight from 1 to 0 over 2.5 s; the 3.5 s wait leaves a 1 s pause
		// before the closing message.
		Hashtable fadeOutBossHash = new Hashtable ();
		fadeOutBossHash.Add ("from", 1.0f);
		fadeOutBossHash.Add ("to", 0.0f);
		fadeOutBossHash.Add ("time", 2.5f);
		fadeOutBossHash.Add ("onupdate", "FedeBoss");
		fadeOutBossHash.Add ("easetype", iTween.EaseType.linear);
		iTween.ValueTo (gameObject, fadeOutBossHash);

		yield return new WaitForSeconds (3.5f);

		CallFadeInMessge ("22");

		yield return new WaitForSeconds (4.0f);
		CallFadeOutMessge ("22");
		yield return new WaitForSeconds (3.0f);

		// Here the controller's current story is 7, so it asks for an interstitial if its manager
		// object is in the scene, then destroys itself.
		DestroyObject ();
	}



	/// <summary>
	/// Starts a 2 s linear tween from 0 to 1 whose onupdate is "FedeStoryMassage_" plus num; "3"
	/// calls FedeStoryMassage_3, which sets storyMessage[2], so num must be 1 to 22.
	/// </summary>
	private void CallFadeInMessge (string num)
	{
		Hashtable fadeInMessagehash = new Hashtable ();
		fadeInMessagehash.Add ("from", 0f);
		fadeInMessagehash.Add ("to", 1.0f);
		fadeInMessagehash.Add ("time", 2f);
		fadeInMessagehash.Add ("onupdate", "FedeStoryMassage_" + num);
		fadeInMessagehash.Add ("easetype", iTween.EaseType.linear);
		iTween.ValueTo (gameObject, fadeInMessagehash);
	}

	/// <summary>
	/// Same as CallFadeInMessge but tweens alpha from 1 down to 0.
	/// </summary>
	private void CallFadeOutMessge (string num)
	{
		Hashtable fadeOutMessagehash = new Hashtable ();
		fadeOutMessagehash.Add ("from", 1.0f);
		fadeOutMessagehash.Add ("to", 0.0f);
		fadeOutMessagehash.Add ("time", 2.0f);
		fadeOutMessagehash.Add ("onupdate", "FedeStoryMassage_" + num);
		fadeOutMessagehash.Add ("easetype", iTween.EaseType.linear);
		iTween.ValueTo (gameObject, fadeOutMessagehash);
	}
}

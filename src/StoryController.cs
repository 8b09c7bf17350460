/*
 * Shows story prefabs one at a time as children of this object and destroys itself after the last
 * one. Recollection decides how far to go, each NextStory replaces the child named "story" with
 * the next prefab, and StoryManager ends a scene through DestoryObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryController : MonoBehaviour
{
	public GameObject[] storyPrefs;

	private int recollectionCount = 0;
	private int gameProgress = 0;
	private int currentStory = 0;


	void Start ()
	{
		// StoryManager.DestroyObject looks this object up by this exact name.
		this.name = "StoryBase";
	}

	public void Recollection (int storyNum)
	{
		Debug.Log (storyNum);

		if (PlayerPrefs.GetInt (Constants.SAVE_CLEAR_FLAG, 0) == 0) {
			gameProgress = storyNum;
		} else {
			gameProgress = storyPrefs.Length;
		}

		if (gameProgress != 0) {
			gameObject.GetComponent<Button> ().enabled = true;
			NextStory ();
		} else {
			Destroy (gameObject);
		}
	}

	public void NextStory ()
	{
		if (GameObject.Find ("story")) {
			Destroy (GameObject.Find ("story"));
		}

		// Example: storyNum 2 shows prefabs 0, 1 and 2 on three calls, and the fourth call
		// destroys this object; indexes never go past 7.
		if (recollectionCount <= gameProgress && recollectionCount < 8) {
			CreateStoryPref (recollectionCount);
			recollectionCount++;
		} else {
			Destroy (gameObject);
		}
	}


	public void CreateStoryPref (int storyNum)
	{
		currentStory = storyNum;
		GameObject story = Instantiate (storyPrefs [storyNum]);
		story.transform.SetParent (gameObject.transform, false);
		story.name = "story";
		story.GetComponent<StoryManager> ().SetStory (storyNum);
	}

	public void DestoryObject ()
	{
		if (currentStory != 0) {
			if (GameObject.Find ("AdfurikunManager")) {
				GameObject.Find ("AdfurikunManager").GetComponent<AdfurikunManager> ().ShowAdfurikunInters (0);
			}
		}
		Destroy (gameObject);
	}
}

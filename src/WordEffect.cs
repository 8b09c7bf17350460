/*
 * On start, shrinks the word object to 0.7 scale and slides it to x 0 over three seconds, then
 * hides the filter object half a second after both tweens end.
 */
using UnityEngine;
using System.Collections;

public class WordEffect : MonoBehaviour
{
	public GameObject word;
	public GameObject filter;

	void Start ()
	{
		StartCoroutine (WordEffectProc ());
	}

	void Update ()
	{
	}

	IEnumerator WordEffectProc ()
	{
		Hashtable scaleHash = new Hashtable ();
		scaleHash.Add ("x", 0.7f);
		scaleHash.Add ("y", 0.7f);
		scaleHash.Add ("time", 3.0f);
		iTween.ScaleTo (word, scaleHash);

		Hashtable moveHash = new Hashtable ();
		moveHash.Add ("x", 0.0f);
		moveHash.Add ("time", 3.0f);
		iTween.MoveTo (word, moveHash);

		yield return new WaitForSeconds (3.5f);

		filter.SetActive (false);
	}
}

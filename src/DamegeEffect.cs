/*
 * Steps an Image through the sprite list, one sprite per frame, holds the last sprite for 0.3
 * seconds, then destroys its own game object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DamegeEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {

		StartCoroutine (StartEffect());

	}

	private IEnumerator StartEffect(){
		//アニメーション開始
		for (int i = 0; i < effects.Length; i++) {
			
			effect.sprite = effects[i];
			// Waiting one frame per sprite means N sprites take N frames.
			yield return null;
		}

		yield return new WaitForSeconds(0.3f);

		DestroyEffect ();

	}

	public void DestroyEffect(){
		Destroy (this.gameObject);
	}

	public Sprite[] effects;
	public Image effect;	//ダメージエフェクトを表示するオブジェクト
}

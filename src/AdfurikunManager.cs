/*
 * Connects one persistent scene object to two ad helper components. Awake finds the helpers by
 * object name, and Start then hands this game object to the movie-reward helper, so Awake must run
 * first. Interstitial requests are passed on with an index, and a reward movie plays once the
 * helper reports it is prepared. The helper reports progress back through MovieRewardCallback. A
 * finished play grants the reward through GameMain, and a finished or failed play reloads the next
 * movie and returns the screen to portrait.
 */
using UnityEngine;
using AOT;
using System.Collections;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute {
    public MonoPInvokeCallbackAttribute(System.Type type) {
    }
}

public class AdfurikunManager : MonoBehaviour {

	private AdfurikunUtility adfurikunUtility;
	private AdfurikunMovieRewardUtility adfurikunMovieRewardUtility;

	// Use this for initialization
	void Awake () {

		// Keeps this object across scene loads, so the helper references and callbacks stay bound
		// after a scene change.
		DontDestroyOnLoad (gameObject);

		// Utilityクラス取得
		adfurikunUtility = GameObject.Find("AdfurikunUtility").GetComponent<AdfurikunUtility>();
		// GameObject.Find returns null when no active object has the name, and GetComponent then
		// throws, so both helper objects must exist and be active when this wakes.
		adfurikunMovieRewardUtility = GameObject.Find("AdfurikunMovieRewardUtility").GetComponent<AdfurikunMovieRewardUtility>();

	}

	// Use this for initialization
	void Start () {


		// 動画広告の作成
		adfurikunMovieRewardUtility.setMovieRewardSrcObject(gameObject);
	}

	/// <summary>
	/// Showes the intersects Ad.
	/// </summary>
	/// <param name="index">Index.1:afterTimerTutorial</param>
	public void ShowAdfurikunInters(int index){
		// 表示
		adfurikunUtility.showIntersAd(gameObject, index);
	}

	// インタースティシャルが閉じた時
	void AdfurikunIntersAdClose(int index) {
	}

	// 動画を流す
	public void PlayMovie() {
		// 準備開始処理
		StartCoroutine (StartMovie());
	}

	/// <summary>
	/// Polls every half second with no time limit until the movie is prepared, then plays it once;
	/// if preparation never succeeds the coroutine keeps waiting.
	/// </summary>
	private IEnumerator StartMovie() {
		while(true){
			
			if(adfurikunMovieRewardUtility.isPreparedMovieReward()){
				break;
			}
			yield return new WaitForSeconds(0.5f);
		}
		// 再生
		adfurikunMovieRewardUtility.playMovieReward();
	}

	// アダフリ動画コールバック
	void MovieRewardCallback(ArrayList vars) {
		// Expects element 0 to be a boxed int and elements 1 and 2 to be strings; any other shape
		// makes these casts throw.
		Debug.Log("MovieRewardCallback:"+(int)vars[0]+":"+(string)vars[1]+":"+(string)vars[2]);

		int status = (int)vars[0];
		string code = (string)vars[1];
		string msg = (string)vars[2];

		// 動画の状態
		switch (status) {
		case (int)AdfurikunMovieRewardUtility.ADF_MovieStatus.Preparation_Start://準備開始
			Debug.Log("準備開始");
			break;
		case (int)AdfurikunMovieRewardUtility.ADF_MovieStatus.Preparation_Finish://準備完了
			Debug.Log("準備完了");
			break;
		case (int)AdfurikunMovieRewardUtility.ADF_MovieStatus.Preparation_Failure://準備失敗
			Debug.Log("準備失敗");
			// A failed preparation requests a new load, which lets a PlayMovie poll that is
			// already waiting still finish later.
			adfurikunMovieRewardUtility.reloadMovieReward();
			break;
		case (int)AdfurikunMovieRewardUtility.ADF_MovieStatus.Play_Start://再生開始
			Debug.Log("再生開始");
			break;
		case (int)AdfurikunMovieRewardUtility.ADF_MovieStatus.Play_Finish://再生完了
			Debug.Log("再生完了");
			// ゲームデータに反映
			GameObject.FindGameObjectWithTag ("GameMain").GetComponent<GameMain>().GiveReword();
			// 次の動画をロード
			adfurikunMovieRewardUtility.reloadMovieReward();
			// 縦に戻す
			Screen.orientation = ScreenOrientation.Portrait;
			break;
		case (int)AdfurikunMovieRewardUtility.ADF_MovieStatus.Play_Failure://再生失敗
			Debug.Log("再生失敗");
			// 次の動画をロード
			adfurikunMovieRewardUtility.reloadMovieReward();
			// 縦に戻す
			Screen.orientation = ScreenOrientation.Portrait;
			break;
		}

	}
}

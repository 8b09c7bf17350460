/*
 * Shows a bottom banner and an interstitial through Google Mobile Ads on an object kept across
 * scenes. Start loads both ads. Closing the interstitial destroys it and loads a fresh one, and
 * each return from pause counts toward showing it.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// admonから広告を取得して表示
/// </summary>
public class AdmobManager: MonoBehaviour
{
	BannerView bannerView;
	InterstitialAd interstitial;
	/// <summary>
	/// Counts ShowInterstitial calls since the last interstitial shown.
	/// </summary>
	int intervalCount;

	/// <summary>
	/// admobを生成
	/// </summary>
	void Start ()
	{
		DontDestroyOnLoad (gameObject);
		////リクエストを作成
		RequestBanner();
		RequestInterstitial();
		intervalCount = 0;
	}

	/// <summary>
	/// admobのバナーを作成
	/// </summary>
	void RequestBanner()
	{

		// Android用広告ユニットで初期化
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";

		// 画面下部にバナー表示
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

		AdRequest request = new AdRequest.Builder ().Build();

		// 広告をロード
		bannerView.LoadAd (request);
	}

	/// <summary>
	/// admobのインタースティシャルを作成
	/// </summary>
	void RequestInterstitial()
	{
		// Android用広告ユニットで初期化
		string adUnitId = "ca-app-pub-0000000000000000/1111111111";

		// admobのインタースティシャルを初期化
		interstitial = new InterstitialAd (adUnitId);
		//広告を閉じた時のメソッドを登録
		interstitial.AdClosed += HandleInterstitialClosed;
		AdRequest request = new AdRequest.Builder ().Build ();
		//広告をロード
		interstitial.LoadAd (request);
	}

	/// <summary>
	/// admobのインタースティシャルを閉じた時の処理をこのクラスで実装
	/// </summary>
	public void HandleInterstitialClosed(object sender, System.EventArgs args){
		// The closed ad is destroyed and replaced, so each InterstitialAd created here is loaded
		// and shown once.
		interstitial.Destroy ();
		//再度リクエスト 
		RequestInterstitial();
	}

	public void ShowInterstitialEvery(){

		if (interstitial.IsLoaded ()) {
			//広告が表示できる場合ロード 								
			interstitial.Show ();
		} 			

	}

	/// <summary>
	/// Shows the interstitial.
	/// </summary>
	public void ShowInterstitial()
	{
		intervalCount++;

		// Shows on every second call while loaded: calls give counts 1 then 2, and the second
		// shows the ad and resets to 0; if the ad is not loaded, the count keeps rising and the
		// next loaded call shows it.
		if (interstitial.IsLoaded () && intervalCount >= 2) {
			//広告が表示できる場合ロード 								
			interstitial.Show ();
			intervalCount=0;
		} 			
	}

	/// <summary>
	/// Only resuming (pauseStatus false) counts, so the interstitial appears on about every second
	/// return to the app.
	/// </summary>
	void OnApplicationPause(bool pauseStatus){
		if(pauseStatus) {
		//ポーズされる時
		} else {

			ShowInterstitial ();
		}
	}

	void OnApplicationQuit(){
	



	}


}

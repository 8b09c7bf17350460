/*
 * Drives the menu window. On start it picks the sound button sprite from the stored BGM flag, and
 * unlocks the download button only when the clear flag written by GameMain.GameAgain is 1. Its
 * buttons toggle BGM, share a tweet, open the download popup, close the menu or ask GameMain for
 * the story recollection. The GameMain reference is found by tag in Awake, so an object tagged
 * GameMain must exist when the menu is created.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;
using UnityTweetSharer;

public class MenuManager : MonoBehaviour {

    public Image soundBtn;
    public Sprite[] soundImg;

    public GameObject downloadBtn;
    public Sprite[] downloadImg;
    public GameObject downloadPopup;

    private GameMain gameMain;

    private void Awake()
    {
        gameMain = GameObject.FindGameObjectWithTag("GameMain").GetComponent<GameMain>();
    }

    // Use this for initialization
	void Start () {
        // A missing BGM flag counts as 1; soundImg[0] is shown while BGM plays and soundImg[1]
        // while it is stopped.
        if (PlayerPrefs.GetInt(Constants.BGM_FLG_NAME, 1) == 1)
        {
            soundBtn.sprite = soundImg[0];
        }
        else
        {
            soundBtn.sprite = soundImg[1];
        }

        int clearFlg = PlayerPrefs.GetInt(Constants.SAVE_CLEAR_FLAG, 0);
        if (clearFlg == 0)
        {
            downloadBtn.GetComponent<Image>().sprite = downloadImg[0];
            downloadBtn.GetComponent<Button>().enabled = false;
        }
        else
        {
            downloadBtn.GetComponent<Image>().sprite = downloadImg[1];
            downloadBtn.GetComponent<Button>().enabled = true;
        }

        // Resizes the Image to the pixel size of whichever sprite was chosen.
        downloadBtn.GetComponent<Image>().SetNativeSize();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void TweetBtn()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.BTN, 0.7f);
        StartCoroutine("ProcTweet");
    }

    private IEnumerator ProcTweet ()
    {
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Tweet");
        }

        string path = string.Empty;
        string tweetText = string.Empty;
        string url = string.Empty;

        // On Android the bundled image sits inside the APK, so it is loaded through WWW with a jar
        // URL, polled once per frame until done, and copied to persistentDataPath to get a real
        // file path. On other platforms path and url stay empty.
        if (Application.platform == RuntimePlatform.Android)
        {
            var tmp = "jar:file://" + Application.dataPath + "!/assets/" + "banner.jpg";
            var www = new WWW(tmp);
            while (!www.isDone)
            {
                yield return null;
            }
            path = Application.persistentDataPath + "/banner.jpg";
            File.WriteAllBytes(path, www.bytes);
            www.Dispose();
        }

        tweetText += "真実＜ほんとう＞の私を解放できるのは…貴方だけ。\n";
        tweetText += "貴方の力を貸してください…\n";
        tweetText += "https://goo.gl/Yulgm6\n";
        tweetText += "#アイスガール #アプリ";
        TweetSharer.Instance.Tweet(tweetText, Callback, url, path);
    }

    /// <summary>
    /// Logs the TweetPost screen only when the result is Success.
    /// </summary>
    void Callback(TweetResult result)
    {
        if (result == TweetResult.Success)
        {
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("TweetPost");
            }
        }
    }

    /// <summary>
    /// Flips the stored BGM flag and switches the sprite and the music to match.
    /// </summary>
    public void SoundBtn()
    {
        if (PlayerPrefs.GetInt(Constants.BGM_FLG_NAME, 1) == 1)
        {
            PlayerPrefs.SetInt(Constants.BGM_FLG_NAME, 0);
            soundBtn.sprite = soundImg[1];
            SoundManager.Instance.StopBGM();
        }
        else
        {
            PlayerPrefs.SetInt(Constants.BGM_FLG_NAME, 1);
            soundBtn.sprite = soundImg[0];
            SoundManager.Instance.PlayBGM(SoundManager.ENUM_BGM.MainBGM, 0.6f, true);
        }
    }

    public void DownloadBtn()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.BTN, 0.7f);

        // The menu is hidden rather than destroyed while the popup shows; the popup goes under the
        // object named windowPlace.
        this.gameObject.SetActive(false);

        GameObject downloadPopupPref = Instantiate(downloadPopup);
        downloadPopupPref.transform.SetParent(GameObject.Find("windowPlace").transform, false);
    }

    public void CloseBtn()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.BTN, 0.7f);

        Destroy(this.gameObject);
    }

    public void StoryBtn()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.BTN, 0.7f);
        gameMain.StoryRecollection();
    }
    
}

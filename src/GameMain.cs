/*
 * Runs the tap game. Each tap() adds tapPow to a total count and a per-piece count, shakes mainObj
 * and spawns an effect. When the per-piece count reaches the current threshold, the next ice piece
 * is destroyed and its story is shown, until seven pieces are broken and the clear window appears.
 * Progress lives in four PlayerPrefs integers: SaveData writes them after each tap, and LoadData
 * reads them in Start. A boost started by GiveReword is timed in Update, and an ad button slides
 * in after enough taps made outside a boost.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameMain : MonoBehaviour {

    /// <summary>
    /// Amount added to both tap counts by each tap.
    /// </summary>
    private int tapPow = 1;
    private int tapTotalCount;
    /// <summary>
    /// Taps on the current ice piece; set back to 0 when the piece breaks.
    /// </summary>
    private int tapPartCount;
    /// <summary>
    /// Number of broken pieces, and also the index into ice, BROKEN_PART_TAP_NUM and the message
    /// blocks; reaching 7 in tap() triggers the clear screen.
    /// </summary>
    private int tapBrokenNum;
    /// <summary>
    /// Counts taps made outside a boost; adFlg stops ShowAdBtn from running again until AdBtn
    /// clears both.
    /// </summary>
    private int adCount;
    private bool adFlg;
    /// <summary>
    /// Counts taps up to 100 for the periodic analytics log.
    /// </summary>
    private int anaCount;
    private int messageNum;
    private int tapPowUpNum;
    /// <summary>
    /// Counts taps since the last random message.
    /// </summary>
    private int messageCount;
    /// <summary>
    /// Seconds shown on the boost label; counts down separately from tapPowUpTimeCount, which
    /// counts up.
    /// </summary>
    private float dispTapPowTime = Constants.TAP_POW_UP_TIME;

	public GameObject mainObj;
    public GameObject[] ice;
    public Text totalTap;
    public Text partTap;
    public Text totalTapCount;
    public Text partTapCount;
    public Transform windowPlace;
    public GameObject menuWindow;
    public GameObject rewordWindow;
    public GameObject adBtn;
    public Button tapPowUpBtn;
    public Image tapPowUpBtnImg;
    public Transform effectPlace;
    public GameObject iceEffect;
    public Transform messagePlace;
    public GameObject messagePref;
    public Text message;
    public Transform storyPlace;
    public GameObject storyPref;
    private int storyRecollectionNum;
    public GameObject tapPowObj;
    public Text tapPowTimeText;
    private bool tapPowFlg;
    private float tapPowUpTimeCount;
    /// <summary>
    /// Resting local position of mainObj, taken in Awake before any shake can move it.
    /// </summary>
    private Vector3 defaultPosition;

    public GameObject gameClear;
    public GameObject gameClear_2;

    /// <summary>
    /// Writes the four progress values and flushes them with PlayerPrefs.Save; tap() calls it after
    /// every tap that does not clear the game.
    /// </summary>
    private void SaveData()
    {
        PlayerPrefs.SetInt(Constants.SAVE_TOTAL_TAP_NUM, tapTotalCount);
        PlayerPrefs.SetInt(Constants.SAVE_PART_TAP_NUM, tapPartCount);
        PlayerPrefs.SetInt(Constants.SAVE_PART_NUM, tapBrokenNum);
        PlayerPrefs.SetInt(Constants.SAVE_MESSAGE_NUM, messageNum);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Restores progress, with 0 for keys never saved, and rebuilds the labels; it must run before
    /// any tap, since tap() indexes the thresholds and ice by tapBrokenNum.
    /// </summary>
    private void LoadData()
    {
        tapTotalCount = PlayerPrefs.GetInt(Constants.SAVE_TOTAL_TAP_NUM, 0);
        tapPartCount = PlayerPrefs.GetInt(Constants.SAVE_PART_TAP_NUM, 0);
        tapBrokenNum = PlayerPrefs.GetInt(Constants.SAVE_PART_NUM, 0);
        messageNum = PlayerPrefs.GetInt(Constants.SAVE_MESSAGE_NUM, 0);

        // The "000000" format pads to six digits, so 42 shows as 000042.
        totalTap.text = Constants.BROKEN_TOTAL_TAP_NUM.ToString("000000") + " /";
        partTap.text = Constants.BROKEN_PART_TAP_NUM[tapBrokenNum].ToString("000000") + " /";

        totalTapCount.text = tapTotalCount.ToString("000000");
        partTapCount.text = tapPartCount.ToString("000000");

        // Pieces broken in earlier sessions are removed, so the scene matches the saved count.
        for (int i = 0; i < tapBrokenNum; i++)
        {
            Destroy(ice[i]);
        }
    }

    private void Awake()
    {
        // Unity ignores targetFrameRate while vSyncCount is nonzero, so vSync is turned off first.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 25;
        defaultPosition = mainObj.transform.localPosition;
    }

    // Use this for initialization
	void Start () {
        SoundManager.Instance.PlayBGM(SoundManager.ENUM_BGM.MainBGM, 0.6f, true);
        LoadData();

        // While the first-start flag is still 0, the story for the loaded piece count is shown at
        // launch.
        if (PlayerPrefs.GetInt(Constants.FIRST_START_FLAG, 0) == 0)
        {
            ShowStory();
        }

        // The banner is requested only when an object with that name is in the scene.
        if (GameObject.Find("AdfurikunUtility"))
        {
            GameObject.Find("AdfurikunUtility").GetComponent<AdfurikunUtility>().showBannerAd(0);
        }

        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Game");
        }
	}

    // Update is called once per frame
	void Update () {
        // During a boost, the elapsed time counts up to TAP_POW_UP_TIME while the display counts
        // down from it and stops at 0. tapPow is pinned to 2 every frame and reset to 1
        // afterwards, so any other change to tapPow lasts one frame at most.
        if (tapPowFlg)
        {
            if (Constants.TAP_POW_UP_TIME > tapPowUpTimeCount)
            {
                float deltaTime = Time.deltaTime;
                dispTapPowTime -= deltaTime;
                if (dispTapPowTime < 0)
                {
                    dispTapPowTime = 0;
                }
                tapPowTimeText.text = dispTapPowTime.ToString("0.00");
                tapPowUpTimeCount += deltaTime;
                tapPow = 2;
            }
            else
            {
                tapPowObj.SetActive(false);
                tapPowFlg = false;
                tapPowUpTimeCount = 0;
                tapPow = 1;
                // Reset so the next boost displays from TAP_POW_UP_TIME again.
                dispTapPowTime = Constants.TAP_POW_UP_TIME;
            }
        }

    }

    public void tap()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.TAP, 0.7f);

        // Every 100th tap logs the Game screen again.
        anaCount += 1;
        if (anaCount >= 100)
        {
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("Game");
            }

            anaCount = 0;
        }

        // Taps made during a boost do not count toward the ad button.
        if (!tapPowFlg)
        {
            adCount++;
        }
        if (adCount >= Constants.AD_SHOW_COUNT && !adFlg)
        {
            adFlg = true;
            ShowAdBtn();
        }

        // Both counts rise by tapPow, so a boosted tap counts twice.
        tapTotalCount += tapPow;
        tapPartCount += tapPow;

        Shake();
        GameObject iceEffectObj = Instantiate(iceEffect);
        iceEffectObj.transform.SetParent(effectPlace);
        // The effect goes to a random spot over the piece being hit, chosen by tapBrokenNum;
        // integer Random.Range leaves out its upper bound.
        switch (tapBrokenNum)
        {
            case 0:
                iceEffectObj.transform.localPosition = new Vector2(Random.Range(50, 140), Random.Range(160, 260));
                break;
            case 1:
                iceEffectObj.transform.localPosition = new Vector2(Random.Range(-170, -40), Random.Range(-60, -170));
                break;
            case 2:
                iceEffectObj.transform.localPosition = new Vector2(Random.Range(125, 180), Random.Range(110, -130));
                break;
            case 3:
                iceEffectObj.transform.localPosition = new Vector2(Random.Range(-125, -40), Random.Range(210, 310));
                break;
            case 4:
                iceEffectObj.transform.localPosition = new Vector2(Random.Range(20, 90), Random.Range(-210, -80));
                break;
            case 5:
                iceEffectObj.transform.localPosition = new Vector2(Random.Range(-145, -55), Random.Range(10, 120));
                break;
            case 6:
                iceEffectObj.transform.localPosition = new Vector2(Random.Range(-5, 80), Random.Range(10, 170));
                break;
        }
        iceEffectObj.transform.localScale = new Vector2(50f, 50f);

        // Any overshoot is dropped. Example: with a threshold of 100, a count of 99 and tapPow 2,
        // the count reaches 101 and restarts at 0.
        if (tapPartCount >= Constants.BROKEN_PART_TAP_NUM[tapBrokenNum])
        {
            tapPartCount = 0;

        }

        totalTapCount.text = tapTotalCount.ToString("000000");
        partTapCount.text = tapPartCount.ToString("000000");

        // Every tap adds at least 1 (tapPow starts at 1 and is only doubled or set to 1 or 2), so
        // a 0 here can only come from the reset above, and this runs once per broken piece.
        if (tapPartCount == 0)
        {
            Destroy(ice[tapBrokenNum]);
            tapBrokenNum++;
            // ShowStory runs after the increment, so it receives the new broken count, from 1 to
            // 7.
            ShowStory();

            if (tapBrokenNum < 7)
            {
                partTap.text = Constants.BROKEN_PART_TAP_NUM[tapBrokenNum].ToString("000000") + " /";
            }
            else
            {
                //ゲームクリア
                GameObject.Find("mainBtn").GetComponent<Button>().enabled = false;
                GameObject.Find("text").SetActive(false);
                GameObject.Find("Button").SetActive(false);
                GameObject windowPref = Instantiate(gameClear);
                windowPref.transform.SetParent(windowPlace, false);
                // Returning here skips the message and SaveData, so the stored progress keeps the
                // values saved by the previous tap.
                return;
            }
        }
        // The check uses > and the counter restarts at 0, so a message appears every
        // MESSAGE_CHANGE_NUM + 1 taps. Example: 10 gives every 11th tap.
        messageCount++;
        if (messageCount > Constants.MESSAGE_CHANGE_NUM)
        {
            messageCount = 0;
            // Each piece draws from its own block of MESSAGE_RANDOM_BASE entries. Example: a base
            // of 5 with 2 broken pieces gives indexes 10 to 14.
            int num = Random.Range(Constants.MESSAGE_RANDOM_BASE * tapBrokenNum,
                Constants.MESSAGE_RANDOM_BASE * tapBrokenNum + Constants.MESSAGE_RANDOM_BASE);
            ShowMessage(Constants.MESSAGE[num]);
        }
        SaveData();
    }

    private void ShowMessage(string messageText)
    {
        GameObject messageWindow = Instantiate(messagePref);
        // Unlike the other windows, it keeps the prefab's world position when parented.
        messageWindow.transform.SetParent(messagePlace, true);
        messageWindow.GetComponent<MessageController>().SetMessage(messageText);
    }

    private void ShowStory()
    {
        GameObject storyWindow = Instantiate(storyPref);
        storyWindow.transform.SetParent(storyPlace, false);
        storyWindow.GetComponent<StoryController>().CreateStoryPref(tapBrokenNum);
    }

	/// <summary>
	/// Shakes mainObj by up to 5 units on x and y for 0.1 seconds, after which iTween calls
	/// SetDefaultPosition by name on this object; that by-name call is how the private method is
	/// reached.
	/// </summary>
	public void Shake(){
		var hash = new Hashtable();
		hash.Add("x", 5.0f );
		hash.Add("y", 5.0f);
		hash.Add("time", 0.1f);
		hash.Add("oncomplete", "SetDefaultPosition");
		hash.Add("oncompleteparams", this.gameObject);
		hash.Add("oncompletetarget", this.gameObject);
		iTween.ShakePosition (mainObj, hash);
	}

    /// <summary>
    /// Puts mainObj back where it stood in the scene. A shake started during another one ends at
    /// the shaken place where it started.
    /// </summary>
    private void SetDefaultPosition()
    {
        mainObj.transform.localPosition = defaultPosition;
    }

    /// <summary>
    /// Outside a boost the doubled value stays, since Update changes tapPow only while tapPowFlg is
    /// set; a later boost pins it to 2 and then resets it to 1.
    /// </summary>
    public void TapPowUp()
    {
        tapPow = tapPow * 2;
        tapPowUpNum++;
    }

    /// <summary>
    /// Slides the ad button to x -180 over 2 seconds; AdBtn slides it back to x -300.
    /// </summary>
    private void ShowAdBtn()
    {
        Hashtable table = new Hashtable();
        table.Add("x", -180f);
        table.Add("time", 2f);
        table.Add("oncompleteparams", this.gameObject);
        table.Add("oncompletetarget", this.gameObject);
        iTween.MoveTo(adBtn, table);
    }

    /// <summary>
    /// Re-arms the ad counter, moves the button back and opens the reward window under windowPlace;
    /// the analytics logs record the Ad screen, then Game again.
    /// </summary>
    public void AdBtn()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.BTN, 0.7f);

        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Ad");
        }

        adFlg = false;
        adCount = 0;

        Hashtable table = new Hashtable();
        table.Add("x", -300f);
        table.Add("time", 2f);
        table.Add("oncompleteparams", this.gameObject);
        table.Add("oncompletetarget", this.gameObject);
        iTween.MoveTo(adBtn, table);

        GameObject rewordWindowObj = Instantiate(rewordWindow);
        rewordWindowObj.transform.SetParent(windowPlace, false);

        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Game");
        }
    }

    public void MenuBtn()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.BTN, 0.7f);

        GameObject menuWindowObj = Instantiate(menuWindow);
        menuWindowObj.name = "menu";
        menuWindowObj.transform.SetParent(windowPlace, false);
    }

    /// <summary>
    /// Builds the same window as ShowStory but calls Recollection instead of CreateStoryPref,
    /// passing the current broken count; MenuManager.StoryBtn calls it.
    /// </summary>
    public void StoryRecollection()
    {
        GameObject storyWindow = Instantiate(storyPref);
        storyWindow.transform.SetParent(storyPlace, false);
        storyWindow.GetComponent<StoryController>().Recollection(tapBrokenNum);
    }

    /// <summary>
    /// Starts the boost that Update times. Calling it during a running boost does not restart the
    /// timer: only the label is set to the full time, and Update overwrites it on the next frame.
    /// </summary>
    public void GiveReword()
    {
        tapPowObj.SetActive(true);
        tapPowTimeText.text = Constants.TAP_POW_UP_TIME.ToString("0.00");
        tapPowFlg = true;
    }

    /// <summary>
    /// Sets the clear flag that MenuManager reads to unlock its download button, clears and saves
    /// progress, then reloads the game scene so every field starts over.
    /// </summary>
    public void GameAgain()
    {
        PlayerPrefs.SetInt(Constants.SAVE_CLEAR_FLAG, 1);

        tapTotalCount = 0;
        tapPartCount = 0;
        tapBrokenNum = 0;
        messageNum = 0;
        SaveData();

        Application.LoadLevel("game");
    }
}

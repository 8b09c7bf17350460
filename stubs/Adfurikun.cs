// Stand-in for the Adfurikun ad SDK's Unity classes. There is no ad network here: banners and
// interstitials are shown by logging them, an interstitial closes as soon as it is shown, and a
// movie reward takes a moment of game time to prepare and a few seconds to play.
using System.Collections;
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void showBannerAd(int index)
    {
        Debug.Log("Adfurikun banner " + index + " shown");
    }

    public void showIntersAd(GameObject src, int index)
    {
        Debug.Log("Adfurikun interstitial " + index + " shown");
        src.SendMessage("AdfurikunIntersAdClose", index);
    }
}

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
    public enum ADF_MovieStatus { Preparation_Start, Preparation_Finish, Preparation_Failure, Play_Start, Play_Finish, Play_Failure }

    GameObject src;
    bool prepared;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void setMovieRewardSrcObject(GameObject src)
    {
        this.src = src;
        reloadMovieReward();
    }

    public void reloadMovieReward()
    {
        StartCoroutine(Prepare());
    }

    public bool isPreparedMovieReward()
    {
        return prepared;
    }

    public void playMovieReward()
    {
        prepared = false;
        StartCoroutine(Play());
    }

    IEnumerator Prepare()
    {
        Send(ADF_MovieStatus.Preparation_Start);
        yield return new WaitForSeconds(1f);
        prepared = true;
        Send(ADF_MovieStatus.Preparation_Finish);
    }

    IEnumerator Play()
    {
        Send(ADF_MovieStatus.Play_Start);
        yield return new WaitForSeconds(3f);
        Send(ADF_MovieStatus.Play_Finish);
    }

    void Send(ADF_MovieStatus status)
    {
        Debug.Log("Adfurikun movie reward: " + status);
        src.SendMessage("MovieRewardCallback", new ArrayList { (int)status, "", "" });
    }
}

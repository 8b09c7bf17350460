// Stand-in for the Google Analytics plug-in: a screen is logged, not sent.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void LogScreen(string title)
    {
        Debug.Log("GoogleAnalytics screen: " + title);
    }
}

// Stand-in for the UnityTweetSharer plug-in: there is no Twitter here, so a tweet is posted by
// logging its text, URL and image path.
using System;
using UnityEngine;

namespace UnityTweetSharer
{
    public enum TweetResult { Success }

    public class TweetSharer
    {
        public static readonly TweetSharer Instance = new TweetSharer();

        public void Tweet(string text, Action<TweetResult> callback, string url, string imagePath)
        {
            Debug.Log("Tweet: " + text + " url: " + url + " image: " + imagePath);
            callback(TweetResult.Success);
        }
    }
}

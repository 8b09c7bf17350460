using UnityEngine;

/// <summary>
/// Plays the BGM and the sound effects. It lives in the first scene and is kept across scene
/// loads. While the stored BGM flag is 0 the BGM stays off, on every start too.
/// </summary>
public class SoundManager : MonoBehaviour {

    public enum ENUM_BGM
    {
        MainBGM,
    }

    public enum ENUM_SE
    {
        TAP,
        BTN,
    }

    public static SoundManager Instance;

    //ENUM_BGM、ENUM_SEの順に並べる
    public AudioClip[] bgmClips;
    public AudioClip[] seClips;

    private SoundVolume volume = new SoundVolume();
    private AudioSource bgmSource;
    private AudioSource seSource;

    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        bgmSource = gameObject.AddComponent<AudioSource>();
        seSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlayBGM(ENUM_BGM bgm, float vol, bool loop)
    {
        if (PlayerPrefs.GetInt(Constants.BGM_FLG_NAME, 1) == 0)
        {
            return;
        }
        bgmSource.clip = bgmClips[(int)bgm];
        bgmSource.volume = vol * volume.BGM;
        bgmSource.loop = loop;
        bgmSource.Play();
    }

    public void StopBGM()
    {
        bgmSource.Stop();
    }

    public void PlaySE(ENUM_SE se, float vol)
    {
        seSource.PlayOneShot(seClips[(int)se], vol * volume.SE);
    }
}

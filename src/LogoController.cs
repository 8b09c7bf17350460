/*
 * Shows a logo on a random white or black background, fades it in and out with iTween, then loads
 * the "Game" scene. Start picks the logo and starts ShowLogo, whose tweens call SplashLogo to set
 * the logo's alpha.
 */
using UnityEngine;
using System.Collections;

public class LogoController : MonoBehaviour {

    public UnityEngine.UI.Image logoBg; // NOTE: Assign in inspector
    public UnityEngine.UI.Image logo; // NOTE: Assign in inspector
    /// <summary>
    /// Needs at least two sprites: index 0 goes with the white background, 1 with black.
    /// </summary>
    public Sprite[] logoImg; // NOTE: Assign in inspector

    // Use this for initialization
    void Start () {
        // Randomly choose the logo to use
        var chooseLogo = UnityEngine.Random.Range(0, 2);
        switch (chooseLogo) {
            case 0:
                logoBg.color = Color.white;
                break;

            case 1:
                logoBg.color = Color.black;
                break;
        }

        // Show that logo.
        logo.sprite = logoImg[chooseLogo];

        StartCoroutine(ShowLogo());
    }


    IEnumerator ShowLogo() {
        var logoHash = new Hashtable();
        logoHash.Add("from", 0.0f);
        logoHash.Add("to", 1.0f);
        logoHash.Add("time", 2.0f);
        // iTween calls this method by name with each tweened value, so it must match SplashLogo.
        logoHash.Add("onupdate", "SplashLogo");
        logoHash.Add("easetype", iTween.EaseType.linear);
        iTween.ValueTo(gameObject, logoHash);

        // One second past the two-second fade-in, holding the logo fully visible.
        yield return new WaitForSeconds(3.0f);

        logoHash = new Hashtable();
        logoHash.Add("from", 1.0f);
        logoHash.Add("to", 0.0f);
        logoHash.Add("time", 2.0f);
        logoHash.Add("onupdate", "SplashLogo");
        logoHash.Add("easetype", iTween.EaseType.linear);
        iTween.ValueTo(gameObject, logoHash);

        // Matches the two-second fade-out, so the scene loads as alpha reaches zero.
        yield return new WaitForSeconds(2.0f);
        Application.LoadLevel("Game");
    }

    // iTween update hook.
    void SplashLogo(float value) {
        // The RGB stays white, so only the sprite's opacity changes.
        logo.color = new Color(1.0f, 1.0f, 1.0f, value);
    }

}

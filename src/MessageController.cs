/*
 * Shows a message bubble for three seconds, then fades its text and background image from opaque
 * to clear over two seconds with iTween and destroys the object. SetMessage is the entry point;
 * iTween calls FedeOutMessage and DestroyObject by name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MessageController : MonoBehaviour {

    public Text messageText;

    public void SetMessage(string message)
    {
        messageText.text = message;
        FedeMessage();
    }

    public void FedeMessage()
    {
        StartCoroutine(FadeMessageProc());
    }

    private IEnumerator FadeMessageProc()
    {
        yield return new WaitForSeconds(3f);
        Hashtable hash = new Hashtable();
        hash.Add("from", 1.0f);
        hash.Add("to", 0f);
        hash.Add("time", 2f);
        hash.Add("onupdate", "FedeOutMessage");
        hash.Add("oncomplete", "DestroyObject");
        hash.Add("oncompletetarget", this.gameObject);
        hash.Add("easetype", iTween.EaseType.linear);
        iTween.ValueTo(this.gameObject, hash);
    }

    private void FedeOutMessage(float value)
    {
        // Text stays black and the image stays white; only alpha follows the tweened value, and
        // the object needs an Image component.
        messageText.color = new Color(0, 0, 0, value);

        Image image = this.gameObject.GetComponent<Image>();
        image.color = new Color(1.0f, 1.0f, 1.0f, value);
    }

    private void DestroyObject()
    {
        Destroy(this.gameObject);
    }
}

/*
 * OpenUrlYouTube opens one fixed channel page in the system browser.
 */
using UnityEngine;

public class ButtonYouTube : MonoBehaviour
{
    public void OpenUrlYouTube() {
        Application.OpenURL("https://www.youtube.com/channel/UCexamplechannel0000000000?sub_confirmation=1");
    }

}

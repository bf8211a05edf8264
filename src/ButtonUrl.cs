/*
 * Opens a fixed web page in the system browser when OpenUrl runs.
 */
using UnityEngine;

public class ButtonUrl : MonoBehaviour {

	public void OpenUrl(){
		Application.OpenURL("https://www.youtube.com/channel/UCexamplechannel0000000000?sub_confirmation=1");
	}
}

using UnityEngine;

/// <summary>
/// Shows the last hint brought by SendMessage("ShowHint", text) at the bottom of the screen.
/// </summary>
public class GUI_console : MonoBehaviour {
	private string hint = "";

	void ShowHint(string text){
		hint = text;
	}

	void OnGUI(){
		GUIStyle guiStyle = new GUIStyle();
		guiStyle.alignment = TextAnchor.MiddleCenter;
		float fontSize = (int)(12f * Screen.height / 330f);
		GUI.Label(new Rect(0.05f * Screen.width, 0.85f * Screen.height, 0.9f * Screen.width, 0.1f * Screen.height), "<color=#ffffff><size=" + fontSize + ">" + hint + "</size></color>", guiStyle);
	}
}

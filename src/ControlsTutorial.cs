/*
 * Draws one centred, word-wrapped label at the top of the screen whose text and visibility come
 * from setMessage and setShowMsg, fading it in or out over time; it also hides the cursor on a
 * mouse click and frees it on Escape.
 */
using UnityEngine;

public class ControlsTutorial : MonoBehaviour {
	private bool showMsg;
	private string message = string.Empty;

	private int w = 550;
	private int h = 100;
	private Rect textArea;
	private GUIStyle style;
	private Color textColor;

	void Awake(){
		style = new GUIStyle();
		style.alignment = TextAnchor.MiddleCenter;
		style.fontSize = 36;
		style.wordWrap = true;
		textColor = Color.white;
		textColor.a = 0.0f;

		// The position is fixed at Awake; on a 1280-wide screen x = (1280 - 550) / 2 = 365.
		textArea = new Rect( (Screen.width - w)/2, 0, w, h );
	}

	void Update(){

		if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)){
			//hide cursor once inside game
			Cursor.visible = false;
		}
		if(Input.GetKeyDown("escape")){
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
		}
	}

	void OnGUI(){ 	
		//the showMsg flag will determine whether each message seen or hidden
		if(showMsg){
			if(textColor.a <=1){
				textColor.a += 0.5f * Time.deltaTime;
			}
		}else if(textColor.a > 0){
			textColor.a -= 0.5f * Time.deltaTime;
		}

		style.normal.textColor = textColor;

		GUI.Label(textArea, message, style);
	}

	public void setShowMsg(bool show){
		showMsg = show;
	}

	public void setMessage(string msg){
		message = msg;
	}
}

/*
 * Draws a centered "STAGE n" label at the screen height of this object, with n read once from the
 * LevelScreen preference.
 */
using UnityEngine;

public class StageCompleted : MonoBehaviour 
{
	private float height;
	private float width;
	private float ratio;
	private int screenNumber;

	public GUISkin playSkin;


	void Awake()	
	{		
		height = Camera.main.orthographicSize * 2;
		width = height * Screen.width / Screen.height;
		ratio = Camera.main.aspect;

		screenNumber = PlayerPrefs.GetInt("LevelScreen");
		transform.localPosition = new Vector3(-0.31f, -0.7f, -1f);
	}

	
	void OnGUI()
	{
		GUI.skin = playSkin;

		GUIStyle textStyle = new GUIStyle(GUI.skin.label);
		textStyle.alignment = TextAnchor.UpperCenter;
		textStyle.normal.textColor = new Color(121f/255, 181f/255, 171f/255);
		
		// Screens narrower than aspect 0.62 get a larger font: 1080 pixels wide gives 1080/18 =
		// 60, against 41 with 26.
		if (ratio < 0.62f)
		{		
			GUI.skin.label.fontSize = Mathf.FloorToInt(Screen.width / 18);
		}
		else
		{	
			GUI.skin.label.fontSize = Mathf.FloorToInt(Screen.width / 26);
		}
		
	
		Vector3 textPos = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		Vector2 size = GUI.skin.label.CalcSize(new GUIContent("COMPLETED"));
		
		// GUI y runs from the top, so the object's screen y is flipped; the box takes the measured
		// size of "COMPLETED".
		GUI.Label (new Rect(Screen.width/2 - size.x/2, Screen.height - (textPos.y), size.x, size.y), "STAGE " + screenNumber, textStyle);			
	}
}

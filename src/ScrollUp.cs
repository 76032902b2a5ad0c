/*
 * Places a half-transparent button near the screen's left edge. Tapping it while no ad shows and
 * no ball is dropped tells CameraController to scroll up. On scrolling levels the button follows
 * the camera and hides while a ball is dropped.
 */
using UnityEngine;

public class ScrollUp : MonoBehaviour {

	public GameObject audioClick;

	bool scrollingLevel;

	float posX;
	float levelDeep;

	void Awake () {

		audioClick = GameObject.Find("Audio Click");

		Camera cam = Camera.main;
		float height = 2f * cam.orthographicSize;
		float width = height * cam.aspect;
		
		// The button sits at the left edge plus a tenth of the view width, so orthographicSize 5
		// and aspect 0.5 give a width of 5 and posX -2.
		posX = -width/2 + width/2/5;
		
		transform.position = new Vector3(posX, transform.position.y, transform.position.z);

		GameObject levelManager = GameObject.Find("LevelManager");
		LevelManager levelManagerScript = levelManager.GetComponent <LevelManager> ();
		scrollingLevel = levelManagerScript.scrollingLevel;

		if (scrollingLevel)
		{
			GameObject cameraObj = GameObject.Find("Camera Level");
			// Parenting after positioning keeps the button at that spot while the camera moves.
			transform.parent = cameraObj.transform;
		}
	}


	void Update ()
	{
		if (Hand.ballDropped && scrollingLevel == true)
		{
			Color newColor = gameObject.GetComponent <Renderer>().material.color;
			newColor.a = 0;
			GetComponent <Renderer>().material.color = newColor;
		}

		if (!Hand.ballDropped && scrollingLevel == true)
		{
			Color newColor = gameObject.GetComponent <Renderer>().material.color;
			newColor.a = 0.5f;
			GetComponent <Renderer>().material.color = newColor;
		}
	}

	
	void OnMouseDown ()	
	{	
		if (!GameManager.adOn && !Hand.ballDropped)
		{
			GameObject levelManager = GameObject.Find("LevelManager");
			LevelManager levelManagerScript = levelManager.GetComponent <LevelManager> ();

			CameraController.scrollUp = true;

			// GetInt returns 0 for an unset key, so the click plays only once effects have been
			// saved as 1.
			if (PlayerPrefs.GetInt("effects") == 1)
			{
				audioClick.GetComponent<AudioSource>().enabled = true;
				audioClick.GetComponent<AudioSource>().Play();
			}

			if (!levelManagerScript.gamePaused)
			{
				scrollingLevel = levelManagerScript.scrollingLevel;
				if (scrollingLevel)	CameraController.viewSet = false;
				else CameraController.viewSet = true;
			}
		}
	}
}

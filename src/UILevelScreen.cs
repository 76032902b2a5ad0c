/*
 * Handles clicks on level-screen buttons, choosing the action by this GameObject's name. Next and
 * previous shift the page index stored under "LevelScreen" in PlayerPrefs and reload the active
 * scene, main opens the title scene, and lock opens settings. Each plays the click sound when the
 * "effects" preference is 1, then loads after a 0.15 second Invoke, so sceneName must be set
 * before that delay ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UILevelScreen : MonoBehaviour {

	
	private int levelScreen;
	string sceneName;

	public GameObject audioClick;

	void OnMouseDown(){
		if(gameObject.name == "ButtonMain"){
			
			if(PlayerPrefs.GetInt("effects") == 1){
				audioClick.GetComponent<AudioSource>().enabled = true;
				audioClick.GetComponent<AudioSource>().Play();
			}
			
			sceneName = "UI02 Game Title";
			
			Invoke("LoadScene", 0.15f);
		}

		if(gameObject.name == "ButtonNext"){

			// A never-set key reads as 0, so the first press stores 1.
			levelScreen = PlayerPrefs.GetInt("LevelScreen");
			levelScreen++;
			PlayerPrefs.SetInt("LevelScreen",levelScreen);
			Debug.Log("Levels Screen " + PlayerPrefs.GetInt("LevelScreen"));

			if(PlayerPrefs.GetInt("effects") == 1){
				audioClick.GetComponent<AudioSource>().enabled = true;
				audioClick.GetComponent<AudioSource>().Play();
			}

			sceneName = SceneManager.GetActiveScene().name;

			// Disabling the collider stops another click during the delay from changing the page
			// twice.
			GameObject.Find("ButtonNext").GetComponent<CircleCollider2D>().enabled = false;

			Invoke("LoadScene",0.15f);

		}
		if(gameObject.name == "ButtonPrevious"){
			
			levelScreen = PlayerPrefs.GetInt("LevelScreen");
			levelScreen--;
			PlayerPrefs.SetInt("LevelScreen",levelScreen);
			
			if(PlayerPrefs.GetInt("effects") == 1){
				audioClick.GetComponent<AudioSource>().enabled = true;
				audioClick.GetComponent<AudioSource>().Play();
			}
			
			sceneName = SceneManager.GetActiveScene().name;

			GameObject.Find("ButtonPrevious").GetComponent<CircleCollider2D>().enabled = false;
			
			Invoke("LoadScene",0.15f);
			
		}
		if(gameObject.name == "Lock"){
			
			if(PlayerPrefs.GetInt("effects") == 1){
				audioClick.GetComponent<AudioSource>().enabled = true;
				audioClick.GetComponent<AudioSource>().Play();
			}
			
			// Uses CallSettings rather than LoadScene, so sceneName is left as it was.
			Invoke("CallSettings", 0.15f);
		}
	}

	void LoadScene(){
		SceneManager.LoadScene(sceneName);
	}

	void CallSettings(){
		SceneManager.LoadScene("UI05 Settings");
	}


}

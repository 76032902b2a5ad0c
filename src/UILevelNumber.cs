using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the next level or reward number, then loads the scene of that name two seconds later.
/// </summary>
public class UILevelNumber : MonoBehaviour {

	
	Text levelNumberLabel;

	public static int bulbNumber;

	int levelID;
	string nextLevelName;

	public static int rewardType;

	// Use this for initialization
	void Start () {
		Debug.Log("REWARD TYPE: " + rewardType);
		if(rewardType == 1){
			levelID = PlayerPrefs.GetInt("CurrentLevel");
			levelID++;
			nextLevelName = levelID.ToString();

			// GetInt returns 0 for a missing key, so a first visit gets 9 tries; a stored 0 is
			// also reset to 9.
			if(PlayerPrefs.GetInt(nextLevelName) == 0){
				//Always start with 9 scribbles
				PlayerPrefs.SetInt(nextLevelName, 9);
			}

			levelNumberLabel = GameObject.Find("NextLevelButton").GetComponent<Text>();
			levelNumberLabel.text = nextLevelName;
			//Call after x seconds to load next level
			Invoke("LoadNewLevel", 2);
		}else{
			//When you view a reward
			nextLevelName = bulbNumber.ToString();
			levelNumberLabel = GameObject.Find("NextLevelButton").GetComponent<Text>();
			levelNumberLabel.text = bulbNumber.ToString();
			//Call after x seconds to load next level
			Invoke("LoadNewLevel", 2);

		}
	}

	void LoadNewLevel(){
		SceneManager.LoadScene(nextLevelName);
	}
	

}

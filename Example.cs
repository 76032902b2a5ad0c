// Plays Unity's part for the scripts in src/, as the README tells.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Example {

	public static void Main (string[] args) {
		// The stub's LoadScene empties the live objects and pending invokes, so it has to run
		// before BuildScene, or the new objects would be wiped.
		SceneManager.LoadScene("Example");
		// Each key=value argument sets an integer pref before any script wakes: "effects=1" sets
		// effects to 1, and int.Parse throws if the value is not an integer.
		foreach (string arg in args.Where(a => a.Contains('=')))
			PlayerPrefs.SetInt(arg.Split('=')[0], int.Parse(arg.Split('=')[1]));
		GameObject[] scene = BuildScene();
		UILevelNumber.rewardType = 1;
		// Every object gets Awake before any object gets Start, matching Unity's order.
		foreach (string message in new[] { "Awake", "Start" })
			foreach (GameObject obj in scene) obj.SendMessage(message);
		// Each remaining argument must name an object BuildScene made, because Find gives null
		// otherwise.
		foreach (string name in args.Where(a => !a.Contains('=')))
			GameObject.Find(name).SendMessage("OnMouseDown");
		// Thirty frames of 0.1 s run three clock seconds, so any Invoke due within 3 s fires; the
		// objects are looked up again each frame, so a scene load shows up at once.
		for (int frame = 0; frame < 30; frame++)
		{
			foreach (GameObject obj in Object.FindObjectsOfType<GameObject>())
			{
				obj.SendMessage("Update");
				obj.SendMessage("OnGUI");
			}
			Engine.Advance(0.1f);
		}

		// Index 6 is NextLevelButton; its text, such as "5", is also used below as a pref key.
		string next = scene[6].GetComponent<Text>().text;
		// GUI.drawn keeps only the last label drawn.
		Debug.Log("Label: " + GUI.drawn.text + " at y " + GUI.drawn.rect.y + ", font size " + GUI.drawn.fontSize);
		Debug.Log("Lid angle: " + scene[3].transform.eulerAngles.z + ", scroll button alpha: " + scene[4].GetComponent<Renderer>().material.color.a);
		Debug.Log("CameraController scrollUp: " + CameraController.scrollUp + ", viewSet: " + CameraController.viewSet);
		Debug.Log("Click played: " + scene[2].GetComponent<AudioSource>().isPlaying + ", NextLevelButton: " + next);
		// The stub's GetInt gives 0 for a key that was never set.
		Debug.Log("PlayerPrefs:" + string.Concat(new[] { "effects", "CurrentLevel", "LevelScreen", next }.Select(key => " " + key + "=" + PlayerPrefs.GetInt(key))));
	}

	/// <summary>
	/// The objects the scripts look up by name, with the fields a scene would set.
	/// </summary>
	public static GameObject[] BuildScene () {
		// The positions matter: Main and the tests index into this array, and Skip(7) treats the
		// last four as level-screen buttons.
		GameObject[] scene = new[] { "Camera Level", "LevelManager", "Audio Click", "Receiver 2", "ScrollUp", "Stage Completed", "NextLevelButton",
			"ButtonMain", "ButtonNext", "ButtonPrevious", "Lock" }.Select(name => new GameObject(name)).ToArray();
		scene[0].AddComponent<Camera>().orthographicSize = 5;
		scene[1].AddComponent<LevelManager>().scrollingLevel = true;
		scene[2].AddComponent<AudioSource>();

		// The lid starts at 20 degrees, inside its 10 to 30 limits, turning by 2 in direction 1.
		Receiver lid = scene[3].AddComponent<Receiver>();
		lid.lidMotion = lid.rotation = lid.rotationLimit = true;
		lid.rotationSpeed = 2;
		lid.rotationDirection = 1;
		lid.rotationMin = 10;
		lid.rotationMax = 30;
		lid.transform.eulerAngles = new Vector3(0, 0, 20);

		scene[4].AddComponent<Renderer>();
		scene[4].AddComponent<ScrollUp>();
		scene[5].AddComponent<StageCompleted>().playSkin = new GUISkin();
		scene[6].AddComponent<Text>();
		scene[6].AddComponent<UILevelNumber>();
		// Each of the four buttons gets a collider and a UILevelScreen, and all of them share the
		// Audio Click object as their sound.
		foreach (GameObject button in scene.Skip(7))
		{
			button.AddComponent<CircleCollider2D>();
			button.AddComponent<UILevelScreen>().audioClick = scene[2];
		}
		return scene;
	}
}

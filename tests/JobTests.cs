/*
 * Tests the level scripts on the stub engine by sending Unity messages by hand and moving its
 * clock forward. The constructor runs Reset, which loads an empty scene, clears saved ints and
 * static flags, sets a 600 by 600 screen and rebuilds the objects from Example.BuildScene. Several
 * tests call Reset again partway through to check a second case from the same starting state.
 * Helpers find objects by name, so tests can only use the names BuildScene creates.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static state, so all run here one after another, each from a fresh scene.
public class JobTests {

	public JobTests () { Reset(); }

	static void Reset () {
		// LoadScene empties the live objects and pending invokes, so it has to come before
		// BuildScene.
		SceneManager.LoadScene("Test");
		PlayerPrefs.DeleteAll();
		Hand.ballDropped = GameManager.adOn = CameraController.scrollUp = CameraController.viewSet = false;
		UILevelNumber.rewardType = 0;
		Screen.width = Screen.height = 600;
		Example.BuildScene();
	}

	static T Get<T> (string name) { return GameObject.Find(name).GetComponent<T>(); }

	static void Send (string name, string message) { GameObject.Find(name).SendMessage(message); }

	static string Scene () { return SceneManager.GetActiveScene().name; }

	/// <summary>
	/// The stub never clears isPlaying, so this reports whether any click has sounded since Reset.
	/// </summary>
	static bool Clicked () { return Get<AudioSource>("Audio Click").isPlaying; }

	[Fact]
	public void LidIsSetToItsAngleAndALeftLidIsMirrored () {
		Receiver lid = Get<Receiver>("Receiver 2");
		lid.lidMotion = false;
		lid.lidAngle = 30;
		Send("Receiver 2", "Awake");
		Assert.Equal(30, lid.transform.eulerAngles.z);

		// A left lid is expected to get a negated x scale, an angle of 30 read back as 330, and
		// limits moved from 10 and 30 to -230 and -210.
		lid.lidLeft = true;
		Send("Receiver 2", "Awake");
		Assert.Equal(new Vector3(-0.35f, 0.35f, 1), lid.transform.localScale);
		Assert.Equal(330, lid.transform.eulerAngles.z);
		Assert.Equal((-230, -210), (lid.rotationMin, lid.rotationMax));
	}

	[Fact]
	public void SwingingLidTurnsEachFrameAndBouncesOffItsLimits () {
		Receiver lid = Get<Receiver>("Receiver 2");
		lid.rotationSpeed = 5;
		Send("Receiver 2", "Awake");
		// Starting at 20 with speed 5, the lid goes to 25, 30 and 35, and passing the max of 30
		// flips the direction to -1; six more steps reach 5, below the min of 10, which flips it
		// back to 1.
		for (int frame = 0; frame < 3; frame++) Send("Receiver 2", "Update");
		Assert.Equal((35f, -1), (lid.transform.eulerAngles.z, lid.rotationDirection));
		for (int frame = 0; frame < 6; frame++) Send("Receiver 2", "Update");
		Assert.Equal((5f, 1), (lid.transform.eulerAngles.z, lid.rotationDirection));
	}

	[Fact]
	public void ScrollUpButtonSitsLeftFollowsAScrollingCameraAndFadesWhileTheBallFalls () {
		Send("ScrollUp", "Awake");
		Transform button = GameObject.Find("ScrollUp").transform;
		Assert.Equal(-4, button.position.x);
		Assert.Same(GameObject.Find("Camera Level").transform, button.parent);
		// On a scrolling level the button is expected to be invisible while the ball falls and
		// half visible otherwise.
		Assert.Equal(0, Alpha(true));
		Assert.Equal(0.5f, Alpha(false));

		Reset();
		Get<LevelManager>("LevelManager").scrollingLevel = false;
		Send("ScrollUp", "Awake");
		Assert.Null(GameObject.Find("ScrollUp").transform.parent);
		Assert.Equal(1, Alpha(true));
	}

	static float Alpha (bool ballDropped) {
		Hand.ballDropped = ballDropped;
		Send("ScrollUp", "Update");
		return Get<Renderer>("ScrollUp").material.color.a;
	}

	static bool Press () {
		Send("ScrollUp", "Awake");
		Send("ScrollUp", "OnMouseDown");
		return CameraController.scrollUp;
	}

	[Fact]
	public void ScrollUpPressScrollsTheCameraUnlessAnAdShowsOrTheBallFalls () {
		PlayerPrefs.SetInt("effects", 1);
		Assert.True(Press());
		Assert.False(CameraController.viewSet);
		Assert.True(Clicked());

		// Reset sets effects back to 0, so this press is expected to play no click.
		Reset();
		Get<LevelManager>("LevelManager").scrollingLevel = false;
		Assert.True(Press());
		Assert.True(CameraController.viewSet);
		Assert.False(Clicked());

		Reset();
		Get<LevelManager>("LevelManager").scrollingLevel = false;
		Get<LevelManager>("LevelManager").gamePaused = true;
		Assert.True(Press());
		Assert.False(CameraController.viewSet);

		Reset();
		GameManager.adOn = true;
		Assert.False(Press());
		GameManager.adOn = false;
		Hand.ballDropped = true;
		Assert.False(Press());
	}

	static int DrawStage () {
		Send("Stage Completed", "Awake");
		// Unity sends OnGUI more than once a frame: to lay out, then to draw.
		Send("Stage Completed", "OnGUI");
		Send("Stage Completed", "OnGUI");
		return GUI.drawn.fontSize;
	}

	[Fact]
	public void StageLabelShowsTheLevelScreenInAFontForTheAspect () {
		PlayerPrefs.SetInt("LevelScreen", 3);
		Screen.width = 300;
		// Integer division gives 300 / 18 = 16 for a 300 by 600 screen, and 600 / 26 = 23 for the
		// square one.
		Assert.Equal(300 / 18, DrawStage());
		Assert.Equal("STAGE 3", GUI.drawn.text);
		Assert.Equal(600 - 258, GUI.drawn.rect.y, 3);
		Screen.width = 600;
		Assert.Equal(600 / 26, DrawStage());
	}

	[Fact]
	public void NextLevelScreenShowsTheNextLevelAndLoadsItTwoSecondsLater () {
		UILevelNumber.rewardType = 1;
		PlayerPrefs.SetInt("CurrentLevel", 4);
		// With CurrentLevel 4 the next level is 5; pref "5" is expected to be 9, and the load
		// comes at 2 s, not by 1.5 s.
		Send("NextLevelButton", "Start");
		Assert.Equal("5", Get<Text>("NextLevelButton").text);
		Assert.Equal(9, PlayerPrefs.GetInt("5"));
		Engine.Advance(1.5f);
		Assert.Equal("Test", Scene());
		Engine.Advance(0.5f);
		Assert.Equal("5", Scene());

		Reset();
		UILevelNumber.rewardType = 1;
		// After Reset CurrentLevel is 0, so the next level is 1, and its saved 3 should stay
		// unchanged.
		PlayerPrefs.SetInt("1", 3);
		Send("NextLevelButton", "Start");
		Assert.Equal(3, PlayerPrefs.GetInt("1"));

		Reset();
		// With rewardType 0, bulbNumber sets both the shown number and the scene that loads.
		UILevelNumber.bulbNumber = 7;
		Send("NextLevelButton", "Start");
		Assert.Equal("7", Get<Text>("NextLevelButton").text);
		Engine.Advance(2);
		Assert.Equal("7", Scene());
	}

	[Fact]
	public void LevelSelectButtonsStepTheScreenAndLoadTheirScenes () {
		PlayerPrefs.SetInt("effects", 1);
		PlayerPrefs.SetInt("LevelScreen", 2);
		// The button steps LevelScreen from 2 to 3 and locks itself; by 0.2 s the scene "Test"
		// reloads, which empties it.
		Send("ButtonNext", "OnMouseDown");
		Assert.Equal(3, PlayerPrefs.GetInt("LevelScreen"));
		Assert.False(Get<CircleCollider2D>("ButtonNext").enabled);
		Assert.True(Clicked());
		Engine.Advance(0.1f);
		Assert.NotNull(GameObject.Find("ButtonNext"));
		Engine.Advance(0.1f);
		Assert.Null(GameObject.Find("ButtonNext"));
		Assert.Equal("Test", Scene());

		// The reload removed every object, so they are rebuilt; prefs survive the reload, so
		// LevelScreen steps from 3 back to 2.
		Example.BuildScene();
		Send("ButtonPrevious", "OnMouseDown");
		Assert.Equal(2, PlayerPrefs.GetInt("LevelScreen"));
		Assert.False(Get<CircleCollider2D>("ButtonPrevious").enabled);

		// Main and Lock each load a fixed scene within 0.2 s; there is no click because Reset sets
		// effects to 0.
		foreach ((string button, string scene) in new[] { ("ButtonMain", "UI02 Game Title"), ("Lock", "UI05 Settings") })
		{
			Reset();
			Send(button, "OnMouseDown");
			Assert.False(Clicked());
			Engine.Advance(0.2f);
			Assert.Equal(scene, Scene());
		}
	}
}

using UnityEngine;

public class GameManager : MonoBehaviour {

	// Set while an ad is showing.
	public static bool adOn;
}

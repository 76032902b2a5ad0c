using UnityEngine;

public class Hand : MonoBehaviour {

	// Set while the ball is in flight.
	public static bool ballDropped;
}

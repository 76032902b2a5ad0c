/*
 * Static scroll flags, set by presses and read back by tests.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public static bool scrollUp;
	public static bool viewSet;
}

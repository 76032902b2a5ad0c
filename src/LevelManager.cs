/*
 * Level flags that tests flip to change how scrolling behaves.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public bool scrollingLevel;
	public bool gamePaused;
}

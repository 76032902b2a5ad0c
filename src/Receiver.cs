/*
 * Swings this object about its z axis back and forth between two angles while lid motion is on,
 * and otherwise holds it at a fixed z angle; Awake adjusts the limits, mirroring and angle once
 * before any Update runs.
 */
using UnityEngine;

public class Receiver : MonoBehaviour {


	private GameObject receiver;
	
	public bool rotation;
	public int rotationDirection;
	public float rotationSpeed;
	public bool rotationLimit;
	public float rotationMin;
	public float rotationMax;
	
	public bool lidMotion;
	public bool lidLeft;
	public float lidAngle;


	void Awake () {

		receiver = GameObject.Find("Receiver 2");

		if (lidLeft)
		{
			// Left lids shift both limits down by 240 degrees, so a maximum of 300 becomes 60.
			rotationMin = rotationMin - 240;
			rotationMax = rotationMax - 240;

			receiver.transform.localScale = new Vector3(-0.35f, 0.35f, 1f);
			lidAngle = -lidAngle;
		}

		if (!lidMotion)
		{
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, lidAngle);
		}
	}


	void Update () 
	{
		if (lidMotion)
		{
			if (rotation)
			{
				transform.Rotate(Vector3.forward * rotationSpeed * rotationDirection);
			}

			if (rotationLimit)
			{
				if (transform.rotation.eulerAngles.z < rotationMin)
				{
					// Passing either end of the range reverses the spin for the next frames.
					rotationDirection = rotationDirection * -1;
				}
				if (transform.rotation.eulerAngles.z > rotationMax)
				{
					rotationDirection = rotationDirection * -1;
				}
			}
		}
	}
}

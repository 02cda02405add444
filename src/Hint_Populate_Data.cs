/*
 * When the static enableHints is true at Start, shows a random hint_data entry, prefixed "Hint: ",
 * in this object's Text every two seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Hint_Populate_Data : MonoBehaviour {
	public string[] hint_data;
	public int display_hintNumber;
	public int previousHint;

	public static bool enableHints;

	// Use this for initialization
	void Start () {
		if (enableHints) {
			previousHint = -1;
			StartCoroutine (showHint ());
		}

	}
		

	IEnumerator showHint()
	{
		// The int Range excludes its upper bound, so three hints give 0 to 2.
		display_hintNumber = UnityEngine.Random.Range (0, hint_data.Length);
		if (display_hintNumber != previousHint) {
			GetComponent<Text>().text = "Hint: " + hint_data [display_hintNumber];
			previousHint = display_hintNumber;

			yield return new WaitForSeconds (2f);
			StartCoroutine (showHint ());
		}
		else{
			yield return null;
			StartCoroutine (showHint ());
		}

	}
}

/*
 * Counts TimerVal down by one each second in a coroutine that restarts itself after every tick. It
 * shows the value as plain seconds, or as mm:ss when mm_ss is set. When the value is exactly zero,
 * it calls level_fail_dailoug on the Gameplay_Script_Handler on this same object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class TimeScript : MonoBehaviour {
	
	float minutes;
	float seconds;
	float temp;

	public Text TimerText;
	public float TimerVal;
	public bool mm_ss;
	public bool Stop;

	float val = 1;
	
	// Use this for initialization
	void Start () {
            val = 1 / TimerVal;
        TimerText.text = TimerVal.ToString ();
	}

	void OnEnable(){
        StartCoroutine(TimeCounter());
	}

	IEnumerator TimerStart(){

		yield return new WaitForSeconds(3);
		StartCoroutine (TimeCounter ());
		
	}

    IEnumerator TimeCounter(){
				    yield return new WaitForSeconds (1);

				if(!Stop)
				{
					TimerVal = TimerVal - 1;
				}
				if(mm_ss) {
					minutes = Mathf.Floor(TimerVal/60f);
					seconds = TimerVal%60;
				if(!Stop)
				{
					TimerText.text = string.Format ("{0:00}:{1:00}",minutes,seconds);
				}
				}else {
				if(!Stop)
				{
					TimerText.text = TimerVal.ToString ();
				}
				}

        // A new coroutine starts after each one-second wait, so ticking goes on until the object
        // is disabled. Stop freezes the value and the text but does not end the loop.
        StartCoroutine (TimeCounter());

	}



	
	// Update is called once per frame
	void Update () {
		
		// This check runs every frame and needs exact equality. From a whole-number start the
		// countdown lands exactly on zero.
		if (TimerVal == 0) {
							gameObject.GetComponent<Gameplay_Script_Handler> ().level_fail_dailoug ();

				}
	}
}

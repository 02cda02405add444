/*
 * Counts elapsed time upward from the inspector's Hours, Minutes and Seconds and shows it as
 * HH:MM:SS. It also counts down the time remaining to a fixed limit of maxH hours and maxM
 * minutes. StartTimer ticks once a second and calls Time, which updates both texts. When the
 * remaining minutes reach zero, the remaining text turns red and blinks, and the TICTOC sound
 * plays once. At the last second, the level fail dialog is called after 0.4 seconds. While stop is
 * true, ticking waits and Time returns without drawing anything.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class TimeScriptStandard : MonoBehaviour {


	/*Variables*/
	private int _minutes;
	private int _hours;
	private int _seconds;
	public string CurrentTime;
	public string CurrentTimeRemains;
	public string TimeRemains;

	public int Hours ;
	public int Minutes;
	public int Seconds;
	public Text timeText;

	public int HoursRem;
	public int MinutesRem;
	public int SecondsRem;
	public Text TimeTextRem;
	int selectedLevel_Prefs;
	public Gameplay_Script_Handler gsh;
	public bool stop;
	bool isAnimStarted;
	int maxH;
	public int maxM;
	 WaitForSeconds wait;
	/*Properties*/
	
	public int seconds {
		get{return _seconds;}
		set{_seconds = value;}
	}

	public int minutes {
		get{return _minutes;}
		set{_minutes = value;}
	}

	public int hours {
		get{return _hours;}
		set{_hours = value;}
	}

	

	/*Awake*/
	void Awake(){
		selectedLevel_Prefs = PlayerPrefs.GetInt ("Selected_level", 1);

		hours = Hours;
		minutes = Minutes;
		seconds = Seconds;

        // Both limits are set here, so any maxM value from the inspector is replaced by 8.
        maxH = 8;
        maxM = 8;

        // Remaining time is the limit minus elapsed time. For example, Minutes 3 and Seconds 20
        // give MinutesRem 5 and SecondsRem 40.
        HoursRem = maxH-hours;
		MinutesRem = maxM - minutes ;
		SecondsRem = 60 - seconds;

        StartCoroutine (StartTimer ());
	}

	/*Code*/
	IEnumerator StartTimer() {
			// Polls once per frame until stop is cleared. Only then does the one-second wait
			// begin.
			while (stop)
			 {

             yield return null;
			}

        wait= new WaitForSeconds (1);
		
		yield return wait;

        // Seconds wrap from 59 to 0 and carry into minutes. Minutes wrap from 59 to 1, not 0.
        // Hours wrap from 24 to 1.
        if (seconds < 59)
        {
            seconds++;
        }
        else
        {

            seconds = 0;
            if (minutes < 59)
            {
                minutes++;
            }
            else
            {
                minutes = 1;
                if (hours < 24)
                {
                    hours++;
                }
                else
                {
                    hours = 1;
                }


            }
        }
        Time ();
		  StartCoroutine(StartTimer());

	}

	//Display Time
	public void Time () {
        if (stop )
        {
            return;
        }
			int getHours = Mathf.Abs (hours);
			int getMinute = Mathf.Abs (minutes);
			int getSeconds = Mathf.Abs (seconds);


		string hourString= getHours.ToString();
		string minuteString=getMinute.ToString();
		string secondString= getSeconds.ToString();
			if (getHours < 10) {
				hourString = "0" + hourString;
			}
			if (getMinute < 10) {
				minuteString = "0" + minuteString;
			}
			if (getSeconds < 10) {
				secondString = "0" + secondString;
			}




        {
            CurrentTime = hourString + ":" + minuteString + ":" + secondString;
        }

        Hours = hours;
		Minutes = minutes;
		Seconds = seconds;

        {

            // MinutesRem is recomputed only while it is still positive. Once it reaches zero it is
            // held at 0. This stops the remaining-minute count from going negative.
            if (HoursRem > 0)
            {
                HoursRem = maxH - hours;
            }
            if (MinutesRem > 0)
            {

                MinutesRem = maxM - minutes;
            }
            else
            {

                MinutesRem = 0;
            }

            if (SecondsRem > -1)
            {

                SecondsRem = 60 - seconds;
            }
        }


        // This fires when seconds is 59, because 60 − 59 = 1. For example, with minutes at 8,
        // MinutesRem is 0, the text shows "0 : 0", and the fail coroutine starts.
        if (MinutesRem == 0 && SecondsRem == 1)
            {
                CurrentTimeRemains = "0 : 0";
                TimeTextRem.text = CurrentTimeRemains;
                SecondsRem = 0;
                StartCoroutine(delayed_levelFail());


            }
            // isAnimStarted makes sure the sound and the blink loop start only once, even though
            // this branch is entered on every tick of the last 30 seconds.
            if (MinutesRem == 0 && SecondsRem <= 30)
            {
                TimeTextRem.color = Color.red;
                if (!isAnimStarted)
                {
                    isAnimStarted = true;

                    GameObject.Find("TICTOC").GetComponent<AudioSource>().Play();
                    StartCoroutine(delayed_TimeLeftAnim());
                }
            }
            
        
       

        timeText.text = CurrentTime;

        {

			// The minutes part always gets a leading "0". For example, MinutesRem 5 and SecondsRem
			// 7 give "05 : 07".
			if (SecondsRem < 10)
			{
				CurrentTimeRemains = "0" + Mathf.Abs(MinutesRem) + " : 0" + Mathf.Abs(SecondsRem);
			}
			else
			{

				CurrentTimeRemains = "0" + Mathf.Abs(MinutesRem) + " : " + Mathf.Abs(SecondsRem);
			}
		}

       
		TimeTextRem.text = CurrentTimeRemains;
		

	}

	/// <summary>
	/// Hides the remaining-time text for one second, then shows it for one second, and restarts
	/// itself with no end.
	/// </summary>
	IEnumerator delayed_TimeLeftAnim(){

		wait = new WaitForSeconds (1);
		yield return wait;
		TimeTextRem.gameObject.SetActive (false);

		wait = new WaitForSeconds (1);
		yield return wait;
		TimeTextRem.gameObject.SetActive (true);

	StartCoroutine (delayed_TimeLeftAnim());

	}

	IEnumerator delayed_levelFail(){
		wait = new WaitForSeconds (0.4f);
		yield return wait;
		gsh.level_fail_dailoug ();


	}

	
	// Update is called once per frame
	void Update () {

	}
		

}//class

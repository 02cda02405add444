/*
 * Tracks whether the player, or any object with "glowPlower" in its name, is inside this trigger.
 * While it is inside, Trailender is shown and trigger is set. Once a second, Snow_bar checks
 * whether the tracked wheel is turning. If so, it shows the snow particles and widens the task bar
 * by a step set per scene. When the bar's x scale passes 190, it calls level complete.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class TriggerForTrail : MonoBehaviour {

	public GameObject Trailender;
	Trail Trail_script;
	public bool trigger;
	public GameObject task_bar;
	public WheelCollider Wheel;
	public Gameplay_Script_Handler gp_script;
    public GameObject Snow_particles;
    bool once ;
    Image bar_image;
	

	void Start () {

		bar_image = task_bar.GetComponent<Image> ();
		StartCoroutine (Snow_bar ());
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter (Collider other){
	
		// A match is either the "Player" tag or a name that contains "glowPlower". The same test
		// is used on enter, stay and exit.
		if (other.transform.tag == "Player" || other.transform.name.Contains("glowPlower")) {
						Trailender.SetActive (true);
						trigger = true;
				}

	}

	void OnTriggerStay (Collider other){
		
		if( other.transform.tag == "Player" || other.transform.name.Contains("glowPlower")){
						

			if(!once){

				once = true;
			
				
			}
			// Setting trigger on every stay frame restores it, even if an exit from a second
			// matching collider has cleared it.
			trigger = true;
				}
		
	}

	void OnTriggerExit (Collider other){
	
		if (other.transform.tag == "Player" || other.transform.name.Contains("glowPlower")) {
			Trailender.SetActive (false);
						trigger = false;
                once = false;
				}


	}

    IEnumerator Snow_bar()
    {
        yield return new WaitForSeconds(1f);
        if (trigger == true && Wheel.rpm > 1f)
        {
           
            

            Snow_particles.SetActive(true);



            // Scene names are read through Application.loadedLevelName. The step sizes are 10 for
            // Level01 and Level02, 5 for Level03, 2 for Level05, and 3 for Level06 and Level08.
            // Any other scene shows particles but the bar never grows.
            if (Application.loadedLevelName == "Level01" || Application.loadedLevelName == "Level02")
            {

                if (task_bar.transform.localScale.x <= 190f)
                {
                    // For example, starting from x = 0 in steps of 10, x reaches 190 after 19
                    // ticks and 200 on the 20th. The 21st tick calls level complete, and the call
                    // repeats on each later qualifying tick.
                    task_bar.transform.localScale = new Vector3(task_bar.transform.localScale.x + 10f, task_bar.transform.localScale.y, task_bar.transform.localScale.z);
                }
                else
                {
                    gp_script.level_complete_dailoug();

                }
            }

            if (Application.loadedLevelName == "Level03")
            {
                print("Level3 Trigger ");
              
                if (task_bar.transform.localScale.x <= 190f)
                {
                    task_bar.transform.localScale = new Vector3(task_bar.transform.localScale.x + 5f, task_bar.transform.localScale.y, task_bar.transform.localScale.z);
                }
                else
                {
                    gp_script.level_complete_dailoug();

                }
            }


            if (Application.loadedLevelName == "Level05")
            {
                print("Level3 Trigger ");

                if (task_bar.transform.localScale.x <= 190f)
                {
                    task_bar.transform.localScale = new Vector3(task_bar.transform.localScale.x + 2f, task_bar.transform.localScale.y, task_bar.transform.localScale.z);
                }
                else
                {
                    gp_script.level_complete_dailoug();

                }
            }


            if (Application.loadedLevelName == "Level06")
            {
                print("Level3 Trigger ");

                if (task_bar.transform.localScale.x <= 190f)
                {
                    task_bar.transform.localScale = new Vector3(task_bar.transform.localScale.x + 3f, task_bar.transform.localScale.y, task_bar.transform.localScale.z);
                }
                else
                {
                    gp_script.level_complete_dailoug();

                }
            }



            if (Application.loadedLevelName == "Level08")
            {
                print("Level3 Trigger ");

                if (task_bar.transform.localScale.x <= 190f)
                {
                    task_bar.transform.localScale = new Vector3(task_bar.transform.localScale.x + 3f, task_bar.transform.localScale.y, task_bar.transform.localScale.z);
                }
                else
                {
                    gp_script.level_complete_dailoug();

                }
            }


        }

        // Reverse motion gives a negative rpm, so the particles turn off. An rpm of exactly 1
        // meets neither test, so the particles keep their last state.
        if (trigger == false || Wheel.rpm < 1f)
        {

            Snow_particles.SetActive(false);

        }


        // Restarts itself so the check runs once a second for as long as the object is active.
        StartCoroutine(Snow_bar());
    }


}

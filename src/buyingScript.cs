/*
 * Clicked items fly to the pot and shrink over one second; every second click across all items
 * starts a delayed coroutine that hides the buying canvas, restores the map and controls, then
 * shows the level-complete dialog.
 */
using UnityEngine;
using System.Collections;

public class buyingScript : MonoBehaviour {

    public GameObject Buying_Canvas;
    public Gameplay_Script_Handler Game_Play_Script;
	public GameObject pot;
	public GameObject map;

	public GameObject pause_Button;
	public GameObject rcc_controls;
	public GameObject farmer_controls;

	/// <summary>
	/// Static, so clicks on every item share one count.
	/// </summary>
	static int noOfItems;
	int count;

    public void itemClicked() 
		{
			LeanTween.move (gameObject, pot.transform.position, 1);
			LeanTween.scale (gameObject, new Vector3(0, 0, 0), 1);

			noOfItems++;
			if (noOfItems == 2) {
				noOfItems = 0;
				StartCoroutine (disableBuyingCanvas ());
			}
		}

    IEnumerator disableBuyingCanvas()
    {
        // The two-second wait outlasts the one-second tweens before the canvas is hidden.
        yield return new WaitForSeconds(2);
        Buying_Canvas.SetActive(false);
		map.SetActive (true);

		pause_Button.SetActive (true);
		rcc_controls.SetActive (true);
		farmer_controls.SetActive (true);

        Game_Play_Script.level_complete_dailoug();
    }
}

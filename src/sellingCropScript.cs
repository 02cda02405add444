/*
 * Sits on each sellable crop. A click flies the crop to the pot and this item's money object to
 * the bag, shrinking both. A static counter shared by all instances completes the sale on the
 * third click. After two seconds it closes the selling canvas, restores the HUD and controls, and
 * raises level-complete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class sellingCropScript : MonoBehaviour
{
    public GameObject SellingCrop_Canvas;
    public Gameplay_Script_Handler Game_Play_Script;
    public GameObject pot;
    public GameObject bag;
    public GameObject money;
    [SerializeField]
    static int noOfCrops = 0;
    int count;
	public GameObject map;
	public GameObject pause_Button;
	public GameObject rcc_controls;
	public GameObject farmer_controls;
	

    public void itemClicked()
    {
        LeanTween.move(gameObject, pot.transform.position, 1f);
        LeanTween.scale(gameObject, new Vector3(0f, 0f, 0f), 1);

        // The money object animates alongside the crop, so each crop needs its own money reference
        // assigned.
        LeanTween.move(money, bag.transform.position, 1f);
        LeanTween.scale(money, new Vector3(0f, 0f, 0f), 1);


        noOfCrops++;

        if (noOfCrops == 3)
        {
            // The count resets before the coroutine runs, so a later sale round counts from zero
            // again.
            noOfCrops = 0;
            StartCoroutine(disableCropCanvas());
        }
    }

   

    

    IEnumerator disableCropCanvas()
    {
        // The two-second wait lets the one-second tweens finish before the canvas closes.
        yield return new WaitForSeconds(2f);
        SellingCrop_Canvas.SetActive(false);
		map.SetActive(true);
		pause_Button.SetActive(true);
		rcc_controls.SetActive(true);
		farmer_controls.SetActive(true);
		

        Game_Play_Script.level_complete_dailoug();

    }
}

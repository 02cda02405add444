/*
 * Any collider entering this trigger hides the trigger, the map, the pause button and both control
 * sets, then opens the crop-selling canvas.
 */
using UnityEngine;

public class displaySellingCanvas : MonoBehaviour
{
	public GameObject sell_Crop;
	public GameObject map;
	public GameObject pause_Button;
	public GameObject rcc_controls;
	public GameObject farmer_controls;
	
    private void OnTriggerEnter(Collider other)
    {
        
        // Hiding itself prevents re-entry, yet the rest of this call still runs.
        gameObject.SetActive(false);
		map.SetActive(false);
		pause_Button.SetActive(false);
		rcc_controls.SetActive(false);
		farmer_controls.SetActive(false);
        sell_Crop.SetActive(true);
    }
}

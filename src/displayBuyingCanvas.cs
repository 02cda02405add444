/*
 * Any collider entering this trigger hides the trigger itself, the map, the pause button and both
 * control sets, then shows the buying canvas.
 */
using UnityEngine;

public class displayBuyingCanvas : MonoBehaviour
{
	public GameObject buying_Canvas;
	public GameObject map;
	public GameObject pause_Button;
	public GameObject rcc_controls;
	public GameObject farmer_controls;
	
    private void OnTriggerEnter (Collider other)
    {
		
		// Deactivating this object does not stop the rest of this call.
		gameObject.SetActive(false);
		map.SetActive(false);
		pause_Button.SetActive(false);
		rcc_controls.SetActive(false);
		farmer_controls.SetActive(false);
		buying_Canvas.SetActive(true);
    }
}

/*
 * Switches a farmer between walking and driving. BeginDriveMode hides the on-foot farmer, shows
 * the one in the vehicle, turns off the handler's farmer camera and points the RCC camera at
 * Target, while ExitDriveMode swaps the two farmers back. Gsh is looked up in Start, so
 * BeginDriveMode needs Start to have run first.
 */
using UnityEngine;

public class DetectionHandler : MonoBehaviour
{
	public GameObject HarvestorCutter;
	public GameObject StandAloneharvestor;
	public Gameplay_Script_Handler Gsh;
	public Transform farmerspwanpos;
	public GameObject Target;
	public GameObject farmeronland;
	public GameObject vehiclefarmer;

	// Use this for initialization
	void Start ()
	{
		Gsh = FindObjectOfType<Gameplay_Script_Handler> ().GetComponent<Gameplay_Script_Handler> ();

	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Farmer") {
		}
	}
	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Farmer") 
		{
		}
	}
	public void enableHarvester()
	{
		StandAloneharvestor.SetActive (false);
		HarvestorCutter.SetActive (true);
	}
	public void BeginDriveMode()
	{
		farmeronland.SetActive (false);
		vehiclefarmer.SetActive (true);
		Gsh.Farmercamera.SetActive (false);
		ChangeCameraTarget ();
	}
	public void ExitDriveMode()
	{
		vehiclefarmer.SetActive (false);
		farmeronland.SetActive (true);
	}
	public void ChangeCameraTarget()
	{
		// Target is also read by FarmerDrivringHandler, which takes it from the first
		// DetectionHandler it finds.
		FindObjectOfType<RCC_Camera>().GetComponent<RCC_Camera>()._playerCar = Target.transform;
	}
}

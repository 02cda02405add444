/*
 * Performs the same walk-to-drive swap as DetectionHandler, but takes the camera target from the
 * first DetectionHandler in the scene instead of holding its own. gsh is set in Start, so
 * BeginDriveMode must not run before it.
 */
using UnityEngine;

public class FarmerDrivringHandler : MonoBehaviour {
	public GameObject farmeronland;
	public GameObject vehiclefarmer;
	public Gameplay_Script_Handler gsh;
	public GameObject CameraTarget;
	void Start () {
		gsh=FindObjectOfType<Gameplay_Script_Handler>().GetComponent<Gameplay_Script_Handler>();
	}
	public void BeginDriveMode()
	{
		
		farmeronland.SetActive (false);
		vehiclefarmer.SetActive (true);
		gsh.Farmercamera.SetActive (false);
		ChangeCameraTarget ();
	}
	public void ExitDriveMode()
	{
		vehiclefarmer.SetActive (false);
		farmeronland.SetActive (true);
	}
	public void ChangeCameraTarget()
	{
		CameraTarget=FindObjectOfType<DetectionHandler>().GetComponent<DetectionHandler>().Target;
		FindObjectOfType<RCC_Camera>().GetComponent<RCC_Camera>()._playerCar = CameraTarget.transform;
	}
}

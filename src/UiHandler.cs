/*
 * Shows or hides two groups of UI objects, farmer controls and vehicle controls, each group as a
 * whole.
 */
using UnityEngine;

public class UiHandler : MonoBehaviour
{
    public GameObject[] vehiclecontrols;
    public GameObject[] farmercontrols;
    public GameObject touchpad;

    void Start()
    {
       

    }

    public void ShowFarmerControls(bool status)
    {
        for (int i = 0; i < farmercontrols.Length; i++)
        {
            farmercontrols[i].SetActive(status);
        }
    }

    public void ShowCarControls(bool status)
    {
        for (int i = 0; i < vehiclecontrols.Length; i++)
        {
            vehiclecontrols[i].SetActive(status);
        }
        if(status)
        {
            // Needs at least one vehicle control whose root object holds RCC_MobileButtons, and
            // sets its gas input to zero each time the controls are shown.
            vehiclecontrols[0].transform.root.GetComponent<RCC_MobileButtons>().gasInput = 0f;
        }
    }
}

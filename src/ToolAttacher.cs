/*
 * Shows the attach button while an object tagged "Hock" is inside this tool's trigger. It hands
 * the ToolButtonBehaviour on that button this tool and the Hock object, then refreshes the button
 * sprite to match the tool.
 */
using UnityEngine;

public class ToolAttacher : MonoBehaviour {

    public GameObject[] toolsinturctor ;
    public GameObject atttachbutton;
    public GameObject hock;
    public GameObject groundtool;
    
	// Use this for initialization
	void Start () {

        groundtool = gameObject;
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Hock")
        {
            hock = other.gameObject;
            atttachbutton.SetActive(true);
            // These fields need to be set before the sprite update, because
            // UpdateAttachmentButtonSprite reads groundtool.name.
            atttachbutton.GetComponent<ToolButtonBehaviour>().groundtool = groundtool;
            atttachbutton.GetComponent<ToolButtonBehaviour>().hock = hock;
            atttachbutton.GetComponent<ToolButtonBehaviour>().UpdateAttachmentButtonSprite();
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Hock")
        {
            atttachbutton.SetActive(false);
            // Only groundtool is cleared on exit. hock keeps its last value until the next enter
            // replaces it.
            atttachbutton.GetComponent<ToolButtonBehaviour>().groundtool = null;
        }
    
    }
   
}

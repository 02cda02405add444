/*
 * Relays on-screen button events to the farmer's components. Each handler looks up the object
 * tagged Farmer at call time, then calls either FarmerHandler (pick, door, cooking, run) or
 * BasicBehaviour (movement). Because the lookup repeats on every click, a farmer object spawned or
 * swapped later is still reached.
 */
using UnityEngine;

public class controllerscript : MonoBehaviour
{
	/// <summary>
	/// Every button resolves the farmer by the Farmer tag.
	/// </summary>
	public void PickButtonClick()
    {
        // This assumes an active object tagged Farmer exists, with the named component on it.
        // Otherwise the lookup or the GetComponent result is null and the call throws.
        GameObject.FindWithTag("Farmer").GetComponent<FarmerHandler>().PickButtonClick();
    }
    public void DoorButtonClick()
    {
        GameObject.FindWithTag("Farmer").GetComponent<FarmerHandler>().DoorButtonClick();
    }
    
    public void CookingButtonClick ()
    {
       
        GameObject.FindWithTag("Farmer").GetComponent<FarmerHandler>().CookingButtonClicked();
        

    }

    
    /// <summary>
    /// The status flag goes through unchanged, and FarmerHandler.run decides what it means.
    /// </summary>
    public   void runButtonClick(bool status)
    {
        GameObject.FindWithTag("Farmer").GetComponent<FarmerHandler>().run(status);
    }
    /// <summary>
    /// Each of the four directions has a separate pressed and released call. A direction button
    /// therefore needs both its down and its up event wired to the matching pair.
    /// </summary>
    public    void forwardMove()
    {
        GameObject.FindWithTag("Farmer").GetComponent<BasicBehaviour>().OnForwardPressed();
    }
    public   void forwardRelease()
    {
        GameObject.FindWithTag("Farmer").GetComponent<BasicBehaviour>().OnForwardReleased();
    }
    public  void backMove()
    {

        GameObject.FindWithTag("Farmer").GetComponent<BasicBehaviour>().OnReversePressed();
    }
    public    void backRelease()
    {

        GameObject.FindWithTag("Farmer").GetComponent<BasicBehaviour>().OnReverseReleased();
    }
    public   void RightMove()
    {
        GameObject.FindWithTag("Farmer").GetComponent<BasicBehaviour>().OnRightPresed();
    }
    public   void RightRelease()
    {
        GameObject.FindWithTag("Farmer").GetComponent<BasicBehaviour>().OnRightReleased();
    }
    public   void LeftMove()
    {
        GameObject.FindWithTag("Farmer").GetComponent<BasicBehaviour>().OnLeftPressed();
    }
    public   void LeftRelease()
    {
        GameObject.FindWithTag("Farmer").GetComponent<BasicBehaviour>().OnLeftReleased();
    }
}

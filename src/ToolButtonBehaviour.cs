/*
 * Drives the attach button that ToolAttacher fills in. Start clears the shared
 * GameConstants.IsTructorToolAttached flag. The sprite is then picked from the name of the tool on
 * the ground. When pressed, a tool is attached only if the flag is false. The matching child of
 * the Hock object is activated, the button is hidden, and the ground tool is destroyed. Some tools
 * also hide a Highlighter child and point the Desitnation_Marker arrow at the first parking spot.
 */
using UnityEngine;


using UnityEngine.UI;

public class ToolButtonBehaviour : MonoBehaviour {

	public GameObject hock;
	public GameObject groundtool;
	public Gameplay_Script_Handler gsh;

    public Sprite plower;
    public Sprite seeder;
    public Sprite harvester;
    public Sprite watertanker;
    public Sprite Levelar;

	void Start () {

        GameConstants.IsTructorToolAttached = false;

        // groundtool must be assigned before Start, because its name is read here.
        UpdateAttachmentButtonSprite();
	
	}

    /// <summary>
    /// Names are matched exactly and are case sensitive. Any other name, such as "Trolly", leaves
    /// the current sprite unchanged.
    /// </summary>
    public void UpdateAttachmentButtonSprite()
    {
        if (groundtool.name == "Plower")
        {
            GetComponent<Image>().sprite = plower;
        }
        else if (groundtool.name == "seeder")
        {
            GetComponent<Image>().sprite = seeder;
        }
        else if (groundtool.name == "watertanker")
        {
            GetComponent<Image>().sprite = watertanker;
        }
        else if (groundtool.name == "harvester")
        {
            GetComponent<Image>().sprite = harvester;
        }
        else if (groundtool.name == "Levelar")
        {
            GetComponent<Image>().sprite = Levelar;
        }
    }

	public void AttachButtonFunctionalty(){
		
		
		print ("groundtool++" + groundtool.name);
		
        print("value of GameConstants.IsTructorToolAttached ___" + GameConstants.IsTructorToolAttached);

        // Each branch needs the flag to be false and sets it at once. A second press while a tool
        // is attached therefore matches no branch and only reaches ExtendedFunctionality.
        if (groundtool.name == "Plower" && !GameConstants.IsTructorToolAttached)
        {
            GameConstants.IsTructorToolAttached = true;


            // Scans every child of the Hock object for one with the same name as the tool. If none
            // matches, the flag stays set but nothing is shown.
            for (int i = 0; i < hock.transform.childCount; i++)
            {
                if (hock.transform.GetChild(i).gameObject.name == "Plower")
                {
                    hock.transform.GetChild(i).gameObject.SetActive(true);

					gameObject.SetActive (false);
					// The button is hidden right away. The ground tool is removed 0.1 seconds
					// later.
					Destroy(groundtool,0.1f);
					
                }
            }
        
        }

        else if (groundtool.name == "seeder" && !GameConstants.IsTructorToolAttached)
        {
            GameConstants.IsTructorToolAttached = true;



            for (int i = 0; i < hock.transform.childCount; i++)
            {
                if (hock.transform.GetChild(i).gameObject.name == "seeder")
                {
                    hock.transform.GetChild(i).gameObject.SetActive(true);

                	gameObject.SetActive (false);
					Destroy(groundtool,0.1f);
                }
						else if(hock.transform.GetChild(i).gameObject.name== "Highlighter")
							{
		
						hock.transform.GetChild(i).gameObject.SetActive(false);

						Desitnation_Marker s = FindObjectOfType<Desitnation_Marker>();

						s.arrowPointer.target = s.finalParkingSpot[0].transform;
						
						s.arrowPointer.gameObject.SetActive(true);
							}
            }
        }
            else if (groundtool.name == "watertanker" && !GameConstants.IsTructorToolAttached)
        {
					print ("akkkkakakakak");
            GameConstants.IsTructorToolAttached = true;
            for (int i = 0; i < hock.transform.childCount; i++)
            {
                if (hock.transform.GetChild(i).gameObject.name == "watertanker")
                {
                    hock.transform.GetChild(i).gameObject.SetActive(true);

                	gameObject.SetActive (false);
					Destroy(groundtool,0.1f);
                }
						else if(hock.transform.GetChild(i).gameObject.name== "Highlighter")
							{
		
						hock.transform.GetChild(i).gameObject.SetActive(false);

						Desitnation_Marker s = FindObjectOfType<Desitnation_Marker>();

						s.arrowPointer.target = s.finalParkingSpot[0].transform;
						
						s.arrowPointer.gameObject.SetActive(true);
							}
            }
        }
        else if (groundtool.name == "Levelar" && !GameConstants.IsTructorToolAttached)
        {
					print ("akkkkakakakak");
            GameConstants.IsTructorToolAttached = true;

            for (int i = 0; i < hock.transform.childCount; i++)
            {
                if (hock.transform.GetChild(i).gameObject.name == "Levelar")
                {
                    hock.transform.GetChild(i).gameObject.SetActive(true);

                	gameObject.SetActive (false);
					Destroy(groundtool,0.1f);
                }
						else if(hock.transform.GetChild(i).gameObject.name== "Highlighter")
							{
		
						hock.transform.GetChild(i).gameObject.SetActive(false);

						Desitnation_Marker s = FindObjectOfType<Desitnation_Marker>();

						s.arrowPointer.target = s.finalParkingSpot[0].transform;
						
						s.arrowPointer.gameObject.SetActive(true);
							}
            }
        }
		else if (groundtool.name == "harvester" && !GameConstants.IsTructorToolAttached)
        {
					print ("akkkkakakakak");
            GameConstants.IsTructorToolAttached = true;
            for (int i = 0; i < hock.transform.childCount; i++)
            {
                if (hock.transform.GetChild(i).gameObject.name == "harvester")
                {
                    hock.transform.GetChild(i).gameObject.SetActive(true);
                   // Turning off the Hock object's BoxCollider takes that collider out of trigger
                   // and collision events, as long as the harvester stays attached.
                   hock.GetComponent<BoxCollider>().enabled = false ;
                	gameObject.SetActive (false);
					Destroy(groundtool,0.1f);

						Desitnation_Marker s = FindObjectOfType<Desitnation_Marker>();

						s.arrowPointer.target = s.finalParkingSpot[0].transform;
						
						s.arrowPointer.gameObject.SetActive(true);


                }
            }
        }

        else if (groundtool.name == "Trolly" && !GameConstants.IsTructorToolAttached)
        {
            // The trolley does not search the Hock object's children. It turns on two level
            // objects held by the Gameplay_Script_Handler instead.
            print("trolly");
            GameConstants.IsTructorToolAttached = true;
            {
                gameObject.SetActive(false);
                Destroy(groundtool,0.1f);

                gsh.TrollyLvl4.SetActive(true);
                gsh.TrollyCowsLvl4Loaded.SetActive(true);
            }
        }


        // Runs after every press, whether or not any branch matched.
        ExtendedFunctionality();
	}


	public void ExtendedFunctionality(){
		
		
		if(GameConstants.CurrentLevel==1){
			
		}
		
		
		if(GameConstants.CurrentLevel==2){
			
			
			
		}
		
			
	}
    
}

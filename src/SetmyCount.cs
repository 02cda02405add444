using UnityEngine;

public class SetmyCount : MonoBehaviour {
	
	public bool isBumps;
	public bool isCrops;
	
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
	
	public static void hh (){
		
		
	    
		
	}
	
	/// <summary>
	/// Each deactivation takes one off the shared bump or crop count. If both flags are set, only
	/// bumps count.
	/// </summary>
	void OnDisable(){
		
		
		if(isBumps){
			
			Gameplay_Script_Handler.BumpPatchCounts -=1;
		} else if(isCrops){
			
			Gameplay_Script_Handler.WheatCropsCount -=1;
		}
		
		
	}
}

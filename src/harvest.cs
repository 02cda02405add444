/*
 * Acts as a blade trigger, gated by isBladeMoving, which Start sets to true. It hides objects
 * named exactly "crops" or containing "bumps" when they enter. It keeps startDrawTexture true
 * while an object with "glowPlower" in its name is inside.
 */
using UnityEngine;

public class harvest : MonoBehaviour {


	public bool isBladeMoving;
	
	public bool startDrawTexture;
	
	public Texture tex;
	

	// Use this for initialization
	void Start () {
	
		isBladeMoving = true;
		

	}
	
	// Update is called once per frame
	void Update () {
		
		if(isBladeMoving){
			
		}
	}
	
	
	void OnTriggerEnter (Collider collision){
		
		
		if (collision.gameObject.name == "crops" && isBladeMoving){
			
			 // Deactivating an object runs its OnDisable. On an object that carries SetmyCount,
			 // this lowers the matching count on Gameplay_Script_Handler.
			 collision.gameObject.SetActive(false);
			
		}
		
		
		if (collision.gameObject.name.Contains("bumps") && isBladeMoving)
		{
			
			 collision.gameObject.SetActive(false);
		}

        if (collision.gameObject.name.Contains("glowPlower") && isBladeMoving)
        {
            startDrawTexture = true;
        }

			
		
	}
	void OnTriggerExit(Collider collision)
	{
        if (collision.gameObject.name.Contains("glowPlower") && isBladeMoving)
        {
            startDrawTexture = false;
        }



	}

	
	void OnGUI(){
		
		if(startDrawTexture){
			
		}
		
	}
}

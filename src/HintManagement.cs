using UnityEngine;

public class HintManagement : MonoBehaviour {
	private ControlsTutorial manager;
	public string message = string.Empty;
	private GameObject player;
	private bool used;

	void Awake(){
	 player = GameObject.FindGameObjectWithTag("Player");
	 manager = transform.parent.GetComponent<ControlsTutorial>();
	}

	/// <summary>
	/// Each volume shows its message once. The player is found by tag, and the text goes to
	/// ControlsTutorial on the parent.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.gameObject == player && used == false){
			//trigger message to be shown
			manager.setShowMsg(true);
			manager.setMessage(message);
			used = true;
		}
	}

	void OnTriggerExit(Collider other){
		if(other.gameObject == player){
			// Leaving the volume starts the fade-out and destroys the volume.
			manager.setShowMsg(false);
			//destory message volume since it has been used
			Destroy(gameObject);
		}
	}
}

/*
 * Loads the scene named in GameConstants.SceneToLoad asynchronously when this scene starts,
 * letting it activate as soon as it is ready, and asks Unity to unload assets that are no longer
 * referenced.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {


	public Transform mStart;
	WaitForSeconds delay = new WaitForSeconds(0.01f);

	// Use this for initialization
	void Start () {

		StartCoroutine(LevelCoroutine(GameConstants.SceneToLoad));
		Resources.UnloadUnusedAssets();
	}

	IEnumerator LevelCoroutine(string levelName)
	{
		AsyncOperation async = SceneManager.LoadSceneAsync(levelName);
		async.allowSceneActivation = true;


		while (!async.isDone)
		{
			yield return delay;
			yield return null;
		}

	}
}

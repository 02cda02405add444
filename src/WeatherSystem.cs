/*
 * On start, picks one Weather entry at random. It applies that entry's skybox material to every
 * Skybox component found in the scene and its three colours to the ambient lighting. When the pick
 * is Rainy and the active scene is GameConstants.GameScene, it turns on the Rain object.
 */
using UnityEngine;
using UnityEngine.UI;



public class WeatherSystem : MonoBehaviour
{

    public GameObject Rain;

    [SerializeField]
    public Weather[] weathers;

    [System.Serializable]
    public class Weather
    {
        public WeatherType weatherType;
        public Material skybox;
        public Color skyGradient;
		public Color equatorGradient;
        public Color groundGradient;
    }

    public enum WeatherType
    {
        Sunny,
        Cloudy,
        Night,
        Rainy,
        ThickClouds

    }


    // Update is called once per frame
    void Update()
    {

    }

    public void Start()
    {
        // The integer form of Random.Range excludes the upper bound, so the index runs from 0 to
        // Length−1. If the array is empty, index 0 is out of range and the lookups below throw.
        int random = Random.Range(0, weathers.Length);
        Skybox[] skyboxes = FindObjectsOfType<Skybox>();
        for (int i = 0; i < skyboxes.Length; i++)
        {
            skyboxes[i].material = weathers[random].skybox;
        }
        RenderSettings.ambientSkyColor = weathers[random].skyGradient;
        RenderSettings.ambientEquatorColor = weathers[random].equatorGradient;
        RenderSettings.ambientGroundColor = weathers[random].groundGradient;
        // Rain is only ever turned on here and never turned off, so it depends on Rain starting
        // inactive in the scene.
        if (weathers[random].weatherType == WeatherType.Rainy)
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == GameConstants.GameScene)
            {
                Rain.SetActive(true);
            }
        }
    }

}

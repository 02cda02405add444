/*
 * Activates the city object whenever any collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class enviornmentVisibiltyScript : MonoBehaviour
{
    public GameObject city;
    private void OnTriggerEnter(Collider other)
    {
        city.SetActive(true);
    }
}

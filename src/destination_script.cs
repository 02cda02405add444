/*
 * Any collider entering this trigger starts a three-second delay, then the level-complete dialog.
 * Each entry starts its own delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class destination_script : MonoBehaviour
{
    public Gameplay_Script_Handler Game_Play_Script;
    
    private void OnTriggerEnter(Collider other)
    {
        StartCoroutine(levelComplete());
    }

    IEnumerator levelComplete()
    {
        yield return new WaitForSeconds(3f);
        Game_Play_Script.level_complete_dailoug();
    }

   


}

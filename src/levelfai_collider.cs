/*
 * Any collider entering this trigger waits two seconds, then shows the level-fail dialog. Every
 * entry starts its own delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class levelfai_collider : MonoBehaviour
{
    public Gameplay_Script_Handler Game_Play_Script;
    
    private void OnTriggerEnter(Collider other)
    {
        StartCoroutine(levelfail());
    }

    IEnumerator levelfail()
    {
        yield return new WaitForSeconds(2f);
        Game_Play_Script.level_fail_dailoug();
    }

 
}

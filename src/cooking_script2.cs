/*
 * Drives the lunch cooking round. It works like the breakfast script, but completes after four
 * item clicks and then reveals the lunch object. Its static counter is separate from the breakfast
 * one. Its ok_button restores the map, pause button and both control sets before raising the
 * level-complete dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using DG.Tweening;

public class cooking_script2: MonoBehaviour
{
    public GameObject cooking_canvas1;
    public GameObject lunch;
    public Gameplay_Script_Handler Game_Play_Script;
    public GameObject pot;

    public GameObject map;
    public GameObject pause_Button;
    public GameObject rcc_controls;
    public GameObject farmer_controls;

    [SerializeField]
    static int noOffoodItems = 0;


    public void itemClicked()
    {
        LeanTween.move(gameObject, pot.transform.position, 1f);
        LeanTween.scale(gameObject, new Vector3(0f, 0f, 0f), 1);

        noOffoodItems++;

        // Four clicks across any cooking_script2 items complete the round. For example, counts go
        // 1, 2, 3, 4, then reset to 0.
        if (noOffoodItems == 4)
        {
            noOffoodItems = 0;
            StartCoroutine(disableFoodCanvas());
        }
    }



    IEnumerator disableFoodCanvas()
    {
        yield return new WaitForSeconds(3f);
        cooking_canvas1.SetActive(false);
        lunch.SetActive(true);


    }

    public void ok_button()
    {
        // This brings back the HUD and controls before handing off to the level-complete dialog.
        map.SetActive(true);
        pause_Button.SetActive(true);
        rcc_controls.SetActive(true);
        farmer_controls.SetActive(true);
        Game_Play_Script.level_complete_dailoug();
    }




}

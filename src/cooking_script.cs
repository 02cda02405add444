/*
 * Sits on each breakfast food item. A click tweens the item into the pot and shrinks it to zero
 * scale. After three clicks across all items, it waits three seconds, then swaps the cooking
 * canvas for the breakfast object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class cooking_script : MonoBehaviour
{
    public GameObject cooking_canvas;
    public GameObject breakfast;
    public Gameplay_Script_Handler Game_Play_Script;
    public GameObject pot;


    [SerializeField]
    static int noOffoodItems = 0;
    public GameObject map;
    public GameObject pause_Button;
    public GameObject rcc_controls;
    public GameObject farmer_controls;


    public void itemClicked()
    {
        Debug.Log("Item clicked");
        LeanTween.move(gameObject,pot.transform.position, 1f);
        LeanTween.scale(gameObject, new Vector3(0f, 0f, 0f), 1);

        noOffoodItems++;
        Debug.Log("Item clicked1");

        if (noOffoodItems == 3)
        {
            // The count is reset before the delay starts, so the next cooking round begins from
            // zero.
            noOffoodItems = 0;
            StartCoroutine(disableFoodCanvas());
        }
    }

 

    IEnumerator disableFoodCanvas()
    {
        // The three-second wait outlasts the one-second move and scale tweens.
        yield return new WaitForSeconds(3f);
        cooking_canvas.SetActive(false);
        breakfast.SetActive(true);


    }

    public void ok_button()
    {
       
        Game_Play_Script.level_complete_dailoug();
    }

 


}

/*
 * Shows two buttons while at least one object in menu is active and hides them otherwise, checking
 * every frame. An empty menu array keeps them hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowHideUrls : MonoBehaviour
{
    public GameObject[] menu;
    public GameObject btn1;
    public GameObject btn2;
    private bool anyMenuActive;

    private void Update()
    {
        anyMenuActive = false;

        for (int i = 0; i < menu.Length; i++)
        {
            if (menu[i].activeSelf)
            {
                anyMenuActive = true;
            }
        }

        // SetActive is only called when a button's state actually differs, so steady frames cause
        // no activation changes.
        if(anyMenuActive == true)
        {
            if (btn1.activeSelf == false)
            {
                btn1.SetActive(true);
            }

            if (btn2.activeSelf == false)
            {
                btn2.SetActive(true);
            }
        }
        else
        {
            if (btn1.activeSelf == true)
            {
                btn1.SetActive(false);
            }

            if (btn2.activeSelf == true)
            {
                btn2.SetActive(false);
            }
        }
    }
}

/*
 * Each frame, shows btn1 and btn2 while any GameObject in menu is active and hides them when none
 * is. An empty menu array keeps them hidden.
 */
using UnityEngine;

public class ShowHide : MonoBehaviour
{
    public GameObject[] menu;
    public GameObject btn1;
    public GameObject btn2;
    bool menuOpen = false;
    int i;

    void Update() {

        // The flag is reset every frame so it reflects only the current menus. The activeSelf
        // checks skip SetActive when nothing changes.
        menuOpen = false;

        foreach (GameObject m in menu) {

            if (m.activeSelf)
            {
                menuOpen = true;
            }
        }

        if (menuOpen)
        {
            if (!btn1.activeSelf)
            {
                btn1.SetActive(true);

            }
            if (!btn2.activeSelf)
            {
                btn2.SetActive(true);
            }
        }
        else 
        {
            if (btn1.activeSelf)
            {
                btn1.SetActive(false);

            }
            if (btn2.activeSelf)
            {
                btn2.SetActive(false);
            }
        }

    }

}

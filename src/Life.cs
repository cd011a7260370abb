/*
 * Shows the first hidden heart among the five children of the object tagged LifeUI; if all five
 * are shown, nothing changes.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Life
{
    //显示第一颗隐藏的心
    public static void AddLife()
    {
        Transform lifeCanvas = GameObject.FindGameObjectWithTag("LifeUI").transform;
        for (int i = 0; i < 5; i++)
        {
            Image heart = lifeCanvas.GetChild(i).GetComponent<Image>();
            if (!heart.enabled)
            {
                heart.enabled = true;
                return;
            }
        }
    }
}

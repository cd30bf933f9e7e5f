using UnityEngine;

public class MainMenuManager : MonoBehaviour
{
    public static MainMenuManager Instance;

    // One panel a sub menu, in the order of SubMenuNames; set in the Inspector.
    public GameObject[] subMenus;

    void Awake()
    {
        Instance = this;
    }

    public void showSubMenu(SubMenuNames subMenu)
    {
        for (int i = 0; i < subMenus.Length; i++)
        {
            subMenus[i].SetActive(i == (int)subMenu);
        }
    }
}

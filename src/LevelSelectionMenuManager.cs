using UnityEngine;

public class LevelSelectionMenuManager : MonoBehaviour
{
    public static LevelSelectionMenuManager Instance;

    void Awake()
    {
        Instance = this;
    }

    // Unlocks the next locked level and saves it.
    public void UnlockLevel()
    {
        PlayerDataController.Instance.playerData.unlockedLevels++;
        PlayerDataController.Instance.Save();
    }
}

/// <summary>
/// What is saved of the player: whether the game was launched before, and how many levels are unlocked.
/// </summary>
public class PlayerData
{
    public bool isNotFirstTime;
    public int unlockedLevels = 1;
}

/// <summary>
/// The main menu's sub menus, in the order of MainMenuManager's panels.
/// </summary>
public enum SubMenuNames
{
    NO_VIDEO_POPUP,
    CONGRATS_POPUP
}

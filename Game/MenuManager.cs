/// <summary>
/// Which menu is open, shared by the menus.
/// </summary>
public class MenuManager
{
	public enum MenuState { MAIN_MENU, FIGHT_MENU, SUDDEN_DEATH_MENU, PLAYER_GYM_MENU, VERSUS_MENU, IN_APP_STORE, PLAYER_CUSTOM_MENU }
	public enum SubMenuState { MAIN_MENU, NONE, VERSUS_MENU }

	public static MenuState state;
	public static SubMenuState subState;
}

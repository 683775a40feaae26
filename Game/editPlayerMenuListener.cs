using UnityEngine;

public class editPlayerMenuListener : MonoBehaviour
{
	public enum customPlayerMenuState { BEARD_MENU = 1, HAIR_MENU, MOUSTACHE_MENU, GLOVE_MENU, SHORTS_MENU, TATTOO_MENU }

	// No submenu is open while this is 0.
	public static customPlayerMenuState customMenuState;
}

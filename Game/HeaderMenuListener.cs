/*
 * Writes the current coin count to the header label when asked.
 */
using UnityEngine;

public class HeaderMenuListener : MonoBehaviour {
	public UILabel coinsLabel;

	public void updateCoins(){
		coinsLabel.text = "" + GameConstants.getCoins();
	}
}

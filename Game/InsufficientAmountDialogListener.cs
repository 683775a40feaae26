/*
 * A dialog that shows its static description and GameConstants.neededCoins; its close button
 * follows AlertDialogManager.enableCloseButton. Confirm raises this class's own event, which is
 * separate from AlertDialogManager's, and both buttons destroy the dialog's root.
 */
using UnityEngine;

public class InsufficientAmountDialogListener : MonoBehaviour {
	public UILabel descriptionLabel;
	public UILabel coinLabel;
	public GameObject closeButton;

	public delegate void OnClickEvent();
	public static event OnClickEvent AlertDialogConfirmButtonClicked;
	public static string descriptionText;

	void Awake () {
		descriptionLabel.text = descriptionText;
		coinLabel.text = "" + GameConstants.neededCoins;
		closeButton.SetActive(AlertDialogManager.enableCloseButton);
	}

	public void okButtonClicked(){
		if (AlertDialogConfirmButtonClicked != null) {
			AlertDialogConfirmButtonClicked();
		}
		Destroy(transform.root.gameObject);
	}

	public void closeButtonClicked(){
		Destroy(transform.root.gameObject);
	}
}

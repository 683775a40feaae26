/*
 * Shows a dialog whose text, close button and coin widget come from static fields that callers set
 * beforehand, because Awake reads them once. Confirm raises the static event and then destroys the
 * dialog's root; close only destroys it.
 */
using UnityEngine;

public class AlertDialogManager : MonoBehaviour {
	public UILabel descriptionLabel;
	public GameObject closeButton;
	public GameObject coinWidget;

	public delegate void OnClickEvent();
	public static event OnClickEvent AlertDialogConfirmButtonClicked;
	public static string descriptionText;
	public static bool enableCloseButton;
	public static bool shouldShowCoinWidget;

	void Awake () {
		descriptionLabel.text = descriptionText;
		closeButton.SetActive(enableCloseButton);
		coinWidget.SetActive(shouldShowCoinWidget);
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

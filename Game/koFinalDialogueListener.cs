/*
 * Shows the end-of-knockout-tournament dialog. Awake first pops the box in with a 0.6 s scale
 * animation and shows the static descriptionText. Start then replaces that text with a win or loss
 * message, pays out the tournament prize on a win, and reapplies localization. Both buttons save
 * the tournament and set the sudden-death menu state. Close also loads the main menu scene.
 */
using UnityEngine;

public class koFinalDialogueListener : MonoBehaviour {
		public UILabel descriptionLabel;
		public UILabel coinLabel;	
		public GameObject closeButton;
		public GameObject alertBoxBody;


		public delegate void OnClickEvent();
		public static event  OnClickEvent AlertDialogConfirmButtonClicked;
		public static event	 OnClickEvent AlertDialogCancelButtonClicked;
		/// <summary>
		/// Shown by Awake, but Start overwrites the label in both of its branches.
		/// </summary>
		public static string descriptionText;
		public static bool enableCloseButton ;	
		void Start () {
			// Only the value 1 counts as a win. Any other value takes the loss branch.
			if(GameConstants.isSuddenMatchWinner == 1){
				descriptionLabel.text = "congratulations!!! you win the knockout tournament";
				coinLabel.text = ""+GameConstants.coinsToWinSuddenDeathTournament;
				coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsToWinSuddenDeathTournament;
				// Coins are credited each time Start runs, so every time this dialog is
				// instantiated.
				GameConstants.updateCoins(GameConstants.getCoins()+GameConstants.coinsToWinSuddenDeathTournament);
			}else{
				descriptionLabel.text = "you lost the knockout tournament.";
				coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = 0;
				coinLabel.text = "0";
			}
			// The key is set to the chosen English text, and localization is reloaded so the label
			// picks up that key.
			descriptionLabel.GetComponent<UILocalize>().key = descriptionLabel.text;
			Localization.LoadAndSelect(Localization.language);
		}
		
		void Awake (){
			descriptionLabel.text = descriptionText;
			iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", .6f,"ignoretimescale",true));
		}
		
		public void closeButtonClicked(){
			Debug.Log("cancel button click");
			GameConstants.saveSuddenDeathTournament();
			MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;
			ControllerScript.LoadMainMenuScene();//goes to main menu
			Destroy(transform.root.gameObject);//destorys all prefabs and elements in the message box
		}
		public void okButtonClicked(){
			Debug.Log("ok button taped on alertbox");
			GameConstants.saveSuddenDeathTournament();
			MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;
			Destroy(transform.root.gameObject);//destorys all prefabs and elements in the message box
			
		}
		
		public void destory(){
			Destroy(transform.root.gameObject);//destorys all prefabs and elements in the message box
		}
	}

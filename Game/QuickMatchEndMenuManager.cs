using UnityEngine;

public class QuickMatchEndMenuManager : MonoBehaviour {
	public UILabel coinLabel; // displays coin to be earned on winning a match
	public UILabel winBonusLabel; // displays"win bonus" on winning a match and "match loss" on losing a match
	
	void Start () {
		GameObject UIControllerObject = GameObject.FindGameObjectWithTag("UI");
		if( UIControllerObject != null )
		{
			AdConstants.currentState = AdConstants.States.OnGameOver;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();//starts playing admob/unity ads video if certain events are satisfied
		}
		GameConstants.recordAMatchComplete();//notes when a match finished
		if(BridgeScript.winner == BridgeScript.Winner.PLAYER){//checks if player won or lost the match
			winBonusLabel.text = "reward";	//displays "reward" in win bonus label on winning a match		
			GameConstants.recordAMatchWon();			
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.CoinsEarnQuickMatchWin);//reward player with specific amount of coins			
			coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.CoinsEarnQuickMatchWin;//animates from 0 to specific amount of coin earned for winning the match
			coinLabel.text = (GameConstants.CoinsEarnQuickMatchWin).ToString();//sets the coin reward to the label
		}else{//if player lost the match
			coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = 0;//coin label should read zero on losing the match
			coinLabel.text = "0";		
			winBonusLabel.text = "match loss";	//displays "match loss" in win bonus label on losing a match			
		}
		winBonusLabel.GetComponent<UILocalize>().key = winBonusLabel.text;
		Localization.LoadAndSelect(Localization.language);
		
	}
	
	void Awake () {
	}
	public void ResumeButtonClicked(){//resume button clicked on quick match quit menu
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMainMenuScene();//goes to main menu
		Destroy(transform.root.gameObject);//destory all the elements and prefabs in this menu
	}
	public void EndMatchButtonClicked(){
		QuitMatch();
	}
	public void RestartButtonClicked(){
		ControllerScript.LoadGamePlayScene();//goes a new match
	}
	public void MoreGamesButtonCLicked(){
		GameObject UIControllerObject = GameObject.FindGameObjectWithTag("UI");
		if( UIControllerObject != null )
		{
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			UIControllerObject.GetComponent<AdManager>().ChangeState();//starts playing admob/unity ads video if certain events are satisfied
		}
	}
	
	private void QuitMatch(){
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMainMenuScene();
	}
	
	private void AlertDialogConfirmButtonClicked(){
		Debug.Log("onclick Event recieved in button listener");
		QuitMatch();
	}
	void OnDestroy(){
		Debug.Log("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new  AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
	}
}

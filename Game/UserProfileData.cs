/*
 * Drives the player profile screen, where the player sees their name and age and picks a team flag
 * with up and down arrows. Arrow clicks change only a local index and ControllerScript.team1; the
 * choice is saved only when OK is pressed with both name and age filled in. OK writes name and age
 * to PlayerPrefs, saves the team, and then either opens the next menu or starts the tutorial.
 */
using UnityEngine;

public class UserProfileData : MonoBehaviour {
	public UILabel nameLabel;
	public UILabel ageLabel;
	public UILabel status;
	string name;
	string age;
	public GameObject closeBtn;
	
	public UISprite team1Logo;
	
	/// <summary>
	/// Team indexes run from 1 to arrayOfTeamLogo.Length - 1; index 0 is never chosen.
	/// </summary>
	int indexOfTeam1 = 1;
	string[] arrayOfTeamLogo;
	
	
	// Use this for initialization
	void Start () {
		GameConstants.loadMySelectedTeam();
		
		ControllerScript.team1 = GameConstants.mySelectedTeam;
		
		arrayOfTeamLogo = ControllerScript.getArrayOfTeams ();
		indexOfTeam1 = GameConstants.mySelectedTeam;
		if(ControllerScript.team1 == 1){
			ControllerScript.team1 = 1;
		}
		
		team1Logo.spriteName = ControllerScript.getTeamNameInt (ControllerScript.team1);
		// An empty stored name means no profile has been saved, so the close button is removed.
		if(GameConstants.getPlayerName()== string.Empty){
			Destroy(closeBtn);
		}else{
			nameLabel.text = GameConstants.getPlayerName();
			ageLabel.text = GameConstants.getPlayerAge();
		}
	}
	
	void Update () {
	}
	
	public void downArrowClicked(){
		// Wraps past the end back to 1, e.g. with Length 5, pressing down at index 4 goes to 1.
		if(++indexOfTeam1 >= arrayOfTeamLogo.Length){
			indexOfTeam1 = 1;
		}
		
		team1Logo.spriteName = ControllerScript.getTeamNameInt (indexOfTeam1);
		ControllerScript.team1 = indexOfTeam1;
		
		team1Logo.gameObject.transform.localScale = new Vector3(0,0,0);
		iTween.ScaleTo(team1Logo.gameObject,iTween.Hash("x", 1, "y", 1 , "z", 1 ,"Time", 0.05f));
	}
	
	public void upArrowClicked(){
		// Wraps below 1 to the last index, e.g. with Length 5, pressing up at 1 goes to 4.
		if(--indexOfTeam1 < 1){
			indexOfTeam1 = arrayOfTeamLogo.Length-1;
		}
		
		team1Logo.spriteName = ControllerScript.getTeamNameInt (indexOfTeam1);
		ControllerScript.team1 = indexOfTeam1;
		
		team1Logo.gameObject.transform.localScale = new Vector3(0,0,0);
		iTween.ScaleTo(team1Logo.gameObject,iTween.Hash("x", 1, "y", 1 , "z", 1 ,"Time", 0.05f, "EaseType", "easeOutBounce"));
	}
	
	public void backButtonClicked(){
		// Blocks leaving only when both stored values are empty, not when just one is.
		if( GameConstants.getPlayerName()== string.Empty && GameConstants.getPlayerAge()==string.Empty ){
			status.text = "Enter all fields";
		}else{
			Instantiate (Resources.Load("Menus/PlayerCustomizationMenu"));
			Destroy(transform.root.gameObject);
		}
	}
	
	public void countryClicked(){
		Instantiate (Resources.Load("Menus/TeamSelectMenu"));
		Destroy(transform.root.gameObject);
	}
	
	public void infoUpdateClicked(){
		Debug.Log("Your Info Updated :)");
	}
	
	public void okBtnClicked(){
		if(nameLabel.text != string.Empty && ageLabel.text != string.Empty){
			name = nameLabel.text;
			age = ageLabel.text;

			// Changing the team or the name calls both GameConstants reset methods.
			if(indexOfTeam1 != GameConstants.mySelectedTeam || name != GameConstants.getPlayerName()){
				GameConstants.wcQuitAndResetStaticVariables ();
				GameConstants.SuddenDeathQuitAndResetStaticVariables();
			}
			
			PlayerPrefs.SetString("playerName", name);
			PlayerPrefs.SetString("playerAge", age);
			PlayerPrefs.Save ();
			
			GameConstants.mySelectedTeam = indexOfTeam1;
			GameConstants.saveMySelectedTeam();
			
			status.text = "updated";

			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();

			if(GameConstants.isItemUnlocked("Tutorial")){
				if(MenuManager.state == MenuManager.MenuState.IN_APP_STORE){
					Instantiate (Resources.Load("Menus/MainMenu"));
					Destroy (transform.root.gameObject);
				}else if (MenuManager.state == MenuManager.MenuState.PLAYER_CUSTOM_MENU) {
					Instantiate (Resources.Load("Menus/PlayerCustomizationMenu"));
					Destroy (transform.root.gameObject);
				}else{
					// From other menu states, backButtonClicked runs after 2 seconds, leaving time
					// for the "updated" status to be seen.
					Invoke ("backButtonClicked", 2f);
				}
			}else{
				GameConstants.getSystemLanguage();
				ControllerScript.displayTutorial();
			}
		}else{
			status.text = "enter all fields";
		}
		// Uses the status text as the localization key, then reloads the current language so the
		// status label shows its translated text.
		status.GetComponent<UILocalize>().key = status.text;
		Localization.LoadAndSelect(Localization.language);
		GoogleAnalyticsV4.instance.LogScreen ("Age_" + age);
	}
}

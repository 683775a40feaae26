/*
 * Drives the player gym screen, where coins buy upgrades to three stats (stamina, defence,
 * strength) held in BridgeScript. Start loads saved team and gym values, fills the name, age, flag
 * and coin labels, and sets each stat's current bar, preview bar and next price, or removes the
 * buy control if the stat is already 90. Each increase button repeats one pattern: check the cap
 * and the price, charge coins, add 10, refresh the label, bars and header, and save through
 * GameConstants. A failed purchase stores the shortfall in difference and opens the
 * insufficient-coins dialog.
 */
using UnityEngine;

public class PlayerGymMenuScript : MonoBehaviour {
	public UILabel playerName;
	public UILabel playerAge;
	public UISprite playerNationality;
	public UILabel totalCoins;

	public UILabel buyStaminaLabel;
	public UILabel buyDefenceLabel;
	public UILabel buyStrengthLabel;

	//player Attribute page
	public UILabel player_current_strengthValue;
	public UILabel player_current_defenseValue;
	public UILabel player_current_staminaValue;
	/// <summary>
	/// Stat values run in steps of 10, so dividing by 100 gives the bar position, e.g. 40 becomes
	/// 0.4.
	/// </summary>
	public UISlider currentStamina;//value range is 0 to 1
	/// <summary>
	/// The preview bar sits one step (0.1) past the current bar to show what the next purchase
	/// gives.
	/// </summary>
	public UISlider nextStamina;// to show the next upgrade
	public UISlider currentDefense;
	public UISlider nextDefense;
	public UISlider currentStrength;
	public UISlider nextStrength;
	
	/// <summary>
	/// Coins still missing for the last failed purchase, read by insufficientAmountPopUp.
	/// </summary>
	int difference;
	
	void Start () {
		GameConstants.loadMySelectedTeam ();
		GameConstants.loadAllPlayerGymValues ();
		MenuManager.state = MenuManager.MenuState.PLAYER_GYM_MENU;
		playerName.text = "" + GameConstants.getPlayerName ().ToUpper ();
		playerAge.text = "" + GameConstants.getPlayerAge ();
		playerNationality.spriteName = ControllerScript.getTeamNameInt (GameConstants.mySelectedTeam);
		updateCoins ();
		
		player_current_staminaValue.text = "" + BridgeScript.PLAYER_STAMINA_VALUE;
		// The next price is read at index value/10 + 1, so a stat of 40 shows the price at index
		// 5, one level above its current level 4.
		currentStamina.value = (BridgeScript.PLAYER_STAMINA_VALUE / 100);
		if(BridgeScript.PLAYER_STAMINA_VALUE != 90){
			nextStamina.value = ((BridgeScript.PLAYER_STAMINA_VALUE/100)+0.1f);
			buyStaminaLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[((int)BridgeScript.PLAYER_STAMINA_VALUE/10)+1];
		}else{
			// At the 90 cap there is nothing to buy, so the label's parent button is destroyed
			// instead of being filled in.
			Destroy (buyStaminaLabel.gameObject.transform.parent.gameObject);
		}
		
		player_current_defenseValue.text = "" + BridgeScript.PLAYER_DEFENCE_VALUE;
		currentDefense.value = (BridgeScript.PLAYER_DEFENCE_VALUE / 100);
		if(BridgeScript.PLAYER_DEFENCE_VALUE != 90){
			nextDefense.value = ((BridgeScript.PLAYER_DEFENCE_VALUE/100)+0.1f);
			buyDefenceLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[((int)(BridgeScript.PLAYER_DEFENCE_VALUE/10))+1];
		}else{
			Destroy (buyDefenceLabel.gameObject.transform.parent.gameObject);
		}
		
		player_current_strengthValue.text = "" + BridgeScript.PLAYER_STRENGTH_VALUE;
		currentStrength.value = (BridgeScript.PLAYER_STRENGTH_VALUE / 100);
		if(BridgeScript.PLAYER_STRENGTH_VALUE != 90){
			nextStrength.value = ((BridgeScript.PLAYER_STRENGTH_VALUE/100)+0.1f);
			buyStrengthLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[((int)(BridgeScript.PLAYER_STRENGTH_VALUE/10))+1];
		}else{
			Destroy (buyStrengthLabel.gameObject.transform.parent.gameObject);
		}
	}
	
	void Update () {
	}
	
	/// <summary>
	/// Buys one stamina step if the stat is below 90 and the coins cover the price for the next
	/// level; otherwise it opens the shortfall dialog.
	/// </summary>
	public void increaseStaminaButton(){
		if(BridgeScript.PLAYER_STAMINA_VALUE < 90 &&
		   GameConstants.getCoins() >= itemsPriceMenu.playerGymUpgradeLevel[((int)BridgeScript.PLAYER_STAMINA_VALUE/10)+1]){
			GameConstants.updateCoins (GameConstants.getCoins () - itemsPriceMenu.playerGymUpgradeLevel[((int)BridgeScript.PLAYER_STAMINA_VALUE/10)+1]);
			// The price was charged before this increment, so it matches the level just bought,
			// e.g. 40 pays the index-5 price and becomes 50.
			BridgeScript.PLAYER_STAMINA_VALUE += 10;
			
			// Reaching 90 removes the buy button, so no further presses reach this method.
			if (BridgeScript.PLAYER_STAMINA_VALUE >= 90) {
				Destroy (buyStaminaLabel.gameObject.transform.parent.gameObject);
			}
			
			// The label first pops in from zero scale, then a delayed ScaleTo makes sure it ends
			// at full size; ignoretimescale keeps this running if the game's time scale is 0.
			iTween.ScaleFrom (player_current_staminaValue.gameObject, iTween.Hash("x",0 , "y",0 , "z",0, "Time", 0.3f, "ignoretimescale",true, "EaseType", "easeOutBounce"));
			iTween.ScaleTo(player_current_staminaValue.gameObject,iTween.Hash("x", 1, "y", 1 , "z", 1 ,"Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.4f));
			
			player_current_staminaValue.text = "" + BridgeScript.PLAYER_STAMINA_VALUE;
			currentStamina.value = BridgeScript.PLAYER_STAMINA_VALUE / 100;
			
			updateCoins ();
			GameConstants.setStamina();
			// The preview and price are only moved forward while the preview bar is below 0.9.
			if(nextStamina.value < 0.9f){
				nextStamina.value = (BridgeScript.PLAYER_STAMINA_VALUE/100)+0.1f;
				buyStaminaLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[((int)BridgeScript.PLAYER_STAMINA_VALUE/10)+ 1];
			}
		}else{
			// Shortfall is next price minus current coins, e.g. price 500 with 320 coins stores
			// 180.
			difference = itemsPriceMenu.playerGymUpgradeLevel[((int)BridgeScript.PLAYER_STAMINA_VALUE/10)+1] - GameConstants.getCoins();
			insufficientAmountPopUp();
		}
	}
	
	/// <summary>
	/// Same purchase flow as stamina, saved through setDefence.
	/// </summary>
	public void increaseDefenceButton(){
		if(BridgeScript.PLAYER_DEFENCE_VALUE < 90 && GameConstants.getCoins() >= itemsPriceMenu.playerGymUpgradeLevel[((int)(BridgeScript.PLAYER_DEFENCE_VALUE/10))+1]){
			GameConstants.updateCoins (GameConstants.getCoins () - itemsPriceMenu.playerGymUpgradeLevel[((int)(BridgeScript.PLAYER_DEFENCE_VALUE/10))+1]);
			BridgeScript.PLAYER_DEFENCE_VALUE += 10;
			if (BridgeScript.PLAYER_DEFENCE_VALUE >= 90) {
				Destroy (buyDefenceLabel.gameObject.transform.parent.gameObject);
			}
			iTween.ScaleFrom (player_current_defenseValue.gameObject, iTween.Hash("x",0 , "y",0 , "z",0, "Time", 0.3f, "ignoretimescale",true, "EaseType", "easeOutBounce"));
			iTween.ScaleTo(player_current_defenseValue.gameObject,iTween.Hash("x", 1, "y", 1 , "z", 1 ,"Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.4f));
			
			player_current_defenseValue.text = "" + BridgeScript.PLAYER_DEFENCE_VALUE;
			currentDefense.value = BridgeScript.PLAYER_DEFENCE_VALUE / 100;
			
			updateCoins ();
			GameConstants.setDefence();
			if(nextDefense.value < 0.9f){
				nextDefense.value = (BridgeScript.PLAYER_DEFENCE_VALUE/100)+0.1f;
				buyDefenceLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[((int)(BridgeScript.PLAYER_DEFENCE_VALUE/10))+1];
			}
		}else{
			difference = itemsPriceMenu.playerGymUpgradeLevel[((int)(BridgeScript.PLAYER_DEFENCE_VALUE/10))+1] - GameConstants.getCoins();
			insufficientAmountPopUp();
		}
	}
	
	/// <summary>
	/// Same purchase flow as stamina, saved through setStrength; its second scale tween waits 0.3 s
	/// instead of 0.4 s.
	/// </summary>
	public void increaseStrengthButton(){
		if(BridgeScript.PLAYER_STRENGTH_VALUE < 90 && GameConstants.getCoins() >= itemsPriceMenu.playerGymUpgradeLevel[((int)(BridgeScript.PLAYER_STRENGTH_VALUE/10))+1]){
			GameConstants.updateCoins (GameConstants.getCoins () - itemsPriceMenu.playerGymUpgradeLevel[((int)(BridgeScript.PLAYER_STRENGTH_VALUE/10))+1]);
			BridgeScript.PLAYER_STRENGTH_VALUE += 10;
			if (BridgeScript.PLAYER_STRENGTH_VALUE >= 90) {
				Destroy (buyStrengthLabel.gameObject.transform.parent.gameObject);
			}
			iTween.ScaleFrom (player_current_strengthValue.gameObject, iTween.Hash("x",0 , "y",0 , "z",0, "Time", 0.3f, "ignoretimescale",true, "EaseType", "easeOutBounce"));
			iTween.ScaleTo(player_current_strengthValue.gameObject,iTween.Hash("x", 1, "y", 1 , "z", 1 ,"Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.3f));
			
			player_current_strengthValue.text = "" + BridgeScript.PLAYER_STRENGTH_VALUE;
			currentStrength.value = BridgeScript.PLAYER_STRENGTH_VALUE / 100;
			updateCoins ();
			GameConstants.setStrength();
			if(nextStrength.value < 0.9f){
				nextStrength.value = (BridgeScript.PLAYER_STRENGTH_VALUE/100)+0.1f;
				buyStrengthLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[((int)(BridgeScript.PLAYER_STRENGTH_VALUE/10))+1];
			}
		}else{
			difference = itemsPriceMenu.playerGymUpgradeLevel[((int)(BridgeScript.PLAYER_STRENGTH_VALUE/10))+1] - GameConstants.getCoins();
			insufficientAmountPopUp();
		}
	}
	
	/// <summary>
	/// Passes the shortfall to GameConstants.neededCoins, hooks the confirm event, sets the dialog
	/// text, then spawns the dialog prefab.
	/// </summary>
	void insufficientAmountPopUp(){
		GameConstants.neededCoins = difference;
		// The event is static, so every popup adds one subscription; the handler below removes it
		// when confirm is clicked.
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += new InsufficientAmountDialogListener.OnClickEvent (AlertDialogConfirmButtonClicked);
		InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
		AlertDialogManager.enableCloseButton = true;
		Instantiate (Resources.Load ("SubMenus/InsufficientAmoutDialog"));
	}
	
	void AlertDialogConfirmButtonClicked(){
		Debug.Log ("onclick Event recieved in button listener");
		// A new delegate for the same instance and method compares equal, so this removes the
		// subscription added in insufficientAmountPopUp.
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= new InsufficientAmountDialogListener.OnClickEvent (AlertDialogConfirmButtonClicked);
	}

	void updateCoins(){
		// The coin total is shown by the header's HeaderMenuListener, which is found by its
		// "Header" tag.
		GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
	}

	/// <summary>
	/// Goes back to the versus menu if that is the current sub-state, only closes itself inside the
	/// Boxing_Match scene, and otherwise rebuilds the main menu.
	/// </summary>
	public void BackButtonClicked(){
		if (MenuManager.subState == MenuManager.SubMenuState.VERSUS_MENU) {
			Instantiate (Resources.Load("SubMenus/VersusMenu3d"));
			Destroy (transform.root.gameObject);
		}
		else if (Application.loadedLevelName.Equals ("Boxing_Match")) {
			Destroy(transform.root.gameObject);
		}else{
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			Instantiate (Resources.Load("Menus/MainMenu"));
			Destroy (transform.root.gameObject);
		}
	}
}

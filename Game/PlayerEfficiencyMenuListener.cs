using UnityEngine;

public class PlayerEfficiencyMenuListener : MonoBehaviour {
	public UILabel totalCoins;//displays total coins player has
	public UILabel buyStaminaLabel; // displays price to purchase gym upgrade . for eg- $500
	public UILabel buyDefenceLabel;// displays price to purchase gym upgrade . for eg- $500
	public UILabel buyStrengthLabel;// displays price to purchase gym upgrade . for eg- $500
	public UILabel player_current_strengthValue;
	public UILabel player_current_defenseValue;
	public UILabel player_current_staminaValue;//contains current value of stamina ranges between 10 to 90 in heaves of 10.image.While upgrading,the value is incremented by 10 after each purchase
	public UISlider currentStamina;//displays current stamina.Slider Value is between 0 and 1. 10 carts makes up to 1.Hence,stamina value is divided by 100 before showing it up.
	public UISlider nextStamina;//displays next level of stamina.Slider Value is between 0 and 1. 10 carts makes up to 1.Hence,stamina value is divided by 100 before showing it up.
	public UISlider currentDefense;
	public UISlider nextDefense;
	public UISlider currentStrength;
	public UISlider nextStrength;
	private int difference;
	void Start () {

		GameConstants.loadMySelectedTeam();//loads the prefab of players current team
		GameConstants.loadAllPlayerGymValues();//loads the playersGymValues to the player
		updateCoins();//updates the total coins player has
		player_current_staminaValue.text = ""+BridgeScript.PLAYER_STAMINA_VALUE;//shows player stamina tha player currently has
		currentStamina.value = (BridgeScript.PLAYER_STAMINA_VALUE/100);//shows player stamina tha player currently has on a slider
		if(BridgeScript.PLAYER_STAMINA_VALUE != 90){//if stamina value of player is not 90(max),
			nextStamina.value = ((BridgeScript.PLAYER_STAMINA_VALUE/100) + 0.1f);//shows stamina value of next level on a slider
			buyStaminaLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[(int)(BridgeScript.PLAYER_STAMINA_VALUE/10)+1];//shows the price to buy the next level of stamina gym
		}
		else{// if stamina value of player is 90(max),then destory buy button
			Destroy(buyStaminaLabel.gameObject.transform.parent.gameObject);
		}
		player_current_defenseValue.text = ""+BridgeScript.PLAYER_DEFENCE_VALUE;//shows player defence value that player currently has
		currentDefense.value = (BridgeScript.PLAYER_DEFENCE_VALUE/100);
		if(BridgeScript.PLAYER_DEFENCE_VALUE != 90){//if DEFENCE value of player is not 90(max),				
			nextDefense.value = ((BridgeScript.PLAYER_DEFENCE_VALUE/100) + 0.1f);//shows DEFENCE value of next level on a slider
			buyDefenceLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[(int)(BridgeScript.PLAYER_DEFENCE_VALUE/10)+1];//shows the price to buy the next level of DEFENCE gym
		}
		else{// if DEFENCE value of player is 90(max),then destory buy button
			Destroy(buyDefenceLabel.gameObject.transform.parent.gameObject);			
		}		
		
		player_current_strengthValue.text = ""+BridgeScript.PLAYER_STRENGTH_VALUE;			
		currentStrength.value = (BridgeScript.PLAYER_STRENGTH_VALUE/100);
		if(BridgeScript.PLAYER_STRENGTH_VALUE != 90){
			nextStrength.value = ((BridgeScript.PLAYER_STRENGTH_VALUE/100) + 0.1f);
			buyStrengthLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[(int)(BridgeScript.PLAYER_STRENGTH_VALUE/10)+1];
		}
		else{
			Destroy(buyStrengthLabel.gameObject.transform.parent.gameObject);			
		}
	}
		
	void Update () {
	}
	
	public void increaseStaminaButton(){
		
		if(BridgeScript.PLAYER_STAMINA_VALUE < 90 && GameConstants.getCoins() >= itemsPriceMenu.playerGymUpgradeLevel[(int)(BridgeScript.PLAYER_STAMINA_VALUE/10) +1]){
			GameConstants.updateCoins(GameConstants.getCoins() - itemsPriceMenu.playerGymUpgradeLevel[(int)(BridgeScript.PLAYER_STAMINA_VALUE/10) +1]);
			BridgeScript.PLAYER_STAMINA_VALUE += 10;
			
			if(BridgeScript.PLAYER_STAMINA_VALUE >= 90 ){
				Destroy(buyStaminaLabel.gameObject.transform.parent.gameObject);
			}
			
			iTween.ScaleFrom(player_current_staminaValue.gameObject, iTween.Hash("x",0,"y",0,"z",0,"Time",.3f,"ignoretimescale",true,"EaseType","easeOutBounce"));
			iTween.ScaleTo(player_current_staminaValue.gameObject, iTween.Hash("x",1,"y",1,"z",1,"Time",.3f,"ignoretimescale",true,"EaseType","easeOutBounce","delay",.4f));
			
			player_current_staminaValue.text = ""+(BridgeScript.PLAYER_STAMINA_VALUE);
			currentStamina.value = (BridgeScript.PLAYER_STAMINA_VALUE/100);		
			
			updateCoins();
			GameConstants.setStamina();//saves stamina value to the player
			if(nextStamina.value < 0.9f){
				nextStamina.value = ((BridgeScript.PLAYER_STAMINA_VALUE/100) + 0.1f);
				buyStaminaLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[(int)(BridgeScript.PLAYER_STAMINA_VALUE/10)+1];
			}
		}
		else{
			difference = itemsPriceMenu.playerGymUpgradeLevel[(int)(BridgeScript.PLAYER_STAMINA_VALUE/10) +1] - GameConstants.getCoins();
			insufficientAmountPopUp();//shows a popupmenu saying that player has insufficient amount to buy the upgrade
		}		
	}
	public void increaseDefenceButton(){
		
		if(BridgeScript.PLAYER_DEFENCE_VALUE < 90 && GameConstants.getCoins() >= itemsPriceMenu.playerGymUpgradeLevel[(int)(BridgeScript.PLAYER_DEFENCE_VALUE/10) +1]){
			GameConstants.updateCoins(GameConstants.getCoins() - itemsPriceMenu.playerGymUpgradeLevel[(int)(BridgeScript.PLAYER_DEFENCE_VALUE/10) +1]);
			BridgeScript.PLAYER_DEFENCE_VALUE += 10;
			
			if(BridgeScript.PLAYER_DEFENCE_VALUE >= 90 ){
				Destroy(buyDefenceLabel.gameObject.transform.parent.gameObject);
			}
			iTween.ScaleFrom(player_current_defenseValue.gameObject, iTween.Hash("x",0,"y",0,"z",0,"Time",.3f,"ignoretimescale",true,"EaseType","easeOutBounce"));
			iTween.ScaleTo(player_current_defenseValue.gameObject, iTween.Hash("x",1,"y",1,"z",1,"Time",.3f,"ignoretimescale",true,"EaseType","easeOutBounce","delay",.4f));
			
			player_current_defenseValue.text = ""+(BridgeScript.PLAYER_DEFENCE_VALUE);
			currentDefense.value = (BridgeScript.PLAYER_DEFENCE_VALUE/100);		
			
			updateCoins();
			GameConstants.setDefence();//saves defence value to the player
			if(nextDefense.value < 0.9f){
				nextDefense.value = ((BridgeScript.PLAYER_DEFENCE_VALUE/100) + 0.1f);
				buyDefenceLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[(int)(BridgeScript.PLAYER_DEFENCE_VALUE/10)+1];
			}
		}
		else{
			difference = itemsPriceMenu.playerGymUpgradeLevel[(int)(BridgeScript.PLAYER_DEFENCE_VALUE/10) +1] - GameConstants.getCoins();
			insufficientAmountPopUp();//shows a popupmenu saying that player has insufficient amount to buy the upgrade
		}		
	}
	
	public void increaseStrengthButton(){
		
		if(BridgeScript.PLAYER_STRENGTH_VALUE < 90 && GameConstants.getCoins() >= itemsPriceMenu.playerGymUpgradeLevel[(int)(BridgeScript.PLAYER_STRENGTH_VALUE/10) +1]){
			GameConstants.updateCoins(GameConstants.getCoins() - itemsPriceMenu.playerGymUpgradeLevel[(int)(BridgeScript.PLAYER_STRENGTH_VALUE/10) +1]);
			BridgeScript.PLAYER_STRENGTH_VALUE += 10;
			
			if(BridgeScript.PLAYER_STRENGTH_VALUE >= 90 ){
				Destroy(buyStrengthLabel.gameObject.transform.parent.gameObject);
			}
			iTween.ScaleFrom(player_current_strengthValue.gameObject, iTween.Hash("x",0,"y",0,"z",0,"Time",.3f,"ignoretimescale",true,"EaseType","easeOutBounce"));
			iTween.ScaleTo(player_current_strengthValue.gameObject, iTween.Hash("x",1,"y",1,"z",1,"Time",.3f,"ignoretimescale",true,"EaseType","easeOutBounce","delay",.3f));
			
			player_current_strengthValue.text = ""+(BridgeScript.PLAYER_STRENGTH_VALUE);
			currentStrength.value = (BridgeScript.PLAYER_STRENGTH_VALUE/100);		
			
			updateCoins();
			GameConstants.setStrength();//saves strength value to the player
			if(nextStrength.value < 0.9f){
				nextStrength.value = ((BridgeScript.PLAYER_STRENGTH_VALUE/100) + 0.1f);
				buyStrengthLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[(int)(BridgeScript.PLAYER_STRENGTH_VALUE/10)+1];
			}
		}
		else{
			difference = itemsPriceMenu.playerGymUpgradeLevel[(int)(BridgeScript.PLAYER_STRENGTH_VALUE/10) +1] - GameConstants.getCoins();
			insufficientAmountPopUp();//shows a popupmenu saying that player has insufficient amount to buy the upgrade
		}		
	}
	private void insufficientAmountPopUp(){//shows a popupmenu saying that player has insufficient amount to buy upgrade
			
			GameConstants.neededCoins = difference;
			InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += new  InsufficientAmountDialogListener.OnClickEvent(AlertDialogConfirmButtonClicked);
			InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
			AlertDialogManager.enableCloseButton = true;
			Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
		}
		
		private void AlertDialogConfirmButtonClicked(){
			Debug.Log("onclick Event recieved in button listener");
			InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= new  InsufficientAmountDialogListener.OnClickEvent(AlertDialogConfirmButtonClicked);
		}
	
	public void updateCoins(){
		totalCoins.text = "" + GameConstants.getCoins();
	}
	public void BackButtonClicked(){
		if(MenuManager.subState == MenuManager.SubMenuState.VERSUS_MENU){
			Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
			Destroy(transform.root.gameObject);
		}else{
			if(Application.loadedLevelName.Equals("Boxing_Match")){
				Destroy(transform.root.gameObject);
			}else{
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
				Instantiate(Resources.Load("Menus/MainMenu"));
				Destroy(transform.root.gameObject);
			}
		}
	}
}

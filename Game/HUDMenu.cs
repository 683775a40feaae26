/*
 * Drives the in-match HUD. Each frame, Update copies round, timer, life and stamina values from
 * BridgeScript statics into the labels and sliders, and turns warning tweens on or off when values
 * run low. The gain buttons open a coin-priced popup that pauses the game with Time.timeScale = 0;
 * the matching buy handler or continueButton must then run to restore time scale 1 and slide the
 * popup away. The times-up label plays a three-step iTween chain whose steps call each other by
 * method name.
 */
using UnityEngine;

public class HUDMenu : MonoBehaviour {

	/// <summary>
	/// Sliders take values from 0 to 1; Update divides BridgeScript's life and stamina by 100
	/// before assigning, so a value of 100 fills a bar.
	/// </summary>
	public UISlider enemyLifeBar;
	public UISlider playerLifeBar;
	
    public UISlider enemySBar;
	public UISlider playerSBar;

	/// <summary>
	/// Copies of the latest BridgeScript life and stamina values, refreshed in every Update.
	/// </summary>
	public static float eLife;
    public static float pLife;
    public static float eStamina;
    public static float pStamina;

    public UILabel RoundTime;
    public UILabel enemyNameLabel;
    public UILabel playerNameLabel;
    public UILabel roundNumberHUDLabel;
    public UILabel totalCoinsLabel;

    public UISprite enemyFlag;
    public UISprite userFlag;

    public GameObject playerHeart;

    public GameObject energyGainBtn;
    public GameObject staminaGainBtn;

    public GameObject totalCoinsWidget;

    /// <summary>
    /// times up animation
    /// </summary>
    public GameObject roundUpLabel;
    //animation specific data
    public GameObject energyWidget;
    public GameObject staminaWidget;
    public GameObject continueButtonWidget;

    /// <summary>
    /// Hides the coin counter and continue button until a gain popup opens, sets both flags and
    /// names from the team numbers in ControllerScript, and fills all four bars before the first
    /// Update overwrites them.
    /// </summary>
    void Start()
    {
        totalCoinsWidget.SetActive(false);
        continueButtonWidget.SetActive(false);
       
        print("Team-2: " + ControllerScript.team2);
	    enemyFlag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
	    userFlag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
	    playerNameLabel.text = GameConstants.getPlayerName();
	    enemyNameLabel.text = ControllerScript.getPlayerNameInt(ControllerScript.team2);
	    // Using the shown name as the localization key and then reloading the current language
	    // replaces the label text with its translation.
	    enemyNameLabel.GetComponent<UILocalize>().key = enemyNameLabel.text;
	    Localization.LoadAndSelect(Localization.language);
	    enemyLifeBar.value = 1f;
		playerLifeBar.value = 1f;
		enemySBar.value = 1f;
		playerSBar.value = 1f;

	}

    void Awake() 
    {
    }

    void Update()
    {
        // World Cup shows only the round number; other modes show it out of 3, so round 2 reads "2
        // / 3".
        if (BridgeScript.mode == BridgeScript.GameMode.WorldCup)
        {
            roundNumberHUDLabel.text = string.Empty + BridgeScript.LabelRound;
        }
        else
        {
            roundNumberHUDLabel.text = string.Empty + BridgeScript.LabelRound + " / 3";
        }
	    RoundTime.text = BridgeScript.RTime;
	
	    // The tweens are only toggled while the timer string is non-empty, and int.Parse then
	    // needs it to hold a whole number or it throws. Below 10 the timer pulses.
	    if(BridgeScript.RTime != null && BridgeScript.RTime != string.Empty) {
            if (int.Parse(BridgeScript.RTime) < 10) {
                RoundTime.GetComponent<TweenScale>().enabled = true;
            } else {
                RoundTime.GetComponent<TweenScale>().enabled = false;
            }
            // These thresholds, stamina under 50 and life under 30, are the same ones the
            // gain-button handlers check before they open a popup, so a button only flashes when
            // clicking it will work.
            if (BridgeScript.playerStamina < 50) {
                playerHeart.GetComponent<TweenScale>().enabled = true;
                staminaGainBtn.GetComponent<TweenColor>().enabled = true;
                staminaGainBtn.GetComponent<TweenColor>().Play();
            } else {
                playerHeart.GetComponent<TweenScale>().enabled = false;
                staminaGainBtn.GetComponent<TweenColor>().ResetToBeginning();
                staminaGainBtn.GetComponent<TweenColor>().enabled = false;
            }
            if (BridgeScript.playerLife < 30) {
                energyGainBtn.GetComponent<TweenColor>().enabled = true;
            } else {
                energyGainBtn.GetComponent<TweenColor>().ResetToBeginning();
                energyGainBtn.GetComponent<TweenColor>().enabled = false;
            }
	    }
	
	    eLife = BridgeScript.enemyLife;
		// Example: enemyLife 45 sets the enemy bar to 0.45.
		enemyLifeBar.value = eLife/100;
	    pLife = BridgeScript.playerLife;
		playerLifeBar.value = pLife/100;
		eStamina = BridgeScript.enemyStamina;
		enemySBar.value = eStamina/100;
	    pStamina = BridgeScript.playerStamina;
		playerSBar.value = pStamina/100;
    }

    /// <summary>
    /// Scales the label up over 0.7 s; iTween then calls hideTimesUpLabel by name on this object,
    /// which shrinks it after a 0.5 s delay and calls deactivateTimesUpLabel, so renaming either
    /// method breaks the chain.
    /// </summary>
    public void playTimesUpAnimation() {
        roundUpLabel.SetActive(true);
        iTween.ScaleTo(roundUpLabel.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.7f, "oncompletetarget", this.gameObject, "oncomplete", "hideTimesUpLabel"));
    }

    public void hideTimesUpLabel() {
        iTween.ScaleTo(roundUpLabel.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.1f, "delay", 0.5f, "oncompletetarget", this.gameObject, "oncomplete", "deactivateTimesUpLabel"));
    }

    public void deactivateTimesUpLabel() {
        roundUpLabel.SetActive(false);
    }

    /// <summary>
    /// Adds 5 directly, with no coin cost and no upper bound.
    /// </summary>
    public void energyButton() {
        BridgeScript.playerLife += 5;
    }

    public void staminaButton() {
        BridgeScript.playerStamina += 5;
    }

    public void energyGainButtonClicked() {
        // The timeScale check stops a second popup from opening while one already has the game
        // paused.
        if (Time.timeScale != 0 && BridgeScript.playerLife < 30) 
        {
            totalCoinsWidget.SetActive(true);
            totalCoinsLabel.text = string.Empty + GameConstants.getCoins();
            continueButtonWidget.SetActive(true);
            // Hides the stamina button while this popup is open; energyBuyButton and
            // continueButton show it again.
            staminaGainBtn.SetActive(false);
		    // The tween below still plays after the pause because it sets ignoretimescale.
		    Time.timeScale = 0;

            //show the popup
            iTween.MoveTo(energyWidget, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 1f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
        }
    }

    public void energyBuyButton() 
    {
        // On success it deducts the price, sets canGetEnergy, slides the popup to local x 151,
        // resumes time and hides the coin counter. Otherwise it stores the shortfall (a price of
        // 100 with 60 coins stores 40) and spawns the insufficient-coins dialog while the game
        // stays paused.
        if (GameConstants.getCoins() >= GameConstants.neededCoinsToBuyEnergy)
        {
            GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.neededCoinsToBuyEnergy);
            BridgeScript.canGetEnergy = true;
            continueButtonWidget.SetActive(false);
            //hide the popup
            iTween.MoveTo(energyWidget, iTween.Hash("x", 151, "y", 0, "z", 0, "delay", 0.01f, "Time", 1f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
            //resume time
            Time.timeScale = 1f;
            staminaGainBtn.SetActive(true);

            totalCoinsWidget.SetActive(false);
            totalCoinsLabel.text = string.Empty + GameConstants.getCoins();
        }
        else
        {
            InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
            GameConstants.neededCoins = GameConstants.neededCoinsToBuyEnergy - GameConstants.getCoins();
            Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
        }
    }

    public void staminaGainButtonClicked() 
    {
        print("Stamina b4: " + BridgeScript.playerStamina);
        // Same flow as energyGainButtonClicked, but the energy button stays visible; the paused
        // time scale already blocks its handler.
        if (Time.timeScale != 0 && BridgeScript.playerStamina < 50) 
        {
            totalCoinsWidget.SetActive(true);
            totalCoinsLabel.text = string.Empty + GameConstants.getCoins();
            continueButtonWidget.SetActive(true);
		    Time.timeScale = 0;

            //show the popup
            iTween.MoveTo(staminaWidget, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 1f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
        }
    }

    public void staminaBuyButton()
    {
        // Same flow as energyBuyButton, using the stamina price and the canGetStamina flag.
        if (GameConstants.getCoins() >= GameConstants.neededCoinsToBuyStamina)
        {
            GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.neededCoinsToBuyStamina);
            BridgeScript.canGetStamina = true;
            continueButtonWidget.SetActive(false);
            //hide the popup
            iTween.MoveTo(staminaWidget, iTween.Hash("x", 151, "y", 0, "z", 0, "delay", 0.01f, "Time", 1f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
            //resume time
            Time.timeScale = 1f;

            totalCoinsWidget.SetActive(false);
            totalCoinsLabel.text = string.Empty + GameConstants.getCoins();

        }
        else
        {
            InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
            GameConstants.neededCoins = GameConstants.neededCoinsToBuyStamina - GameConstants.getCoins();
            Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
        }
    }

    public void updateCoins() 
    {
        totalCoinsLabel.text = string.Empty + GameConstants.getCoins();
    }

    /// <summary>
    /// Both popups are slid to local x 151 because this handler does not track which one is open;
    /// time then resumes and the stamina button is shown again.
    /// </summary>
    public void continueButton() 
    {
        totalCoinsWidget.SetActive(false);
        totalCoinsLabel.text = string.Empty + GameConstants.getCoins();
        
        //resume time
        Time.timeScale = 1f;
        //hide the popup
        iTween.MoveTo(staminaWidget, iTween.Hash("x", 151, "y", 0, "z", 0, "delay", 0.01f, "Time", 1f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
        iTween.MoveTo(energyWidget, iTween.Hash("x", 151, "y", 0, "z", 0, "delay", 0.01f, "Time", 1f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
        continueButtonWidget.SetActive(false);
        staminaGainBtn.SetActive(true);
    }
}

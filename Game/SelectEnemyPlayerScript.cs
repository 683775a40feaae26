/*
 * Runs the versus screen. It spawns the chosen opponent's prefab as a child of this object, writes
 * that opponent's stats into BridgeScript statics and shows them in labels and sliders. In Sudden
 * Death the up and down buttons cycle through opponents 1 to 8 with wraparound, replacing child 0
 * each time and showing a buy button for locked opponents; World Cup and Tournament fix the
 * opponent to ControllerScript.team2. Starting the match writes playerNum back to
 * ControllerScript.team2 before the gameplay scene loads.
 */
using UnityEngine;

public class SelectEnemyPlayerScript : MonoBehaviour
{
    /// <summary>
    /// Current opponent number, 1 to 8; it selects the prefab, stats, price, rank label and unlock
    /// key.
    /// </summary>
    private int playerNum = 8;
    public UILabel team1Name;
    public UILabel team2Name;
    public GameObject buyButtonWidget;
    public UILabel playerPriceLabel;
    public UISprite team1Flag;
    public UISprite team2Flag;
    public UILabel RankLabel;
    public UISlider staminaSlider;
    public UISlider powerSlider;
    public UISlider defenseSlider;
    public UISlider quicknessSlider;
    public UILabel staminaVal;
    public UILabel powerVal;
    public UILabel defenseVal;
    public UILabel quicknessVal;
    private int randonmAnimationCount;

    /// <summary>
    /// Coin cost of the shown opponent; only updateEnemyPrice sets it, so it stays 0 until the
    /// player first cycles opponents.
    /// </summary>
    private int playerPrice;

    public AudioClip swipeSound;

    public GameObject nextButton, PlayerChangeButtons;

    public Material opponentsShortsMaterial;

    void Awake()
    {
        // Loads the saved team first so that team1 and its flag below can use it.
        GameConstants.loadMySelectedTeam();
        buyButtonWidget.SetActive(false);
        MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
        ControllerScript.team1 = GameConstants.mySelectedTeam;
        // Sudden Death always opens on opponent 8, the one that never shows a buy button; World
        // Cup and Tournament use the opponent already held in ControllerScript.team2. TwoPlayer
        // matches none of these branches, so Awake spawns no opponent in that mode.
        if(BridgeScript.mode == BridgeScript.GameMode.SuddenDeath) 
        {
            PlayerChangeButtons.SetActive(true);
            playerNum = 8;
            team2Name.text = ControllerScript.getPlayerNameInt(playerNum);
            team2Name.GetComponent<UILocalize>().key = team2Name.text;
            Localization.LoadAndSelect(Localization.language);
            RankLabel.text = playerNum.ToString();
            team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
            InstantiateEnemy();
        }
        else if (BridgeScript.mode == BridgeScript.GameMode.WorldCup)
        {
            PlayerChangeButtons.SetActive(false);
            team2Name.text = ControllerScript.getPlayerNameInt(ControllerScript.team2);
            team2Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
            playerNum = ControllerScript.team2;
            team2Name.text = ControllerScript.getPlayerNameInt(playerNum);
            team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
            InstantiateEnemy();
        }
        else if (BridgeScript.mode == BridgeScript.GameMode.Tournament)
        {
            PlayerChangeButtons.SetActive(false);
            team2Name.text = ControllerScript.getPlayerNameInt(ControllerScript.team2);
            team2Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
            playerNum = ControllerScript.team2;
            team2Name.text = ControllerScript.getPlayerNameInt(playerNum);
            team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
            InstantiateEnemy();
        }

        team1Name.text = GameConstants.getPlayerName();
        team1Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);


    }
    void InstantiateEnemy()
    {
        // The resource path is built from playerNum, so the prefabs are named Opponent_1 to
        // Opponent_8; the cycle buttons expect the opponent to be this object's first child.
        GameObject opponent = (GameObject)Instantiate(Resources.Load("Prefabs/Opponents/Opponent_" + playerNum));
        opponent.name = "Hips";
        opponent.transform.parent = this.gameObject.transform;
        opponent.transform.localScale = new Vector3(1, 1, 1);
        opponent.transform.localPosition = new Vector3(-1, 1, -2.5f);
        opponent.transform.eulerAngles = new Vector3(-5, 50, 0);

               

        team2Name.text = ControllerScript.getPlayerNameInt(playerNum);
        team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
        RankLabel.text = playerNum.ToString();
        

        // setupEnemy must run before the labels below, which read the stats it writes.
        setupEnemy(playerNum);

        staminaVal.text = string.Empty + BridgeScript.ENEMY_STAMINA_VALUE;
        powerVal.text = string.Empty + BridgeScript.ENEMY_STRENGTH_VALUE;
        defenseVal.text = string.Empty + BridgeScript.ENEMY_DEFENCE_VALUE;
        quicknessVal.text = string.Empty + BridgeScript.ENEMY_QUICKNESS_VALUE;

        // Example: opponent 8 has stamina 30, shown as the text 30 and as slider value 0.3.
        staminaSlider.value = BridgeScript.ENEMY_STAMINA_VALUE/100f;
        powerSlider.value = BridgeScript.ENEMY_STRENGTH_VALUE/100f;
        defenseSlider.value = BridgeScript.ENEMY_DEFENCE_VALUE / 100f;
        quicknessSlider.value = BridgeScript.ENEMY_QUICKNESS_VALUE / 100f;
    }

    void Start()
    {
    }

    void Update()
    {
        
    }

	/// <summary>
	/// Lower numbers are stronger: opponent 1 gets 90 defence and 90 strength, opponent 8 gets 40
	/// and 25. A number outside 1 to 8 matches no case and leaves the previous stats in
	/// BridgeScript.
	/// </summary>
	private void setupEnemy(int OpponentNumber) {
		switch(OpponentNumber) {
			case 1: {
			BridgeScript.ENEMY_DEFENCE_VALUE = 90;
			BridgeScript.ENEMY_STAMINA_VALUE = 85;
			BridgeScript.ENEMY_STRENGTH_VALUE = 90;
			BridgeScript.ENEMY_QUICKNESS_VALUE = 75;
				break;
			}
			case 2: {
			BridgeScript.ENEMY_DEFENCE_VALUE = 80;
			BridgeScript.ENEMY_STAMINA_VALUE = 80;
			BridgeScript.ENEMY_STRENGTH_VALUE = 80;
			BridgeScript.ENEMY_QUICKNESS_VALUE = 70;
				break;
			}
			case 3: {
			BridgeScript.ENEMY_DEFENCE_VALUE = 75;
			BridgeScript.ENEMY_STAMINA_VALUE = 85;
			BridgeScript.ENEMY_STRENGTH_VALUE = 75;
			BridgeScript.ENEMY_QUICKNESS_VALUE = 65;
				break;
			}
			case 4: {
			BridgeScript.ENEMY_DEFENCE_VALUE = 70;
			BridgeScript.ENEMY_STAMINA_VALUE = 80;
			BridgeScript.ENEMY_STRENGTH_VALUE = 60;
			BridgeScript.ENEMY_QUICKNESS_VALUE = 60;
				break;
			}
			case 5: {
			BridgeScript.ENEMY_DEFENCE_VALUE = 60;
			BridgeScript.ENEMY_STAMINA_VALUE = 70;
			BridgeScript.ENEMY_STRENGTH_VALUE = 50;
			BridgeScript.ENEMY_QUICKNESS_VALUE = 55;
				break;
			}
			case 6: {
			BridgeScript.ENEMY_DEFENCE_VALUE = 50;
			BridgeScript.ENEMY_STAMINA_VALUE = 60;
			BridgeScript.ENEMY_STRENGTH_VALUE = 40;
			BridgeScript.ENEMY_QUICKNESS_VALUE = 50;
				break;
			}
			case 7: {
			BridgeScript.ENEMY_DEFENCE_VALUE = 45;
			BridgeScript.ENEMY_STAMINA_VALUE = 40;
			BridgeScript.ENEMY_STRENGTH_VALUE = 30;
			BridgeScript.ENEMY_QUICKNESS_VALUE = 45;
				break;
			}
			case 8: {
			BridgeScript.ENEMY_DEFENCE_VALUE = 40;
			BridgeScript.ENEMY_STAMINA_VALUE = 30;
			BridgeScript.ENEMY_STRENGTH_VALUE = 25;
			BridgeScript.ENEMY_QUICKNESS_VALUE = 40;
				break;
			}
		}
		}

	/// <summary>
	/// Steps to the next lower number, wrapping from 1 back to 8.
	/// </summary>
	public void buttonUpClicked() 
    {
        if (playerNum > 1) {
            // Destroy takes effect at the end of the frame, so the old opponent is still a child
            // when the new one is parented; by the next click only the new one remains, at index
            // 0.
            Destroy(this.gameObject.transform.GetChild(0).gameObject);

            playerNum--;
            InstantiateEnemy();
            updateEnemyPrice();
            updateLanguage();
        } else {
            playerNum = 8;
            updateEnemyPrice();
            Destroy(this.gameObject.transform.GetChild(0).gameObject);

            InstantiateEnemy();
            updateLanguage();
        }

        // Opponent 8 never offers a purchase; any other opponent shows the buy button only while
        // its "Opponent_N" key is still locked.
        if (playerNum != 8)
        {
            if (GameConstants.isItemUnlocked("Opponent_" + playerNum))
            {

                buyButtonWidget.SetActive(false);
            }
            else
            {

                buyButtonWidget.SetActive(true);
            }
        }
        else 
        {
            buyButtonWidget.SetActive(false);
        }
    }

    /// <summary>
    /// Steps to the next higher number, wrapping from 8 back to 1; the rest works as in
    /// buttonUpClicked.
    /// </summary>
    public void buttonDownClicked() 
    {
        if (playerNum < 8)
        {
            Destroy(this.gameObject.transform.GetChild(0).gameObject);
            
            playerNum++;
            InstantiateEnemy();
            updateEnemyPrice();
            updateLanguage();
        }
        else
        {
            playerNum = 1;
            updateEnemyPrice();
            Destroy(this.gameObject.transform.GetChild(0).gameObject);
            
            InstantiateEnemy();
            updateLanguage();
        }

        if (playerNum != 8)
        {
            if (GameConstants.isItemUnlocked("Opponent_" + playerNum))
            {

                buyButtonWidget.SetActive(false);
            }
            else
            {

                buyButtonWidget.SetActive(true);
            }
        }
        else
        {
            buyButtonWidget.SetActive(false);
        }
    }

    public void startMatchButtonClicked() 
    {
        // Written back before the scene loads, so gameplay uses the opponent picked here,
        // including one reached by cycling in Sudden Death.
        ControllerScript.team2 = playerNum;
        ControllerScript.LoadGamePlayScene();
        // Destroying the root removes the whole menu, not just this object.
        Destroy(transform.root.gameObject);
    }
    public void backButtonClicked() 
    {

        // Each mode spawns a different menu prefab, and the current root is destroyed only after
        // that.
        if (BridgeScript.mode == BridgeScript.GameMode.SuddenDeath)
        {
            Instantiate(Resources.Load("Menus/MainMenu"));    
        } 
        else if (BridgeScript.mode == BridgeScript.GameMode.WorldCup)
        {
            Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
        } 
        else if (BridgeScript.mode == BridgeScript.GameMode.TwoPlayer)
        {
            Instantiate(Resources.Load("Menus/CountrySelectionMenu"));
        }
        else if (BridgeScript.mode == BridgeScript.GameMode.Tournament) {
            Instantiate(Resources.Load("Menus/wcGroupStage"));
        }
        Destroy(transform.root.gameObject);
    }

    public void buyButtonClicked()
    {
        if (GameConstants.getCoins() >= playerPrice)
        {
            GameConstants.updateCoins(GameConstants.getCoins() - playerPrice);
			// Refreshes the coin display on the object tagged Header, which must exist in the
			// scene.
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            // This is the same key the cycle buttons check, so the buy button stays hidden for
            // this opponent from now on.
            GameConstants.unlockItem("Opponent_" + playerNum);
            buyButtonWidget.SetActive(false);

        }
        else
        {
            GameConstants.neededCoins = playerPrice - GameConstants.getCoins();
            // Subscribes to the dialog's static confirm event; the handler then removes itself. C#
            // delegate removal matches by target and method, so the new delegate it builds removes
            // this one.
            InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += new InsufficientAmountDialogListener.OnClickEvent(this.AlertDialogConfirmButtonClicked);
            InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
            AlertDialogManager.enableCloseButton = true;
            Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));

        }
    }

    private void AlertDialogConfirmButtonClicked()
    {
        InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= new InsufficientAmountDialogListener.OnClickEvent(this.AlertDialogConfirmButtonClicked);
    }

    private void updateEnemyPrice() 
    {
        // Indexed directly by playerNum, so the price table needs entries up to index 8.
        playerPrice = itemsPriceMenu.unlockEnemyPrice[playerNum];
        playerPriceLabel.text = string.Empty + playerPrice;
    }

    /// <summary>
    /// Resets the localization key to the name InstantiateEnemy just wrote, then reloads the
    /// language so the label shows its translation.
    /// </summary>
    private void updateLanguage() 
    {
        team2Name.GetComponent<UILocalize>().key = team2Name.text;
        Localization.LoadAndSelect(Localization.language);
    }
}

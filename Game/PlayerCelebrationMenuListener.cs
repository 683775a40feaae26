using UnityEngine;

public class PlayerCelebrationMenuListener : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		if(MenuManager.state == MenuManager.MenuState.SUDDEN_DEATH_MENU){			
			Instantiate(Resources.Load("SubMenus/koFinalDialog"));
			
		}else{			
			Instantiate(Resources.Load("SubMenus/wcFinalDialog"));
		}		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void backButtonClicked(){
		ControllerScript.LoadMainMenuScene();
	}


}

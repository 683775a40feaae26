/*
 * In "TeamSelectionScene", Awake opens the tournament menu when ControllerScript.isTorunament is
 * set and the team-select menu otherwise. In any other scene it does nothing.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour {

    void Awake() {
        if (Application.loadedLevelName == "TeamSelectionScene") {
            if (ControllerScript.isTorunament) {
                Instantiate(Resources.Load("Menus/TournamentMenu"));
            } else {
                Instantiate(Resources.Load("Menus/TeamSelectMenu"));
            }
        }
    }

    void Start() {
        if (ControllerScript.isTorunament) {
        }
    }

    void Update() {
    }
}

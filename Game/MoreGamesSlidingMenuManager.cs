/*
 * A slide-out side panel that pauses the game while it is open. Awake hides the extra buttons and
 * closes the panel, and the knob button switches between open and closed. Both directions tween
 * the panel and rotate the knob arrow with ignoretimescale, so the animations still run while
 * Time.timeScale is 0. When the slide-in finishes, iTween calls displayOtherButtons to pop the
 * buttons in. In the "Football_Match" scene the mobile joystick is hidden while the panel is open
 * and shown again on close or destroy.
 */
using UnityEngine;

public class MoreGamesSlidingMenuManager : MonoBehaviour {
    public UISprite knobArrowSprite;
    public GameObject slidingBackground;
    public GameObject transparentBackgroudImage;
    public GameObject facebookButton;
    public GameObject rateUsButton;

    private bool isMenuOpen;
    private GameObject joystick;
    void Awake() {
        Debug.Log("--->>> " + Application.loadedLevelName);
        if (Application.loadedLevelName.Equals("Football_Match")) {
            // The joystick is looked up only in "Football_Match", and each later use of it sits
            // behind the same scene-name check.
            joystick = GameObject.FindGameObjectWithTag("MobileJoystick");
        }

        facebookButton.SetActive(false);
        rateUsButton.SetActive(false);
        // Closing from Awake starts the panel hidden and sets timeScale to 1.
        closeSlidingMenu(true);
    }
    void Start() {
    }

    public void knobArrowButtonClicked() {
        if (isMenuOpen == true) {
            closeSlidingMenu(true);
        } else {
            openSlidingMenu(true);
        }
    }

    public void facebookButtonClicked() {
    }

    public void rateusButtonClicked() {
        ControllerScript.hasUserRatedApp();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.cyvetor.play.real.basketball.games.league");
    }

    private void openSlidingMenu(bool animated) {
        // A timeScale of 0 freezes gameplay, which is why every tween here sets ignoretimescale.
        Time.timeScale = 0;
        isMenuOpen = true;
        transparentBackgroudImage.SetActive(true);
        float transitionTime = 0.7f;

        if (animated == false) {
            transitionTime = 0f;
        }

        // The knob always rotates over a fixed 1 second; only the panel slide follows the animated
        // flag.
        iTween.RotateTo(knobArrowSprite.gameObject, iTween.Hash("x", 0, "y", 0, "z", 180, "Time", 1, "isLocal", true, "ignoretimescale", true));
        // iTween finds "oncomplete" by method name on oncompletetarget, so renaming
        // displayOtherButtons silently stops the buttons from appearing.
        iTween.MoveTo(slidingBackground, iTween.Hash(
            "x", 28.18f,
            "y", 0,
            "z", 0,
            "Time", transitionTime,
            "isLocal", true,
            "EaseType", "easeOutBounce",
            "oncomplete", "displayOtherButtons",
            "oncompletetarget", gameObject,
            "ignoretimescale", true
            )
       );

        if (Application.loadedLevelName.Equals("Football_Match")) {
            joystick.SetActive(false);
        }
    }
    private void closeSlidingMenu(bool animated) {
        Time.timeScale = 1;
        isMenuOpen = false;
        transparentBackgroudImage.SetActive(false);
        // The buttons hide at once on close instead of riding along with the sliding panel.
        facebookButton.SetActive(false);
        rateUsButton.SetActive(false);
        float transitionTime = 0.7f;

        if (animated == false) {
            transitionTime = 0f;
        }

        iTween.RotateTo(knobArrowSprite.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 1, "isLocal", true, "ignoretimescale", true));
        // A local x of -334.9 is the hidden position and 28.18 is the shown position.
        iTween.MoveTo(slidingBackground, iTween.Hash("x", -334.9f, "y", 0, "z", 0, "Time", transitionTime, "isLocal", true, "EaseType", "easeOutBounce", "ignoretimescale", true));

        if (Application.loadedLevelName.Equals("Football_Match")) {
            joystick.SetActive(true);
        }
    }
    /// <summary>
    /// Called only through the iTween oncomplete of the slide-in. ScaleFrom zero grows each button
    /// to its current scale over 0.6 s.
    /// </summary>
    private void displayOtherButtons() {
        facebookButton.SetActive(true);
        rateUsButton.SetActive(true);
        iTween.ScaleFrom(facebookButton, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "isLocal", true, "ignoretimescale", true));
        iTween.ScaleFrom(rateUsButton, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "isLocal", true, "ignoretimescale", true));
    }
    void OnDestroy() {
        if (Application.loadedLevelName.Equals("Football_Match")) {
            joystick.SetActive(true);
        }
    }
}

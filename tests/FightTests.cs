/*
 * Drives the fight, HUD, sound and customization scripts through the HostTest helpers and checks
 * what they leave behind. Each test seeds static game state, such as BridgeScript fields,
 * ControllerScript teams, PlayerPrefs or editPlayerMenuListener.customMenuState, and then runs the
 * named scripts. It then advances frames or taps handlers and asserts on component fields,
 * Time.timeScale and the captured console output. Because the game keeps much of its state in
 * static fields, the values a test sets before Run are the inputs its assertions rely on.
 */
using UnityEngine;
using Xunit;
using Menu = editPlayerMenuListener.customPlayerMenuState;

public class FightTests : HostTest
{
    [Fact]
    public void FightButtonsPlayOnePunchAtATime()
    {
        Run("ActionButtonsListener", "AttackJab", "AttackCross");
        Animation animation = Find("MyPlayer").GetComponent<Animation>();
        Assert.True(animation.IsPlaying("jab"));
        // The cross, tapped while the jab is still playing, is expected to be refused with this
        // message, so only the jab runs.
        Assert.Contains("Player currently in action", output);
        // Twenty frames give the jab time to end before the next punch is tapped.
        Frames(20);
        Tap<ActionButtonsListener>("AttackUpperCutRight");
        Assert.True(animation.IsPlaying("uppercutright"));
        // With canAct cleared, the left uppercut must not start, while the covering move tapped
        // after it is still expected to play.
        Get<playerCombat>().canAct = false;
        Frames(20);
        Tap<ActionButtonsListener>("AttackUpperCutLeft");
        Assert.False(animation.IsPlaying("uppercutleft"));
        Tap<ActionButtonsListener>("AttackCovered");
        Assert.True(animation.IsPlaying("cubrirse"));
    }

    [Fact]
    public void FrameCounterShowsFramesPerSecondOrDisablesItself()
    {
        Run("FPS", "+GUIText", "40");
        // The pattern is anchored at both ends, so the label must hold only "FPS = " and a number
        // with exactly two decimals.
        Assert.Matches(@"^FPS = \d+\.\d\d$", Get<GUIText>().text);
        // Run this time without a GUIText, the script is expected to log its complaint and switch
        // itself off.
        Run("FPS", "2");
        Assert.Contains("FramesPerSecond needs a GUIText component!", output);
        Assert.False(Get<FPS>().enabled);
    }

    [Fact]
    public void CustomizationCameraMovesTowardEachSubmenuAndBack()
    {
        Run("CameraAdjustments");
        Transform camera = Get<CameraAdjustments>().transform;
        // Each pair is a submenu and the camera stop it should head for. The loop only requires
        // that three frames bring the camera closer, not that it arrives.
        var stops = new (Menu, Vector3)[] { (Menu.BEARD_MENU, new Vector3(0.26f, 2.72f, 1.26f)), (Menu.GLOVE_MENU, new Vector3(0.53f, 2.24f, 2.92f)),
            (Menu.SHORTS_MENU, new Vector3(0.43f, 1.41f, 2.19f)), (Menu.TATTOO_MENU, new Vector3(0.64f, 2.25f, 2.62f)) };
        foreach (var (menu, stop) in stops)
        {
            editPlayerMenuListener.customMenuState = menu;
            float before = Vector3.Distance(camera.position, stop);
            Frames(3);
            Assert.True(Vector3.Distance(camera.position, stop) < before);
        }
        // After the state is set to 0, the camera is expected to drift back toward the origin, so
        // its distance from the origin shrinks.
        editPlayerMenuListener.customMenuState = 0;
        float away = camera.position.magnitude;
        Frames(3);
        Assert.True(camera.position.magnitude < away);
    }

    [Fact]
    public void EnvironmentCameraFollowsItsTargetInTheHeadMenus()
    {
        Run("EnvironmentCamera");
        EnvironmentCamera script = Get<EnvironmentCamera>();
        script.target.position = new Vector3(0, 2, 20);
        foreach (Menu menu in new[] { Menu.BEARD_MENU, Menu.HAIR_MENU, Menu.MOUSTACHE_MENU })
        {
            editPlayerMenuListener.customMenuState = menu;
            Frames(1);
            Vector3 look = script.target.position - script.transform.position;
            // Rotation times forward is the camera's facing direction, and look times one over its
            // length is the unit vector to the target, so a gap under 0.01 means the camera points
            // at the target.
            Assert.True(Vector3.Distance(script.transform.rotation * Vector3.forward, look * (1 / look.magnitude)) < 0.01f);
            Assert.True(script.transform.position.z > 5);
        }
        editPlayerMenuListener.customMenuState = Menu.GLOVE_MENU;
        float away = script.transform.position.magnitude;
        Frames(2);
        Assert.True(script.transform.position.magnitude < away);
        // Outside the head menus the camera heads back toward the origin and its rotation returns
        // to identity.
        Assert.True(script.transform.rotation == Quaternion.identity);
    }

    [Fact]
    public void HudShowsTheMatchState()
    {
        // Team numbers 2 and 3 are expected to show as the France and China flags, and the enemy
        // name as Wei.
        ControllerScript.team1 = 2;
        ControllerScript.team2 = 3;
        PlayerPrefs.SetString("playerName", "Ann");
        BridgeScript.playerLife = 20;
        BridgeScript.playerStamina = 40;
        BridgeScript.enemyLife = 80;
        BridgeScript.RTime = "8";
        BridgeScript.LabelRound = 2;
        Run("HUDMenu");
        HUDMenu hud = Get<HUDMenu>();
        Assert.Equal(new[] { "France", "China", "Ann", "Wei", "2 / 3", "8" }, new[] { hud.userFlag.spriteName, hud.enemyFlag.spriteName,
            hud.playerNameLabel.text, hud.enemyNameLabel.text, hud.roundNumberHUDLabel.text, hud.RoundTime.text });
        // Bars are checked as the value over 100: life 20 gives 0.2, stamina 40 gives 0.4 and
        // enemy life 80 gives 0.8, while the enemy stamina bar stays full at 1.
        Assert.Equal(new[] { 0.2f, 0.4f, 0.8f, 1f }, new[] { hud.playerLifeBar.value, hud.playerSBar.value, hud.enemyLifeBar.value, hud.enemySBar.value });
        // With low life and stamina and 8 seconds on the clock, the warning tweens on the timer,
        // the heart and both buy buttons are expected to be on.
        Assert.True(hud.RoundTime.GetComponent<TweenScale>().enabled && hud.playerHeart.GetComponent<TweenScale>().enabled);
        Assert.True(hud.staminaGainBtn.GetComponent<TweenColor>().enabled && hud.energyGainBtn.GetComponent<TweenColor>().enabled);
        // In WorldCup mode the round label drops the total, giving 2 instead of 2 / 3. Raising
        // both values to 90 with 12 seconds left must switch all four tweens off.
        BridgeScript.mode = BridgeScript.GameMode.WorldCup;
        BridgeScript.RTime = "12";
        BridgeScript.playerLife = BridgeScript.playerStamina = 90;
        Frames(1);
        Assert.Equal("2", hud.roundNumberHUDLabel.text);
        Assert.False(hud.RoundTime.GetComponent<TweenScale>().enabled || hud.playerHeart.GetComponent<TweenScale>().enabled);
        Assert.False(hud.staminaGainBtn.GetComponent<TweenColor>().enabled || hud.energyGainBtn.GetComponent<TweenColor>().enabled);
    }

    [Fact]
    public void HudSellsEnergyAndStamina()
    {
        BridgeScript.playerLife = 50;
        // With life at 50 the energy button is expected to do nothing, so the game is not paused.
        Run("HUDMenu", "energyGainButtonClicked");
        HUDMenu hud = Get<HUDMenu>();
        Assert.Equal(1, Time.timeScale);
        BridgeScript.playerLife = 20;
        Tap<HUDMenu>("energyGainButtonClicked");
        // At life 20 the same tap pauses the game by setting timeScale to 0 and shows the coin
        // panel in place of the stamina button.
        Assert.Equal(0, Time.timeScale);
        Assert.True(hud.totalCoinsWidget.activeSelf && hud.continueButtonWidget.activeSelf && !hud.staminaGainBtn.activeSelf);
        Assert.Equal("100", hud.totalCoinsLabel.text);
        Tap<HUDMenu>("energyBuyButton");
        // The balance shown as 100 falls to 0 after buying energy, and the purchase resumes play
        // at timeScale 1.
        Assert.Equal(0, GameConstants.getCoins());
        Assert.True(BridgeScript.canGetEnergy && hud.staminaGainBtn.activeSelf && !hud.totalCoinsWidget.activeSelf);
        Assert.Equal(1, Time.timeScale);
        BridgeScript.playerStamina = 40;
        Tap<HUDMenu>("staminaGainButtonClicked");
        Tap<HUDMenu>("staminaBuyButton");
        // With no coins left the stamina purchase fails, records 20 as the coins needed and opens
        // the insufficient-amount dialog.
        Assert.Equal(20, GameConstants.neededCoins);
        Opened("SubMenus/InsufficientAmoutDialog");
        Tap<HUDMenu>("continueButton");
        Assert.Equal(1, Time.timeScale);
        Assert.False(hud.totalCoinsWidget.activeSelf || hud.continueButtonWidget.activeSelf);
        Coins(30);
        Tap<HUDMenu>("staminaBuyButton");
        // After 30 coins are added, the same purchase succeeds: 30 minus the 20 needed leaves 10.
        Assert.Equal(10, GameConstants.getCoins());
        Assert.True(BridgeScript.canGetStamina);
        Tap<HUDMenu>("playTimesUpAnimation");
        Assert.False(hud.roundUpLabel.activeSelf);
        Assert.True(hud.roundUpLabel.transform.localScale == Vector3.zero);
    }

    [Fact]
    public void RoundSummaryShowsHitsAndStartsTheNextRound()
    {
        BridgeScript.plTotalHitsPerRound = 8;
        BridgeScript.plSuccessHitsPerRound = 6;
        BridgeScript.aiTotalHitsPerRound = 5;
        BridgeScript.aiSuccessHitsPerRound = 1;
        Run("SoundEffectManager", "RoundUpMenuListener");
        RoundUpMenuListener summary = Get<RoundUpMenuListener>();
        // Effectivity is successful hits over total hits as a whole percentage: 6 of 8 gives 75%
        // and 1 of 5 gives 20%.
        Assert.Equal(new[] { "8", "6", "75%", "5", "1", "20%" }, new[] { summary.pTotHits.text, summary.pSuccessHits.text,
            summary.pEffectivity.text, summary.aiTotHits.text, summary.aiSuccessHits.text, summary.aiEffectivity.text });
        Assert.True(BridgeScript.isRoundOver && !BridgeScript.canPlay);
        Assert.Contains("play once bellSoundClip", output);
        Assert.Contains("crowdSoundBG: stop", output);
        Assert.Contains("BackgroundMusic: play", output);
        Tap<RoundUpMenuListener>("resumeButtonClicked");
        // Resuming must zero the per-round counters, so their sum is 0, restart play and remove
        // the summary object.
        Assert.Equal(0, BridgeScript.plTotalHitsPerRound + BridgeScript.aiSuccessHitsPerRound + BridgeScript.plEffectivityPerRound);
        Assert.True(BridgeScript.canPlay && !BridgeScript.isGameEnded);
        Assert.Contains("crowdSoundBG: play", output);
        Assert.Null(Find("RoundUpMenuListener"));
        // A knockout turns the same resume into the end of the match, which opens the match
        // summary instead.
        BridgeScript.winStatus = BridgeScript.WinStatus.KNOCKOUT;
        Run("SoundEffectManager", "RoundUpMenuListener", "resumeButtonClicked");
        Assert.True(BridgeScript.isGameEnded);
        Opened("SubMenus/MatchSummary");
    }

    [Fact]
    public void SoundEffectsPlayOnlyWhileSoundIsOn()
    {
        Run("SoundEffectManager", "playBellSoundClip", "playCrowdCheeringVictory", "playPlayerDeathSound", "SoundEffectManager:Second");
        Assert.Contains("BackgroundMusic: stop", output);
        Assert.Contains("crowdSoundBG: play", output);
        Assert.Contains("play once bellSoundClip", output);
        Assert.Contains("crowdCheeringVictory: play", output);
        // Which of the three death clips plays is not fixed, so the pattern accepts index 0 to 2.
        Assert.Matches(@"play once deathSoundClip\[[0-2]\]", output);
        // The DESTROY line and the missing Second object show that the extra manager is removed,
        // leaving the first as SoundEffectManager.instance.
        Assert.Contains("DESTROY", output);
        Assert.Null(Find("Second"));
        Assert.Equal("SoundEffectManager", SoundEffectManager.instance.name);
        PlayerPrefs.SetInt("SOUND", 0);
        Run("SoundEffectManager", "playBellSoundClip", "playCrowdCheeringVictory", "playPlayerDeathSound");
        Assert.DoesNotContain(": play", output);
    }

    [Fact]
    public void ColourPickerGivesTheTappedPixel()
    {
        Run("PlayerColorChanger");
        PlayerColorChanger picker = Get<PlayerColorChanger>();
        ((Texture2D)picker.uiTexture.mainTexture).SetPixel(15, 25, new Color(1, 0, 0));
        picker.paramX = picker.paramY = 5;
        Input.mousePosition = new Vector3(10, 20, 0);
        Tap<PlayerColorChanger>("OnClick");
        Assert.Equal(new Color(1, 0, 0), picker.itemColor.color);
    }

    [Fact]
    public void WoundsAreResetAndGymValuesLoaded()
    {
        Run("ResetPlayersMaterials");
        ResetPlayersMaterials reset = Get<ResetPlayersMaterials>();
        // Both body-mark materials must point back at the level-0 wound texture, which the stub
        // Resources names after its load path.
        Assert.Equal("Textures/Wounds/WoundLevel_0", reset.ownPlayerBodyMarks.mainTexture.name);
        Assert.Equal("Textures/Wounds/WoundLevel_0", reset.enemyPlayerBodyMarks.mainTexture.name);
        Assert.Equal(50, BridgeScript.PLAYER_STAMINA_VALUE);
    }

    [Fact]
    public void ScreenPlacementLandsOnThePixel()
    {
        Run();
        GameObject box = new GameObject("box");
        box.transform.position = new Vector3(3, 3, 5);
        // The expected pixels are on the 1920 by 1080 screen, with the offset pushing the object
        // inward from its edge: UpperRight with (40, 30) lands at 1920 − 40 = 1880 and 1080 − 30 =
        // 1050, Left at 40 and 540 − 30 = 510, and LowerMiddle at 960 + 40 = 1000 and 30.
        var cases = new (ScreenPosition, Vector2, float, float)[] { (ScreenPosition.UpperLeft, Vector2.zero, 0, 1080),
            (ScreenPosition.Middle, Vector2.zero, 960, 540), (ScreenPosition.UpperRight, new Vector2(40, 30), 1880, 1050),
            (ScreenPosition.Left, new Vector2(40, 30), 40, 510), (ScreenPosition.LowerMiddle, new Vector2(40, 30), 1000, 30) };
        foreach (var (position, offset, x, y) in cases)
        {
            box.ScreenPlacement(position, offset);
            Vector3 pixel = Camera.main.WorldToScreenPoint(box.transform.position);
            // The depth must come out at 15 in every case.
            Assert.True(Vector3.Distance(pixel, new Vector3(x, y, 15)) < 0.01f, position + " " + pixel);
        }
    }

    [Fact]
    public void WidthFollowsTheScreen()
    {
        Run("XScaleModifayer", "+MeshRenderer", "3");
        XScaleModifayer scaler = Get<XScaleModifayer>();
        // The object's on-screen width is expected to be 192, compared to zero decimal places.
        Assert.Equal(192, PreviewScreenUtil.getObjectBounds(scaler.gameObject).width, 0);
        scaler.scaleDownOnly = true;
        scaler.transform.localScale = Vector3.one;
        Frames(1);
        // With scaleDownOnly set, a scale of 1 is left unchanged after a frame.
        Assert.True(scaler.transform.localScale == Vector3.one);
        scaler.transform.localScale = Vector3.one * 5;
        Frames(1);
        // A scale of 5 must be reduced, which brings the width back under 192.
        Assert.True(scaler.transform.localScale.x < 5 && PreviewScreenUtil.getObjectBounds(scaler.gameObject).width < 192);
    }
}

/*
 * Tests the small helper components that tie game events, input and object state to UnityEvents
 * and UI. Each test builds only the objects it needs with GameTest's helpers and drives them
 * through PlayerLoop frames, clicks and key presses, or by direct calls. It then checks counters
 * bumped by listeners along with the resulting object, save-data and time states. Static events
 * start empty in every test, so the only listeners are the ones the test adds.
 */
using SaveLoad;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class HelperTests : GameTest
{
    [Fact]
    public void AbilityLevelActionsRunWhenTheLevelComparesToTheThreshold()
    {
        Abilities();
        int atLeastTwo = 0, atMostOne = 0;
        // The cast on the first lambda gives the array its element type, so the second lambda
        // converts to UnityAction as well.
        foreach (var (comparer, runs) in new[] { (CompareEnums.greaterOrEqual, (UnityAction)(() => atLeastTwo++)), (CompareEnums.lessOrEqual, () => atMostOne++) })
        {
            // Added inactive so that comparer, ability and threshold are set before the relay
            // first enables; the greater-or-equal relay gets threshold 2 and the other gets 1.
            OnAbilityLevel onLevel = Add<OnAbilityLevel>(false);
            (onLevel.comparer, onLevel.chooseAbility, onLevel.level) = (comparer, AbilityType.rockBall, comparer == CompareEnums.greaterOrEqual ? 2 : 1);
            onLevel.actions.AddListener(runs);
            onLevel.gameObject.SetActive(true);
        }
        // The level is written into the save data before the event fires, because the event
        // carries no value and the relays must read the level from there.
        LoadingData.abilitiesData[(int)AbilityType.rockBall].level = 2;
        EventManager.OnAbilityLevelUp.Invoke();

        Assert.Equal((1, 1), (atLeastTwo, atMostOne));
    }

    [Fact]
    public void TutorialClicksRunOutAndHideTheHand()
    {
        Playground playground = Add<Playground>();
        GameObject hand = Add<HandCursorForClickers>().gameObject;
        // A frame runs so the playground and the hand cursor start before the click relay is made.
        PlayerLoop.RunFrame();
        OnPlaygroundLeftClick onClick = Add<OnPlaygroundLeftClick>(false);
        onClick.initialHitsCount = 2;
        int clicks = 0;
        onClick.onPlaygroundLeftClick.AddListener(() => clicks++);
        onClick.gameObject.SetActive(true);
        Assert.True(hand.activeSelf);

        // initialHitsCount of 2 lets two clicks through, so the third click must not raise clicks,
        // and by then the hand is hidden.
        PlayerLoop.Click(Vector2.zero);
        Assert.Equal((1, true), (clicks, hand.activeSelf));
        PlayerLoop.Click(Vector2.zero);
        PlayerLoop.Click(Vector2.zero);
        Assert.Equal((2, false), (clicks, hand.activeSelf));
    }

    [Fact]
    public void ATutorialWindowOpensUntilClosedOnce()
    {
        int opened = 0;
        OneTimeWindow first = Add<OneTimeWindow>(false);
        (first.activateOnAwake, first.type) = (true, OneTimeWindow.WindowType.initialTut);
        first.onTutorial.AddListener(() => opened++);
        first.gameObject.SetActive(true);
        // Closing marks the tutorial as seen, at index 2 of tutorialStates. A second window of the
        // same type then does not open, and after a frame it is gone, so it converts to false.
        first.Close();
        OneTimeWindow second = Add<OneTimeWindow>(false);
        (second.activateOnAwake, second.type) = (true, OneTimeWindow.WindowType.initialTut);
        second.onTutorial.AddListener(() => opened++);
        second.gameObject.SetActive(true);
        PlayerLoop.RunFrame();

        Assert.Equal((1, true, false), (opened, LoadingData.tutorialStates[2], (bool)second));
    }

    [Fact]
    public void OreSmeltedRelaysOnlyWhileEnabled()
    {
        int first = 0, second = 0;
        OnOreSmelted a = Add<OnOreSmelted>(), b = Add<OnOreSmelted>();
        a.functions.AddListener(() => first++);
        b.functions.AddListener(() => second++);
        // Both relays listen to the shared smelter event; once a is disabled, only b passes the
        // second invoke on, giving counts 1 and 2.
        SmelterGO.OnOreSmelted.Invoke();
        a.enabled = false;
        SmelterGO.OnOreSmelted.Invoke();

        Assert.Equal((1, 2), (first, second));
    }

    [Fact]
    public void AGroupFiresWhenItsLastMemberIsDestroyed()
    {
        int fired = 0;
        var members = new[] { Add<OnGroupOfObjectDestroyed>(), Add<OnGroupOfObjectDestroyed>(), Add<OnGroupOfObjectDestroyed>() };
        foreach (OnGroupOfObjectDestroyed member in members)
        {
            // Member 0 has OnDisabled false and the other two have it true.
            member.OnDisabled = member != members[0];
            member.OnGroupDestroyed.AddListener(() => fired++);
        }
        // Object.Destroy takes effect during the next frame, so RunFrame is needed before
        // checking.
        Object.Destroy(members[0].gameObject);
        Object.Destroy(members[1].gameObject);
        PlayerLoop.RunFrame();
        Assert.Equal(0, fired);
        Object.Destroy(members[2].gameObject);
        PlayerLoop.RunFrame();

        // Every member has a listener, so fired being exactly 1 shows that only the last destroyed
        // member raised the group event.
        Assert.Equal(1, fired);
    }

    [Fact]
    public void ButtonAndToggleHelpersRunTheirEventsAgainAfterADisable()
    {
        AdditionalFunctionsForButton forButton = Add<AdditionalFunctionsForButton>(false);
        forButton.button = forButton.gameObject.AddComponent<Button>();
        AdditionalFunctionForToggle forToggle = Add<AdditionalFunctionForToggle>(false);
        forToggle.toggle = forToggle.gameObject.AddComponent<Toggle>();
        int runs = 0;
        forButton.additionalEvents.AddListener(() => runs++);
        forToggle.additionalEvents.AddListener(() => runs++);
        PlayerLoop.AddPersistentListener(forButton.button.onClick, () => runs++);
        PlayerLoop.AddPersistentListener(forToggle.toggle.onValueChanged, on => runs++);

        // Each helper is switched on, off and on again before any click, to check that hooking up
        // on enable does not pile up.
        foreach (GameObject helper in new[] { forButton.gameObject, forToggle.gameObject })
        {
            helper.SetActive(true);
            helper.SetActive(false);
            helper.SetActive(true);
        }
        forButton.button.OnPointerClick();
        forToggle.toggle.OnPointerClick();

        // One click on each control should run its own listener and the helper's additionalEvents
        // once each, 2 × 2 = 4; a doubled hook-up would give more.
        Assert.Equal(4, runs);
    }

    [Fact]
    public void CopiedPressedAndBlockedButtonsClickAsSet()
    {
        Button target = Add<Button>(), own = Add<Button>();
        int clicks = 0;
        target.onClick.AddListener(() => clicks++);
        own.gameObject.AddComponent<CopyButtonsFunctions>().button = target;
        BlockButton block = Add<BlockButton>(false);
        (block.button, block.hitsToBlock) = (target, 2);
        block.gameObject.SetActive(true);

        // The click on own runs the target's functions through CopyButtonsFunctions.
        own.OnPointerClick();
        Add<PressButtonViaScript>().button = target;
        // Each test starts on an empty scene, so this finds the one PressButtonViaScript just
        // added.
        Object.FindObjectOfType<PressButtonViaScript>().Press();
        target.OnPointerClick();
        // The copied click and the scripted press each run the target's listener. The later direct
        // click does not, and the button is no longer interactable.
        Assert.Equal((2, false), (clicks, target.interactable));
        block.UnlockButton();
        // After UnlockButton one direct click runs again, to 3, and the button is left
        // non-interactable again.
        target.OnPointerClick();

        Assert.Equal((3, false), (clicks, target.interactable));
    }

    [Fact]
    public void EscapeRunsTheEventAndTheButton()
    {
        OnEscapeButtonPressed escape = Add<OnEscapeButtonPressed>();
        escape.button = escape.gameObject.AddComponent<Button>();
        int runs = 0;
        escape.onEscapeButtonPressed.AddListener(() => runs++);
        escape.button.onClick.AddListener(() => runs++);
        // A frame runs first so the escape relay has started before the key goes down.
        PlayerLoop.RunFrame();
        PlayerLoop.PressKey(KeyCode.Escape);
        PlayerLoop.RunFrames(2);

        // One Escape press is expected to run the relay's event and the button's onClick once
        // each, over the two frames.
        Assert.Equal(2, runs);
    }

    [Fact]
    public void EnableRelaysFireOnTheirChange()
    {
        int enabled = 0, disabled = 0;
        GameObject relays = Make(false);
        relays.AddComponent<OnEnableDo>().unityEvent.AddListener(() => enabled++);
        relays.AddComponent<OnDisableDo>().unityEvent.AddListener(() => disabled++);
        // An OnEnableDo with onDisable set counts toward disabled, so disabled reaches 2: one from
        // OnDisableDo and one from this relay.
        OnEnableDo onDisable = relays.AddComponent<OnEnableDo>();
        onDisable.onDisable = true;
        onDisable.unityEvent.AddListener(() => disabled++);
        relays.AddComponent<OnEnableSetPosition>().targetTransform = Make().transform;
        // The target sits at (3, 4), and on enable the relay object is expected to move there.
        relays.GetComponent<OnEnableSetPosition>().targetTransform.position = new Vector3(3, 4);
        relays.SetActive(true);
        relays.SetActive(false);

        Assert.Equal((1, 2, new Vector3(3, 4)), (enabled, disabled, relays.transform.position));
    }

    [Fact]
    public void TheRewardPopupShowsWhatWasGot()
    {
        YouGotPanel panel = Add<YouGotPanel>();
        (panel.gold, panel.tools, panel.goldImage, panel.toolsImage, panel.panel) = (Label(), Label(), Make(false), Make(), Make(false));
        // instance is set by the panel itself once it is added; a gold amount of 5 shows "+5" and
        // turns the gold image on.
        YouGotPanel.instance.Gold = 5;
        // A tools amount of 0 hides the tools image.
        YouGotPanel.instance.Tools = 0;

        Assert.Equal(("+5", true, false, true), (panel.gold.text, panel.goldImage.activeSelf, panel.toolsImage.activeSelf, panel.panel.activeSelf));
    }

    [Fact]
    public void TheFollowButtonOpensTheAddressAndRewardsOnce()
    {
        TwitterSubscribeButton follow = Add<TwitterSubscribeButton>(false);
        follow.ownedIndicator = Make();
        follow.gameObject.SetActive(true);
        // Two clicks on the follow button should pay the tools reward only once and record it in
        // rewards at index 2.
        follow.GetComponent<Button>().OnPointerClick();
        follow.GetComponent<Button>().OnPointerClick();

        Assert.Equal((25, true, false), (ToolsCounter.Tools, LoadingData.rewards[2], follow.ownedIndicator.activeSelf));
        // The captured console output is expected to show the address being opened.
        Assert.Contains("OpenURL " + follow.twitterPath, log.ToString());
    }

    [Fact]
    public void TheAdBonusButtonStaysOffAndGivesTheChosenItem()
    {
        AddResourcesButton bonus = Add<AddResourcesButton>(false);
        // The button, the ad watcher and the labels are all wired while the object is inactive,
        // before its first enable.
        bonus.gameObject.AddComponent<WatchAppodealAds>();
        bonus.gameObject.AddComponent<Button>();
        (bonus.text, bonus.image) = (Label(), Add<Image>());
        bonus.text.text = "5";
        bonus.gameObject.SetActive(true);
        Add<Backpack>();
        // The chosen item's id of 4 is what GiveBonus is expected to put in the first backpack
        // slot.
        AddResourcesButton.chosenItem = Add<ItemMB>();
        AddResourcesButton.chosenItem.dropD = ScriptableObject.CreateInstance<DropD>();
        AddResourcesButton.chosenItem.dropD.id = 4;

        bonus.Activated(true);
        // The ad-fail event is a static reset for every test in GameTest, so only this button
        // reacts to it.
        AppodealRewardedManager.OnRewardedFail.Invoke();
        bonus.GiveBonus();

        // After the failed ad and the bonus the button is expected to be fully off, with ads
        // disabled, not interactable, empty text and a hidden image.
        Assert.Equal((false, false, false, "", false), (bonus.activated, bonus.GetComponent<WatchAppodealAds>().enabled, bonus.GetComponent<Button>().interactable, bonus.text.text, bonus.image.gameObject.activeSelf));
        Assert.Equal(4, LoadingData.slotData[0].itemId);
    }

    [Fact]
    public void SignInAnswersNotSignedInAndClosesThePrompt()
    {
        Add<Game>();
        GPGPanel prompt = Add<GPGPanel>();
        prompt.panel = Make();
        // The key is set to 1 before each call, so each check does not depend on what the other
        // left behind.
        PlayerPrefs.SetInt(GPGPanel.key, 1);
        prompt.SingIn();
        Assert.Equal((false, false), (GPGPanel.SingedIn, prompt.panel.activeSelf));

        PlayerPrefs.SetInt(GPGPanel.key, 1);
        prompt.NotSingIn();
        // NotSingIn writes 0 under the key.
        Assert.Equal(0, PlayerPrefs.GetInt(GPGPanel.key));
    }

    [Fact]
    public void GameSpeedDrivesTheTimeScaleUntilDisabled()
    {
        GameSpeed speed = Make().AddComponent<Animator>().gameObject.AddComponent<GameSpeed>();
        speed.gameSpeed = 2;
        // gameSpeed alone does not change time: after a frame without Up, timeScale is still 1.
        PlayerLoop.RunFrame();
        Assert.Equal(1f, Time.timeScale);
        speed.Up();
        PlayerLoop.RunFrame();
        // Disable right after speeding up keeps the new gameSpeed of 3 from being applied on the
        // next frame, so timeScale holds at 2.
        speed.Disable();
        speed.gameSpeed = 3;
        PlayerLoop.RunFrame();
        Assert.Equal((2f, "GameSpeedUp"), (Time.timeScale, speed.GetComponent<Animator>().state));
        speed.Down();
        PlayerLoop.RunFrame();

        Assert.Equal((3f, "GameSpeedSlowDown"), (Time.timeScale, speed.GetComponent<Animator>().state));
    }

    [Fact]
    public void MoversRunToTheirPointsAndFall()
    {
        LerpPosition lerp = Add<LerpPosition>();
        lerp.positions = Add<VectorArray>();
        // Two points, the origin and (3, 0), with one reached-event per point.
        lerp.positions.vectors = new[] { Vector3.zero, new Vector3(3, 0) };
        (lerp.speed, lerp.onPointReacheds) = (10, new System.Collections.Generic.List<UnityEvent> { new UnityEvent(), new UnityEvent() });
        int reached = 0;
        lerp.onPointReacheds[1].AddListener(() => reached++);
        MoveDirectional fall = Add<MoveDirectional>();

        lerp.RunTo(1);
        // RunTo(0), issued while the run to point 1 is under way, is expected not to take it back:
        // the mover ends at (3, 0) having reached point 1 once.
        lerp.RunTo(0);
        PlayerLoop.RunFrames(60);

        Assert.Equal((new Vector3(3, 0), 1), (lerp.transform.position, reached));
        // The faller starts at the origin, so its y is how far it has moved down in 60 frames.
        Assert.InRange(fall.transform.position.y, -3.01f, -1.99f);
    }

    [Fact]
    public void TheBombCursorFollowsThePrestigeLevel()
    {
        BombCursorController controller = Add<BombCursorController>(false);
        for (int i = 0; i < 3; i++)
            Make(true, controller.transform).AddComponent<BombCursor>();
        // A prestige value of 2 is expected to choose child 2: on enable that child's cursor is
        // shown, child 0 is hidden, and the shared Instance points at child 2's cursor.
        LoadingData.prestige[1] = 2;
        controller.gameObject.SetActive(true);

        Assert.Equal((false, true), (controller.transform.GetChild(0).gameObject.activeSelf, controller.transform.GetChild(2).gameObject.activeSelf));
        Assert.Equal(controller.transform.GetChild(2).GetComponent<BombCursor>(), BombCursorController.Instance.cursor);
    }

    [Fact]
    public void DebugToolsClearBlocksOpenCavesAndMark()
    {
        BlockCreator.CreateBlock(Vector3.zero, Kind("Stone"), 1, 1);
        TestingScript testing = Add<TestingScript>();
        PlayerPrefs.SetInt("key", 1);
        // Destroying all blocks leaves none, opening cages sets CaveMax to 11, and clearing prefs
        // removes "key", so GetInt falls back to its default of 0.
        testing.DestroyAllBlocks();
        testing.Open10Cages();
        testing.ClearPlayerPrefs();
        // The frame lets the block destroy take effect before NoBlocksLeft is checked.
        PlayerLoop.RunFrame();
        Debugger debugger = Make().AddComponent<Image>().gameObject.AddComponent<Debugger>();
        debugger.Red();
        // DebugIt writes to the console, which GameTest captures in log.
        debugger.DebugIt("checked");
        AnimatorHelper helper = Make().AddComponent<Animator>().gameObject.AddComponent<AnimatorHelper>();
        helper.PlayIt();
        // PlayIt leaves the animator in playback recorder mode, and DisableAnimator switches it
        // off.
        helper.DisableAnimator();

        Assert.Equal((true, 11, 0, Color.red, AnimatorRecorderMode.Playback, false), (BlockMB.NoBlocksLeft, LevelManager.CaveMax, PlayerPrefs.GetInt("key"), debugger.GetComponent<Image>().color, helper.animator.recorderMode, helper.animator.enabled));
        Assert.Contains("checked", log.ToString());
    }
}

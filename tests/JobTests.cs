/*
 * Tests the game scripts against the scene built in code. Each test constructs a Scene, which
 * resets the engine's static state, and then calls the same ButtonController, typewriter and
 * camera methods the console program uses. It then asserts on fields, texts, active flags and the
 * clock, and drives timed behaviour with Host.Update, which moves game time in steps. Parallel
 * runs are switched off because every test shares the Host, Time and PlayerPrefs statics.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the start's scene and presses the buttons as the program does.
public class JobTests {

    /// <summary>
    /// The weapon flags are static on ButtonController. The test expects them to stay set across
    /// calls and to read false again after the next Scene is built.
    /// </summary>
    [Fact]
    public void WeaponButtonsSetTheirFlagsUntilTheSceneLoadsAgain()
    {
        new Scene();
        ButtonController.Instance.NextButton();
        ButtonController.Instance.PreviousButton();
        ButtonController.Instance.PickUpWeaponButton();
        Assert.True(ButtonController.NextWeapon && ButtonController.PrevWeapon && ButtonController.PickUpWeapon);
        new Scene();
        Assert.False(ButtonController.NextWeapon || ButtonController.PrevWeapon || ButtonController.PickUpWeapon);
    }

    /// <summary>
    /// Runs twice, once with ads paid for and once not.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void WatchAdGivesAmmoAndHidesTheButtonAndAsksForAnAdOnlyUnpaid(int removeAds)
    {
        new Scene();
        // This is set after the Scene because the Scene constructor's Host.Clear empties
        // PlayerPrefs.
        PlayerPrefs.SetInt("RemoveADDS", removeAds);
        ButtonController buttons = ButtonController.Instance;
        buttons.WatchAddButtonObj.SetActive(true);
        StringWriter output = new StringWriter();
        // Console output is captured so the AdMob line can be searched for below.
        Console.SetOut(output);
        buttons.WatchAddButton();
        // The reserve text starts at "0" and AmmoPickup adds 30.
        Assert.Equal("30", buttons.RemainingBullets.text);
        Assert.False(buttons.WatchAddButtonObj.activeInHierarchy);
        // The "AdMob: show" line is expected only when RemoveADDS is 0.
        Assert.Equal(removeAds == 0, output.ToString().Contains("AdMob: show"));
    }

    [Fact]
    public void BlastKillsWhatIsInReachOnceAndCountsDown()
    {
        Scene scene = new Scene();
        ButtonController buttons = ButtonController.Instance;
        // A second collider must not count the same enemy twice.
        scene.EnemyNear.gameObject.AddComponent<Collider>();
        buttons.BlastBomb();
        foreach (CharacterStats enemy in new[] { scene.EnemyNear, scene.EnemyMid })
        {
            // Both enemies in reach are expected to end at -1 health, with their minimap item
            // disabled and their allies alerted towards the player.
            Assert.Equal(-1, enemy.health);
            Assert.False(enemy.GetComponent<bl_MiniMapItem>().enabled);
            Assert.Same(scene.Player, enemy.GetComponent<AlliesBehavior>().Target);
        }
        // EnemyFar, at x 50, is expected to be untouched.
        Assert.Equal(100, scene.EnemyFar.health);
        Assert.True(scene.EnemyFar.GetComponent<bl_MiniMapItem>().enabled);
        Assert.Null(scene.EnemyFar.GetComponent<AlliesBehavior>().Target);
        // The crate at x -4 is expected to be hit, and the one at x -10 not.
        Assert.Equal(-1, scene.CrateNear.health);
        Assert.Equal(100, scene.CrateMid.health);
        Assert.Equal(100, scene.Player.health);
        // Two kills take the counter from 2 to 0, so the extra collider on EnemyNear must not add
        // a third count.
        Assert.Equal(0, EnemyCount.Instance.Counter);
        Assert.Equal("0", EnemyCount.Instance.EnemyLeft.text);
        Assert.True(EnemyCount.Instance.ObjectivePanel.activeInHierarchy);
        Assert.False(buttons.Bombs[0].activeInHierarchy || buttons.Bombs[1].activeInHierarchy);
        Assert.True(WeaponEffects.Instance.Explosion.activeInHierarchy);
        // The explosion is expected at the second bomb's position, x 100.
        Assert.Equal(buttons.Bombs[1].transform.position, WeaponEffects.Instance.Explosion.transform.position);
        Assert.False(buttons.BombBlastButtonObj.activeInHierarchy);

        // A second blast is expected to change neither the player's health nor the counter.
        buttons.BlastBomb();
        Assert.Equal(100, scene.Player.health);
        Assert.Equal(0, EnemyCount.Instance.Counter);
    }

    [Fact]
    public void SettingsSliderOpensThenClosesThePanelAndMovesTheTutorialOn()
    {
        new Scene();
        ButtonController buttons = ButtonController.Instance;
        TutorialHandling tutorial = TutorialHandling.Instance;
        Image button = buttons.SettingSliderButton.GetComponent<Image>();
        Animation panel = buttons.SettingPanel.GetComponent<Animation>();

        // The first press should play SettingOn, hide the button with alpha 0, and move the
        // tutorial from Setting to SensitivityAdjust with OnlyOnce set.
        buttons.SettingSlider();
        Assert.True(panel.IsPlaying("SettingOn"));
        Assert.Equal(0, button.color.a);
        Assert.True(!tutorial.Setting && tutorial.SensitivityAdjust && tutorial.OnlyOnce);
        // One second of game time later, the click texture is expected to show at full alpha.
        Host.Update(1);
        Assert.Same(buttons.ClickTexture, button.sprite);
        Assert.Equal(1, button.color.a);

        tutorial.AgainSetting = true;
        // With AgainSetting set, a press should close the panel and move the tutorial on to
        // Gernade. It should also leave no sprite until another second has passed, after which the
        // default texture is expected.
        buttons.SettingSlider();
        Assert.True(panel.IsPlaying("SettingOf"));
        Assert.True(!tutorial.AgainSetting && tutorial.Gernade);
        Assert.Null(button.sprite);
        Host.Update(1);
        Assert.Same(buttons.DefaultTexture, button.sprite);
    }

    [Fact]
    public void TimeButtonSpendsAUseOnlyToStartASlowDown()
    {
        new Scene();
        ButtonController buttons = ButtonController.Instance;
        Text uses = buttons.TimeButtonObj.transform.GetChild(0).GetComponent<Text>();
        Image fill = buttons.TimeButtonObj.transform.GetChild(1).GetComponent<Image>();
        // Uses start at "3". The first press spends one and halves Time.timeScale.
        buttons.TimeButton();
        Assert.Equal("2", uses.text);
        Assert.Equal(0.5f, Time.timeScale);
        // A press during a slow-down is expected to end it without spending a use.
        buttons.TimeButton();
        Assert.Equal("2", uses.text);
        Assert.Equal(1, Time.timeScale);

        // With none left, a press only ends a running slow-down.
        buttons.TimeButton();
        uses.text = "0";
        // Ending the slow-down is expected to refill the fill image to 1.
        buttons.TimeButton();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, fill.fillAmount);
        fill.fillAmount = 0;
        // With no uses and no slow-down running, the press is expected to change nothing: the
        // scale stays 1, the fill stays 0 and the text stays "0".
        buttons.TimeButton();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, fill.fillAmount);
        Assert.Equal("0", uses.text);
    }

    [Fact]
    public void DialogueCameraVisitsTheFirstEntryOnATimerUntilNextPosition()
    {
        Scene scene = new Scene();
        Transform first = scene.Camera.DialoguePositions[0].transform;
        Transform camera = scene.Camera.CameraObj.transform;
        // After the load, the camera is expected to be active and at the first view, x 200.
        Assert.True(scene.Camera.CameraObj.activeInHierarchy);
        Assert.Equal(first.GetChild(0).position, camera.position);
        // 2.35 s at a scale of 1 is expected to bring it to the second view, x 201, and one more
        // second to the third, x 202.
        Host.Update(2.35f);
        Assert.Equal(first.GetChild(1).position, camera.position);
        Host.Update(1);
        Assert.Equal(first.GetChild(2).position, camera.position);

        scene = new Scene();
        Host.Update(2.35f);
        // After NextPosition, 2 s is expected to place the camera at the first view of the second
        // position, x 210.
        scene.Camera.NextPosition();
        Host.Update(2);
        Assert.Equal(scene.Camera.DialoguePositions[1].transform.GetChild(0).position, scene.Camera.CameraObj.transform.position);
    }

    [Fact]
    public void TypewriterTypesACharacterPerDelayAndShowsTheNextButtonOnlyWhenDone()
    {
        Scene scene = new Scene();
        TypeWriterEffect writer = scene.Writer;
        GameObject next = writer.GetComponent<DialogueHandling>().NextButtonObj;
        // Audio is expected to be on as soon as typing starts, and "Hi" to be fully typed after
        // 0.25 s.
        writer.ShowText("Hi", scene.DialogueText);
        Assert.True(writer.GetComponent<AudioSource>().enabled);
        Host.Update(0.25f);
        Assert.Equal("Hi", scene.DialogueText.text);

        // A new text replaces the old one, so after 0.15 s only "H" is expected, with the next
        // button still hidden.
        writer.ShowText("Hello", scene.DialogueText);
        Host.Update(0.15f);
        Assert.Equal("H", scene.DialogueText.text);
        Assert.False(next.activeInHierarchy);
        Assert.True(writer.GetComponent<AudioSource>().enabled);

        // Once "Hello" is complete, the next button is expected to be active and playing NextOn,
        // with the audio turned off.
        Host.Update(1);
        Assert.Equal("Hello", scene.DialogueText.text);
        Assert.True(next.activeInHierarchy);
        Assert.True(next.GetComponent<Animation>().IsPlaying("NextOn"));
        Assert.False(writer.GetComponent<AudioSource>().enabled);
    }
}

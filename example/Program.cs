/*
 * Drives the scene from the console. It builds a Scene, then reads standard input line by line and
 * hands each recognised command to a ButtonController method, the dialogue writer, the dialogue
 * camera or the engine clock. After each command it prints one state line. Unknown or incomplete
 * commands print the command list and skip the state line. After loading, only "wait" moves game
 * time, so timed effects show up only after it.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// The start: plays Unity's part. Loads the scene, then takes one command a line from standard input
// and prints the state that the jobs change after each.
Scene scene = new Scene();
// Taken only after the Scene constructor has run Awake and Start on every component.
ButtonController buttons = ButtonController.Instance;
string line;
while ((line = Console.ReadLine()) != null)
{
    // Splits at the first space into at most two parts, so "say hello there" gives "say" and
    // "hello there". An empty line gives one empty word and falls through to default.
    string[] words = line.Trim().Split(' ', 2);
    switch (words[0])
    {
        case "next": buttons.NextButton(); break;
        case "prev": buttons.PreviousButton(); break;
        case "pickup": buttons.PickUpWeaponButton(); break;
        case "ad": buttons.WatchAddButton(); break;
        case "blast": buttons.BlastBomb(); break;
        case "settings": buttons.SettingSlider(); break;
        case "time": buttons.TimeButton(); break;
        case "say" when words.Length > 1: scene.Writer.ShowText(words[1], scene.DialogueText); break;
        case "camera": scene.Camera.NextPosition(); break;
        // A number that fails to parse falls through to default. The clock moves by seconds times
        // Time.timeScale, so "wait 2" at a scale of 0.5 advances it by one second.
        case "wait" when words.Length > 1 && float.TryParse(words[1], CultureInfo.InvariantCulture, out float seconds): Host.Update(seconds); break;
        default:
            Console.WriteLine("commands: next, prev, pickup, ad, blast, settings, time, say TEXT, camera, wait SECONDS");
            // continue skips the state line below.
            continue;
    }
    Console.WriteLine(State());
}

string State()
{
    Image settings = buttons.SettingSliderButton.GetComponent<Image>();
    Animation panel = buttons.SettingPanel.GetComponent<Animation>();
    TutorialHandling tutorial = TutorialHandling.Instance;
    EnemyCount count = EnemyCount.Instance;
    GameObject explosion = WeaponEffects.Instance.Explosion;
    CharacterStats[] enemies = { scene.EnemyNear, scene.EnemyMid, scene.EnemyFar };
    return $"weapon next/prev/pickup {ButtonController.NextWeapon}/{ButtonController.PrevWeapon}/{ButtonController.PickUpWeapon}"
        + $" | ammo {buttons.RemainingBullets.text} adButton {buttons.WatchAddButtonObj.activeInHierarchy} blastButton {buttons.BombBlastButtonObj.activeInHierarchy}"
        + $" | bombs {buttons.Bombs[0].activeInHierarchy}/{buttons.Bombs[1].activeInHierarchy} explosion {(explosion.activeInHierarchy ? explosion.transform.position : "off")}"
        + $" | health enemies {string.Join("/", Array.ConvertAll(enemies, e => e.health))} crates {scene.CrateNear.health}/{scene.CrateMid.health} player {scene.Player.health}"
        + $" | allies targeting {Array.FindAll(enemies, e => e.GetComponent<AlliesBehavior>().Target).Length} | counter {count.Counter} left {count.EnemyLeft.text} objective {count.ObjectivePanel.activeInHierarchy}"
        + $" | settings {(settings.sprite ? settings.sprite.name : "none")} alpha {settings.color.a} panel {(panel.IsPlaying("SettingOn") ? "SettingOn" : panel.IsPlaying("SettingOf") ? "SettingOf" : "none")}"
        + $" | tutorial Setting/SensitivityAdjust/AgainSetting/Gernade/OnlyOnce {tutorial.Setting}/{tutorial.SensitivityAdjust}/{tutorial.AgainSetting}/{tutorial.Gernade}/{tutorial.OnlyOnce}"
        + $" | time uses {buttons.TimeButtonObj.transform.GetChild(0).GetComponent<Text>().text} scale {Time.timeScale}"
        + $" | text \"{scene.DialogueText.text}\" nextButton {scene.Writer.GetComponent<DialogueHandling>().NextButtonObj.activeInHierarchy} camera {scene.Camera.CameraObj.transform.position}";
}

/*
 * Builds the playable scene in code. It clears the engine's shared state, creates every object
 * with its components and inspector fields, and then calls Host.Update(0). That call gives each
 * component Awake and then Start before anything reads the static Instance fields. Objects sit on
 * the x axis only, so Physics.OverlapSphere distances reduce to differences in x. Building a new
 * Scene is also how the program and tests start over.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the Unity scene file would hold, built in code: the objects and the fields each job reads.
/// Loading it forgets the last scene, then runs Awake and Start as a scene load does.
/// </summary>
public class Scene {

    public CharacterStats EnemyNear, EnemyMid, EnemyFar, CrateNear, CrateMid, Player;
    public TypeWriterEffect Writer;
    public Text DialogueText;
    public CameraPositioningAccordingToDialogue Camera;

    public Scene()
    {
        // This must come first. Without it, objects from an earlier scene would stay in Host's
        // component list and still turn up in OverlapSphere searches.
        Host.Clear();
        ButtonController buttons = Make("HUD").AddComponent<ButtonController>();
        buttons.DefaultTexture = new Sprite { name = "DefaultTexture" };
        buttons.ClickTexture = new Sprite { name = "ClickTexture" };
        buttons.SettingSliderButton = Make("SettingSliderButton");
        buttons.SettingSliderButton.AddComponent<Image>().sprite = buttons.DefaultTexture;
        buttons.SettingPanel = Make("SettingPanel");
        buttons.SettingPanel.AddComponent<Animation>();
        buttons.WatchAddButtonObj = Make("WatchAddButton");
        buttons.BombBlastButtonObj = Make("BombBlastButton");
        buttons.TimeButtonObj = Make("TimeButton");
        // Added in this order so the Uses text is child 0 and the Fill image is child 1, which are
        // the indices GetChild reads elsewhere.
        Make("Uses", 0, buttons.TimeButtonObj).AddComponent<Text>().text = "3";
        Make("Fill", 0, buttons.TimeButtonObj).AddComponent<Image>();
        buttons.RemainingBullets = Make("RemainingBullets").AddComponent<Text>();
        buttons.RemainingBullets.text = "0";
        // The bombs sit at x 0 and x 100.
        buttons.Bombs = new GameObject[] { Make("Bomb1", 0), Make("Bomb2", 100) };

        Make("AmmoPickup").AddComponent<AmmoPickup>().ammoToAdd = 30;
        WeaponEffects effects = Make("WeaponEffects").AddComponent<WeaponEffects>();
        effects.Explosion = Make("Explosion", -50);
        // Stays hidden until WeaponEffects.ExplosionEffect moves it and switches it on.
        effects.Explosion.SetActive(false);
        EnemyCount count = Make("EnemyCount").AddComponent<EnemyCount>();
        count.KillAllEnemies = true;
        // The counter and its label both start at 2.
        count.Counter = 2;
        count.EnemyLeft = Make("EnemyLeft").AddComponent<Text>();
        count.EnemyLeft.text = "2";
        count.ObjectivePanel = Make("ObjectivePanel");
        count.ObjectivePanel.SetActive(false);
        Make("Tutorial").AddComponent<TutorialHandling>().Setting = true;

        // The enemies sit at x 3, 15 and 50. The blast test expects the first two to be hit and
        // the third not.
        EnemyNear = Enemy("EnemyNear", 3);
        EnemyMid = Enemy("EnemyMid", 15);
        EnemyFar = Enemy("EnemyFar", 50);
        CrateNear = Stats(Make("CrateNear", -4), 100);
        CrateMid = Stats(Make("CrateMid", -10), 100);
        // The player sits at x -2 with 200 health. The FPSPlayer added below lowers this
        // CharacterStats in ApplyDamage.
        Player = Stats(Make("Player", -2), 200);
        Player.gameObject.AddComponent<FPSPlayer>();

        GameObject dialogue = Make("Dialogue");
        Writer = dialogue.AddComponent<TypeWriterEffect>();
        // The audio starts disabled. The typewriter test expects it to be on while text is being
        // typed.
        dialogue.AddComponent<AudioSource>().enabled = false;
        DialogueText = dialogue.AddComponent<Text>();
        DialogueText.text = "";
        GameObject next = Make("NextButton");
        next.AddComponent<Animation>();
        // The next button starts hidden.
        next.SetActive(false);
        dialogue.AddComponent<DialogueHandling>().NextButtonObj = next;

        Camera = Make("DialogueCamera").AddComponent<CameraPositioningAccordingToDialogue>();
        Camera.CameraObj = Make("Camera", 0);
        // The camera starts inactive. The camera test expects it to be active once the scene has
        // loaded.
        Camera.CameraObj.SetActive(false);
        Camera.DialoguePositions = new GameObject[] { Make("Positions0"), Make("Positions1"), Make("Positions2") };
        // Positions0 gets three views at x 200, 201 and 202, and the other two positions get one
        // view each at 210 and 220, so every view has a distinct x.
        for (int i = 0; i < 3; i++)
        {
            Make("View0." + i, 200 + i, Camera.DialoguePositions[0]);
        }
        Make("View1.0", 210, Camera.DialoguePositions[1]);
        Make("View2.0", 220, Camera.DialoguePositions[2]);
        // Runs Awake on every component, then Start, and advances the clock by zero, so only
        // timers due at time 0 fire.
        Host.Update(0);
    }

    /// <summary>
    /// Places the object at (x, 0, 0). A null parent tests false through Object's bool operator,
    /// which leaves the object at the root.
    /// </summary>
    static GameObject Make(string name, float x = 0, GameObject parent = null)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, 0, 0);
        if (parent)
        {
            obj.transform.SetParent(parent.transform);
        }
        return obj;
    }

    /// <summary>
    /// The Collider makes the object findable by Physics.OverlapSphere.
    /// </summary>
    static CharacterStats Stats(GameObject obj, float health)
    {
        obj.AddComponent<Collider>();
        CharacterStats stats = obj.AddComponent<CharacterStats>();
        stats.health = health;
        return stats;
    }

    /// <summary>
    /// Every enemy goes on layer 15 with AlliesBehavior and bl_MiniMapItem, and starts at 100
    /// health.
    /// </summary>
    static CharacterStats Enemy(string name, float x)
    {
        GameObject obj = Make(name, x);
        obj.layer = 15;
        obj.AddComponent<AlliesBehavior>();
        obj.AddComponent<bl_MiniMapItem>();
        return Stats(obj, 100);
    }
}

/*
 * Turns on-screen button presses into game actions. The weapon buttons only set static flags,
 * which this class sets to true and resets in Awake. The other handlers act directly: they
 * detonate planted bombs, slide the settings panel in and out, grant an ammo pickup around an ad,
 * and halve the game speed. Awake puts the component in the static Instance field. The time
 * slow-down keeps its on/off state in TimeSlow and its remaining uses as the number in the time
 * button's first child text, so that label is also the counter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ButtonController : MonoBehaviour {

    public static bool NextWeapon = false;
    public static bool PrevWeapon;
    public static bool Fire;
    public static bool PickUpWeapon;

    public Sprite DefaultTexture, ClickTexture;
    public GameObject SettingSliderButton,SettingPanel,JumpButtonObj,GetUpButtonObj,TwoGunButtonObj,CameraObj,WatchAddButtonObj,BombBlastButtonObj;
    public GameObject TimeButtonObj, RunButtonObj;
    public GameObject CameraZoomCollider, ZoomButtonObj;
    public GameObject AutoTargetHandling;

    public static ButtonController Instance;
    bool TimeSlow;
    bool BlendWalk, BlendRun;
    public bool TImeSlowButtonPressed;
    public GameObject Dog;
    public GameObject[] Bombs;
    bool Zoom;

    public Sprite Forword, Back, Left, Right, RunTexture, WalkTexture;
    public Sprite ZoomIn, ZoomOut, Crouch, Stand;
    public GameObject CrouchButtonObj;
    public GameObject HealthbarObj,AmmoObj,PickUpText,PlantingBombBar,BombBeemObj;
    public Text GernadeText,RemainingBullets,CurrentBullets;
    public Text BombRemainingTime;

    public void ActiveAutoTarget()
    {
    }
    public void DeactiveAutoTarget()
    {
    }
    void Awake()
    {
        Instance = this;
        // Static fields keep their values across scene loads, so they are cleared here; otherwise
        // a press left from a previous scene would still read as true.
        NextWeapon = false;
        PrevWeapon = false;
        PickUpWeapon = false;
        // The ad button starts hidden, and WatchAddButton hides it again once it is used.
        WatchAddButtonObj.SetActive(false);
    }

    /// <summary>
    /// Grants the ammo pickup and hides the button whether or not an ad plays. When the
    /// "RemoveADDS" preference is 1, no ad is shown. Otherwise it tries a Unity Ads rewarded video,
    /// then any ready Unity ad, then an AdMob interstitial. The pickup is given right after the
    /// show call, not when the ad finishes.
    /// </summary>
    public void WatchAddButton()
    {
        if (PlayerPrefs.GetInt("RemoveADDS") != 1)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                Advertisement.Show("rewardedVideo");
            }
            else if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else
            {
                // For the fallback, the interstitial is shown first and loading of the next one is
                // requested afterwards.
                AdmobAd.Instance().ShowInterstitialAd();
                AdmobAd.Instance().LoadInterstitialAd(true);
            }
            AmmoPickup.Instance.PickUpItem();
            WatchAddButtonObj.SetActive(false);
        }
        else
        {
            AmmoPickup.Instance.PickUpItem();
            WatchAddButtonObj.SetActive(false);
        }
        
    }

    public void ZoomButton()
    {
    }
    public void NextButton()
    {
       NextWeapon = true;
    }
    public void PreviousButton()
    {
        PrevWeapon = true;
    }
    public void PickUpWeaponButton()
    {
        PickUpWeapon = true;
    }
    /// <summary>
    /// Detonates each bomb that is active in the hierarchy with two overlap passes centred on it. A
    /// 20-unit pass kills qualifying enemies and updates the enemy counter. A 5-unit pass deals 100
    /// damage to the player and kills any other CharacterStats holder. Each exploded bomb is
    /// deactivated, so a second call does not blast it again.
    /// </summary>
    public void BlastBomb()
    {
        for(int i=0; i < Bombs.Length; i++)
        {
            if (Bombs[i].activeInHierarchy)
            {
                Collider[] hitEnemies = Physics.OverlapSphere(Bombs[i].transform.position, 20.0f);
                for(int j = 0; j < hitEnemies.Length; j++)
                {
                    // Only living objects that have CharacterStats and are on layer 15 count as
                    // kills here, so one already killed by another bomb or through another of its
                    // colliders is not counted again.
                    if (hitEnemies[j].GetComponent<CharacterStats>() && hitEnemies[j].gameObject.layer==15 && hitEnemies[j].GetComponent<CharacterStats>().health > 0)
                    {
                        RemoveFromDogSigth(hitEnemies[j].gameObject);
                        if (hitEnemies[j].GetComponent<AlliesBehavior>())
                        {
                            hitEnemies[j].GetComponent<AlliesBehavior>().AlertEveryoneInsideRangeTowardsPlayer(20.0f, FPSPlayer.Instance.GetComponent<CharacterStats>());
                        }
                        hitEnemies[j].GetComponent<CharacterStats>().health = -1;
                        // Removes the enemy's minimap marker through its bl_MiniMapItem.
                        hitEnemies[j].GetComponent<bl_MiniMapItem>().DestroyItem(true);
                        
                        if (EnemyCount.Instance != null)
                        {
                            if (EnemyCount.Instance.KillAllEnemies)
                            {
                                // Kills are only counted in KillAllEnemies mode. Example: with
                                // Counter at 3 and two enemies in range, Counter drops to 1 and
                                // the label shows "1"; one more kill brings it to 0 and opens the
                                // objective panel.
                                EnemyCount.Instance.Counter--;
                                if (EnemyCount.Instance.EnemyLeft)
                                {
                                    EnemyCount.Instance.EnemyLeft.text = EnemyCount.Instance.Counter.ToString();
                                }
                              
                                // The check uses <= 0, so the panel opens whenever a kill leaves
                                // the counter at or below zero.
                                if (EnemyCount.Instance.Counter <= 0)
                                {
                                    EnemyCount.Instance.ActiveObjectivePanel();
                                }
                            }

                        }
                        
                    }
                   
                }

                //Enemy Blast
                Collider[] hitEnemies2 = Physics.OverlapSphere(Bombs[i].transform.position, 5.0f);
                // This close pass has no layer or health filter, so bodies already killed above
                // are set to -1 again, and a player within 5 units takes 100 damage.
                for (int j = 0; j < hitEnemies2.Length; j++)
                {
                    if (hitEnemies2[j].GetComponent<FPSPlayer>())
                    {
                        hitEnemies2[j].GetComponent<FPSPlayer>().ApplyDamage(100.0f, null, false);
                    }
                    else if (hitEnemies2[j].GetComponent<CharacterStats>())
                    {
                        if (hitEnemies2[j].GetComponent<AlliesBehavior>())
                        {
                            // Allies hit at close range alert others within 40 units, twice the
                            // range used in the outer pass.
                            hitEnemies2[j].GetComponent<AlliesBehavior>().AlertEveryoneInsideRangeTowardsPlayer(40.0f, FPSPlayer.Instance.GetComponent<CharacterStats>());
                        }
                        hitEnemies2[j].GetComponent<CharacterStats>().health = -1;
                    }
                }

                Bombs[i].SetActive(false);
                // The position is read after deactivation; an inactive object keeps its transform,
                // so the effect appears where the bomb stood.
                WeaponEffects.Instance.ExplosionEffect(Bombs[i].transform.position);
            }
            // This runs on each loop pass, so the blast button is hidden after any call while
            // Bombs has at least one entry. With an empty array, it stays visible.
            BombBlastButtonObj.SetActive(false);
        }
    }
    public void RemoveFromDogSigth(GameObject obj)
    {
    }

    /// <summary>
    /// First advances the tutorial if it is waiting on settings, then toggles the panel. The button
    /// is made invisible (null sprite, alpha 0) while "SettingOn" or "SettingOf" plays, and one
    /// second later the matching Invoke restores it with the other sprite.
    /// </summary>
    public void SettingSlider()
    {
        if (TutorialHandling.Instance != null && TutorialHandling.Instance.Setting == true)
        {
            TutorialHandling.Instance.Setting = false;
            TutorialHandling.Instance.SensitivityAdjust = true;
            TutorialHandling.Instance.OnlyOnceTrue();
        }
        // These are separate ifs, so if Setting and AgainSetting are both true, one press advances
        // both steps.
        if (TutorialHandling.Instance != null && TutorialHandling.Instance.AgainSetting == true)
        {
            TutorialHandling.Instance.AgainSetting =false;
            TutorialHandling.Instance.Gernade = true;
            TutorialHandling.Instance.OnlyOnceTrue();
        }
        // The sprite is the only record of the panel's state. During the one-second gap the sprite
        // is null, so a press in that window takes the else branch and plays "SettingOf".
        if (SettingSliderButton.GetComponent<Image>().sprite == DefaultTexture)
        {
            SettingSliderButton.GetComponent<Image>().sprite =null;
            Color c=SettingSliderButton.GetComponent<Image>().color;
            c.a = 0;
            SettingSliderButton.GetComponent<Image>().color = c;
            Invoke("ClickTextureFunc",1.0f);
            SettingPanel.GetComponent<Animation>().Play("SettingOn");
        }
        else
        {
            SettingSliderButton.GetComponent<Image>().sprite = null;
            Color c = SettingSliderButton.GetComponent<Image>().color;
            c.a = 0;
            SettingSliderButton.GetComponent<Image>().color = c;
            Invoke("DefaultTextureFunc", 1.0f);
            SettingPanel.GetComponent<Animation>().Play("SettingOf");
        }
        
    }
    /// <summary>
    /// Called by name one second after opening; the alpha must go back to 1 because SettingSlider
    /// set it to 0.
    /// </summary>
    void ClickTextureFunc()
    {
        Color c = SettingSliderButton.GetComponent<Image>().color;
        c.a = 1;
        SettingSliderButton.GetComponent<Image>().color = c;
        SettingSliderButton.GetComponent<Image>().sprite = ClickTexture;
    }
    void DefaultTextureFunc()
    {
        Color c = SettingSliderButton.GetComponent<Image>().color;
        c.a = 1;
        SettingSliderButton.GetComponent<Image>().color = c;
        SettingSliderButton.GetComponent<Image>().sprite = DefaultTexture;
    }
    public void RestartButton()
    {
    }

    public void JumpButton()
    {
    }

    /// <summary>
    /// Example: with the label at "3" and normal time, a press sets it to "2" and halves the speed,
    /// and pressing again restores normal speed without using a charge. At "0", a press only ends
    /// an active slow-down and refills the second child's image to full. int.Parse throws if the
    /// label is not a whole number.
    /// </summary>
    public void TimeButton()
    {
        int i = int.Parse(TimeButtonObj.transform.GetChild(0).GetComponent<Text>().text);

        if (i > 0)
        {
            if (!TimeSlow)
            {
                i = i - 1;
                TimeButtonObj.transform.GetChild(0).GetComponent<Text>().text = i.ToString();
                TImeSlowButtonPressed = true;
                TimeSlowFunction();
            }
            else
            {
                TImeSlowButtonPressed = false;
                EndTimeSlowFunction();
            }
        }
        else if (TimeSlow)
        {
            Instance.TimeButtonObj.transform.GetChild(1).GetComponent<Image>().fillAmount = 1;
            TImeSlowButtonPressed = false;
            EndTimeSlowFunction();
        }
    }
    public void TimeSlowFunction()
    {
        TimeSlow = true;
        // Time.timeScale scales deltaTime and physics, so 0.5 makes the game run at half speed;
        // unscaled time is not affected.
        Time.timeScale = 0.5f;
    }
    public void EndTimeSlowFunction()
    {
        TimeSlow = false;
        Time.timeScale = 1;
    }

    public void RunButton()
    {
    }
    public void SecondGunButton()
    {
    }

    void WalkToRun()
    {

    }
    public void GetUpButton()
    {

    }
    void RunToWalk()
    {

    }
}

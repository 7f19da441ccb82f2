/*
 * Holds the tutorial step flags plus OnlyOnce, which OnlyOnceTrue sets. Awake points Instance at
 * the copy that woke last.
 */
using UnityEngine;

public class TutorialHandling : MonoBehaviour {

    public static TutorialHandling Instance;
    public bool Setting, SensitivityAdjust, AgainSetting, Gernade;
    public bool OnlyOnce;

    void Awake()
    {
        Instance = this;
    }
    public void OnlyOnceTrue()
    {
        OnlyOnce = true;
    }
}

/*
 * Holds a remaining count, its label text, a KillAllEnemies flag and an objective panel that
 * ActiveObjectivePanel switches on. Awake points Instance at this copy.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyCount : MonoBehaviour {

    public static EnemyCount Instance;
    public bool KillAllEnemies;
    public int Counter;
    public Text EnemyLeft;
    public GameObject ObjectivePanel;

    void Awake()
    {
        Instance = this;
    }
    public void ActiveObjectivePanel()
    {
        ObjectivePanel.SetActive(true);
    }
}

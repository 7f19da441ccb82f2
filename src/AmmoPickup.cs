using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ammo reward. The reserve count is kept in the HUD's RemainingBullets text.
/// </summary>
public class AmmoPickup : MonoBehaviour {

    public static AmmoPickup Instance;
    public int ammoToAdd;

    void Awake()
    {
        Instance = this;
    }
    public void PickUpItem()
    {
        Text reserve = ButtonController.Instance.RemainingBullets;
        reserve.text = (int.Parse(reserve.text) + ammoToAdd).ToString();
    }
}

/*
 * ApplyDamage subtracts the damage from the CharacterStats on the same object, which it requires,
 * and ignores the attacker and melee arguments. Awake sets Instance.
 */
using UnityEngine;

public class FPSPlayer : MonoBehaviour {

    public static FPSPlayer Instance;

    void Awake()
    {
        Instance = this;
    }
    public void ApplyDamage(float damage, Transform attacker, bool isMeleeDamage)
    {
        GetComponent<CharacterStats>().health -= damage;
    }
}

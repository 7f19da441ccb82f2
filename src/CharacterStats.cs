/*
 * Holds one float health, lowered by FPSPlayer.ApplyDamage and read by the state line and the
 * tests.
 */
using UnityEngine;

public class CharacterStats : MonoBehaviour {

    public float health;
}

/*
 * Holds the explosion object. ExplosionEffect moves it to the given position and switches it on,
 * and nothing here switches it off again. Awake sets Instance.
 */
using UnityEngine;

public class WeaponEffects : MonoBehaviour {

    public static WeaponEffects Instance;
    public GameObject Explosion;

    void Awake()
    {
        Instance = this;
    }
    public void ExplosionEffect(Vector3 position)
    {
        Explosion.transform.position = position;
        Explosion.SetActive(true);
    }
}

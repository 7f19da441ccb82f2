using UnityEngine;

public class AlliesBehavior : MonoBehaviour {

    public CharacterStats Target;

    /// <summary>
    /// Every ally whose collider lies within range of this one, itself included, targets the player.
    /// </summary>
    public void AlertEveryoneInsideRangeTowardsPlayer(float range, CharacterStats player)
    {
        Collider[] inRange = Physics.OverlapSphere(transform.position, range);
        for (int i = 0; i < inRange.Length; i++)
        {
            if (inRange[i].GetComponent<AlliesBehavior>())
            {
                inRange[i].GetComponent<AlliesBehavior>().Target = player;
            }
        }
    }
}

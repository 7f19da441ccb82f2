// Stand-in for the minimap asset's item: DestroyItem makes the item stop showing.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public void DestroyItem(bool inmediate)
    {
        enabled = false;
    }
}

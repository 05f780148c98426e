// Stand-in for the minimap asset: what the map follows, and items that can be taken off it.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
    public bool onMap = true;

    /// <summary>Takes the item off the map; its GameObject stays.</summary>
    public void DestroyItem(bool immediate) { onMap = false; }
}

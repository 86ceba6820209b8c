// Replacement for NGUI's NGUITools, which no registry serves: the one call the scripts use.
using UnityEngine;

public static class NGUITools
{
    // Adds a copy of prefab under parent with its local pose reset.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var figlio = Object.Instantiate(prefab, parent.transform.position, parent.transform.rotation);
        figlio.transform.parent = parent.transform;
        figlio.transform.localScale = new Vector3(1, 1, 1);
        return figlio;
    }
}

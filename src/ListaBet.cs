/*
 * GetChild walks this object and its descendants, inactive ones included, and returns the first
 * GameObject with that name, or null.
 */
using UnityEngine;

public class ListaBet : MonoBehaviour {

    public GameObject GetChild(string name)
    {
        Component[] ts = GetComponentsInChildren(typeof(Transform), true);
        foreach (Transform t in ts)
        {
            if (t.gameObject.name == name) return t.gameObject;
        }
        return null;
    }
}

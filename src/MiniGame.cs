/*
 * Starts a chest-picking round when the object is enabled and a luck level of 1 or more is set on
 * the bet manager. Level 1 picks the first prefab, level 2 the second, and 3 or more the third.
 * The chosen prefab is spawned as a child, given the prefab's pose, and its chests are shuffled
 * before the level is cleared. GetChild looks up descendants by name, and DisableAllChild switches
 * off every chest-opening component below this object.
 */
using UnityEngine;

public class MiniGame : MonoBehaviour {

    public GameObject cil;
    public GameObject temp;
    public GameObject tmp1;
    public GameObject tmp2;
    public GameObject tempextraction;
    public GameObject scelto;
    public GameObject[] minigames;
    public GestoreBet gestbet;
    public winsmanager winsman;
    public int cartaestratta;
    public int index1;
    public int index2;
    public int param;
    public int trovatino;
    public int trovatisi;
    // Use this for initialization

    private void OnEnable()
    {
        // With no luck set (it is reset below), no round starts and the one there stays as it is.
        if (gestbet.fortunavalue < 1) return;
        // Both counters start again at zero for each new round.
        trovatino = 0;
        trovatisi = 0;
        if (gestbet.fortunavalue == 1)
        {
            scelto = NGUITools.AddChild(this.gameObject, minigames[0]);
        }
        else if (gestbet.fortunavalue == 2)
        {
            scelto = NGUITools.AddChild(this.gameObject, minigames[1]);
        }
        else if (gestbet.fortunavalue >=3)
        {
           scelto = NGUITools.AddChild(this.gameObject, minigames[2]);
        }
        
        // The pose comes from the prefab chosen above: levels 3 and up share minigames[2].
        scelto.transform.position = minigames[System.Math.Min(gestbet.fortunavalue, 3) - 1].transform.position;
        scelto.transform.rotation = minigames[System.Math.Min(gestbet.fortunavalue, 3) - 1].transform.rotation;
        scelto.transform.localScale = minigames[System.Math.Min(gestbet.fortunavalue, 3) - 1].transform.localScale;
        mischia();
        gestbet.fortunavalue = 0;
    }

    // Update is called once per frame
    void Update () {
		
	}

    public GameObject GetChild(string name)
    {
        // The search includes inactive objects and this object's own Transform, and returns the
        // first match or null.
        Component[] ts = GetComponentsInChildren(typeof(Transform), true);
        foreach (Transform t in ts)
        {
            if (t.gameObject.name == name) return t.gameObject;
        }
        return null;
    }

    public void mischia()
    {
        for (int i = 0;i<50;i++)
        {
            // The integer overload excludes its maximum, so indices run 1 to 15; drawing the same
            // index twice swaps a chest with itself and changes nothing.
            index1 = UnityEngine.Random.Range(1, 16);
            index2 = UnityEngine.Random.Range(1, 16);
            tmp1 = scelto.GetComponent<ListaBet>().GetChild("forziere" + index1.ToString());
            tmp2 = scelto.GetComponent<ListaBet>().GetChild("forziere" + index2.ToString());
            
            // temp only holds a pose during the swap; scale is never swapped.
            temp.transform.position = tmp1.transform.position;
            temp.transform.rotation = tmp1.transform.rotation;
            tmp1.transform.position = tmp2.transform.position;
            tmp1.transform.rotation = tmp2.transform.rotation;

            tmp2.transform.position = temp.transform.position;
            tmp2.transform.rotation = temp.transform.rotation;
            // Swapping names keeps each name tied to its slot, so "forziere3" always names
            // whichever chest now stands in slot 3.
            string secondname = tmp1.name;
            tmp1.name = tmp2.name;
            tmp2.name = secondname;
        }
    }

    public void DisableAllChild()
    {
        // Inactive chests are included, so hidden ones are disabled too.
        Component[] childs = GetComponentsInChildren(typeof(opencest), true);
        foreach (opencest child in childs)
        {
            child.enabled = false;
        }
    }
}

/*
 * Handles a click on a chest in a minigame. It adds the object under the chest to one of two
 * counters on the MiniGame component of the minigame object's parent, then checks that level's
 * thresholds; if either is reached it adds an end screen under camrootcest and disables that
 * root's children. It then shows monete, sets the chest's "opened" animator flag and spawns a copy
 * of the effect at the chest.
 */
using UnityEngine;

public class opencest : MonoBehaviour
{
    public GameObject effect;
    public GameObject monete;
    public GameObject minigame;
    public GameObject endgame;
    public GameObject camrootcest;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnClick()
    {
        // A monete object named "Ono" increments trovatino and any other name increments
        // trovatisi; the counts only rise and are compared with ==, so a threshold fires on the
        // click that reaches it.
        if (monete.name == "Ono")
        {
            minigame.transform.parent.gameObject.GetComponent<MiniGame>().trovatino++;
        }
        else
        {
            minigame.transform.parent.gameObject.GetComponent<MiniGame>().trovatisi++;
        }

        // The level is picked by the exact name. For example, minigame-1 ends on the 5th trovatino
        // or 10th trovatisi. A name matching none of the three still counts and plays the effect,
        // but doesn't show monete or animate.
        if (minigame.name == "minigame-1")
        {
            if (minigame.transform.parent.gameObject.GetComponent<MiniGame>().trovatino == 5 || minigame.transform.parent.gameObject.GetComponent<MiniGame>().trovatisi == 10)
            {
                // The clone copies endgame's position, rotation and scale, so it appears where
                // endgame is placed.
                GameObject fineClone = NGUITools.AddChild(camrootcest, endgame);
                fineClone.transform.position = endgame.transform.position;
                fineClone.transform.rotation = endgame.transform.rotation;
                fineClone.transform.localScale = endgame.transform.localScale;
                // camrootcest must itself carry a MiniGame component, separate from the one
                // counted above.
                camrootcest.GetComponent<MiniGame>().DisableAllChild();
            }

            monete.SetActive(true);
            gameObject.GetComponent<Animator>().SetBool("opened", true);
        }
        else if (minigame.name == "minigame-2")
        {
            if (minigame.transform.parent.gameObject.GetComponent<MiniGame>().trovatino == 4 || minigame.transform.parent.gameObject.GetComponent<MiniGame>().trovatisi == 11)
            {
                GameObject fineClone = NGUITools.AddChild(camrootcest, endgame);
                fineClone.transform.position = endgame.transform.position;
                fineClone.transform.rotation = endgame.transform.rotation;
                fineClone.transform.localScale = endgame.transform.localScale;
                camrootcest.GetComponent<MiniGame>().DisableAllChild();
            }

            monete.SetActive(true);
            gameObject.GetComponent<Animator>().SetBool("opened", true);
        }
        else if (minigame.name == "minigame-3")
        {
            if (minigame.transform.parent.gameObject.GetComponent<MiniGame>().trovatino == 3 || minigame.transform.parent.gameObject.GetComponent<MiniGame>().trovatisi == 12)
            {
                GameObject fineClone = NGUITools.AddChild(camrootcest, endgame);
                fineClone.transform.position = endgame.transform.position;
                fineClone.transform.rotation = endgame.transform.rotation;
                fineClone.transform.localScale = endgame.transform.localScale;
                camrootcest.GetComponent<MiniGame>().DisableAllChild();
            }

            monete.SetActive(true);
            gameObject.GetComponent<Animator>().SetBool("opened", true);
        }


        // Runs on every click, including the one that ends the game.
        GameObject effettoClone = Instantiate(effect, gameObject.transform.position, gameObject.transform.rotation);
        effettoClone.SetActive(true);
    }
}

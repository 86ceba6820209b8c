/*
 * Builds the scene, sets fortunavalue from the first argument and activates the root. It then
 * clicks forziere1 to forziere15 in order, printing each coin name and both counters, and finally
 * whether GetChild finds "fine". Scena makes an inactive root with the MiniGame and three
 * templates of 15 chests, all sharing one effect, one end object and the root.
 */
using System;
using UnityEngine;

// Does the engine's part: builds the scene, turns the MiniGame object on, taps the chests.
MiniGame minigame = Scena.Costruisci();
// No argument gives level 1; non-numeric text makes int.Parse throw FormatException.
minigame.gestbet.fortunavalue = args.Length > 0 ? int.Parse(args[0]) : 1;
minigame.gameObject.SetActive(true);
for (int i = 1; i <= 15; i++)
{
    opencest cest = minigame.GetChild("forziere" + i).GetComponent<opencest>();
    if (!cest.enabled) break;
    cest.OnClick();
    Console.WriteLine("forziere" + i + ": " + cest.monete.name + ", trovatino " + minigame.trovatino + ", trovatisi " + minigame.trovatisi);
}
Console.WriteLine("fine: " + (minigame.GetChild("fine") != null));

public static class Scena
{
    // What the scene holds: camrootcest, off, and the three round templates.
    public static MiniGame Costruisci()
    {
        GameObject camrootcest = new GameObject("camrootcest");
        // The root starts inactive so that the later SetActive(true) is an off-to-on change, the
        // only case in which the stub calls OnEnable.
        camrootcest.SetActive(false);
        MiniGame minigame = camrootcest.AddComponent<MiniGame>();
        minigame.gestbet = new GameObject("gestorebet").AddComponent<GestoreBet>();
        minigame.temp = new GameObject("temp");
        GameObject effect = new GameObject("effetto");
        GameObject endgame = new GameObject("fine");
        endgame.transform.position = new Vector3(0, 5, 0);
        int[] ono = { 5, 4, 3 };
        minigame.minigames = new GameObject[3];
        for (int m = 0; m < 3; m++)
        {
            GameObject round = new GameObject("minigame-" + (m + 1));
            round.AddComponent<ListaBet>();
            round.transform.position = new Vector3(0, 0, m + 1);
            for (int i = 1; i <= 15; i++)
            {
                GameObject chest = new GameObject("forziere" + i);
                chest.transform.parent = round.transform;
                chest.transform.position = new Vector3(i, 0, m + 1);
                chest.AddComponent<Animator>();
                // Chests 1 to ono[m] hold Ono and the rest hold Moneta: template 2 has 4 Ono and
                // 11 Moneta.
                GameObject moneta = new GameObject(i <= ono[m] ? "Ono" : "Moneta");
                moneta.SetActive(false);
                moneta.transform.parent = chest.transform;
                opencest cest = chest.AddComponent<opencest>();
                // effect, endgame and camrootcest lie outside the round, so the stub's Instantiate
                // keeps copies pointing at these shared objects, while monete and minigame are
                // remapped into the copy.
                cest.effect = effect;
                cest.monete = moneta;
                cest.minigame = round;
                cest.endgame = endgame;
                cest.camrootcest = camrootcest;
            }
            minigame.minigames[m] = round;
        }
        return minigame;
    }
}

/*
 * Drives the Scena-built scene through MiniGame and opencest: Avvia sets the level and activates
 * the root, and Forzieri gathers every opencest under the MiniGame, inactive ones included. The
 * tests check which template a level copies and that the copy's chests are reordered but keep
 * their template positions. They also check lookup by name, the counters after single clicks, and
 * that the click reaching a template's count of Ono or Moneta chests adds "fine" and disables
 * every chest.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniGameTests
{
    static MiniGame Avvia(int livello)
    {
        MiniGame minigame = Scena.Costruisci();
        // The level is set before SetActive(true), the call at which the stub runs OnEnable.
        minigame.gestbet.fortunavalue = livello;
        minigame.gameObject.SetActive(true);
        return minigame;
    }

    static opencest[] Forzieri(MiniGame minigame) => minigame.GetComponentsInChildren(typeof(opencest), true).Cast<opencest>().ToArray();

    [Theory]
    [InlineData(2, 1)]
    [InlineData(4, 2)]
    public void AvviaIlRoundDelLivello(int livello, int modello)
    {
        MiniGame minigame = Avvia(livello);
        GameObject template = minigame.minigames[modello];
        Assert.Equal(template.name, minigame.scelto.name);
        Assert.Same(minigame.transform, minigame.scelto.transform.parent);
        Assert.Equal(template.transform.position, minigame.scelto.transform.position);
        Assert.Equal((0, 0, 0), (minigame.trovatino, minigame.trovatisi, minigame.gestbet.fortunavalue));
        GameObject round = minigame.scelto;
        // Turning the root off and on runs OnEnable again; the round chosen the first time must
        // stay.
        minigame.gameObject.SetActive(false);
        minigame.gameObject.SetActive(true);
        Assert.Same(round, minigame.scelto);
    }

    [Fact]
    public void MischiaIForzieri()
    {
        MiniGame minigame = Avvia(1);
        ListaBet template = minigame.minigames[0].GetComponent<ListaBet>();
        opencest[] cests = Forzieri(minigame);
        Assert.Equal(15, cests.Select(c => c.gameObject.name).Distinct().Count());
        Assert.NotEqual(Enumerable.Range(1, 15).Select(i => "forziere" + i), cests.Select(c => c.gameObject.name));
        // Each chest in the copy sits where its same-named template chest does.
        Assert.All(cests, c => Assert.Equal(template.GetChild(c.gameObject.name).transform.position, c.transform.position));
    }

    [Fact]
    public void TrovaUnFiglioPerNome()
    {
        MiniGame minigame = Avvia(1);
        ListaBet lista = minigame.scelto.GetComponent<ListaBet>();
        // Coin objects start inactive, so these lookups must include inactive children.
        Assert.False(minigame.GetChild("Ono").activeSelf);
        Assert.False(lista.GetChild("Moneta").activeSelf);
        Assert.Null(minigame.GetChild("forziere16"));
        Assert.Null(lista.GetChild("forziere16"));
    }

    [Fact]
    public void UnToccoApreIlForziere()
    {
        MiniGame minigame = Avvia(1);
        opencest ono = Forzieri(minigame).First(c => c.monete.name == "Ono");
        ono.OnClick();
        Assert.Equal((1, 0), (minigame.trovatino, minigame.trovatisi));
        Assert.True(ono.monete.activeSelf);
        Assert.True(ono.GetComponent<Animator>().GetBool("opened"));
        Forzieri(minigame).First(c => c.monete.name != "Ono").OnClick();
        Assert.Equal((1, 1), (minigame.trovatino, minigame.trovatisi));
    }

    [Theory]
    [InlineData(1, "Ono", 5)]
    [InlineData(1, "Moneta", 10)]
    [InlineData(2, "Ono", 4)]
    [InlineData(2, "Moneta", 11)]
    [InlineData(3, "Ono", 3)]
    [InlineData(3, "Moneta", 12)]
    public void IlToccoCheRaggiungeIlContoChiudeIlRound(int livello, string moneta, int conto)
    {
        MiniGame minigame = Avvia(livello);
        // The counts match Scena's ono table { 5, 4, 3 }: level 1 has 5 Ono chests and 15 - 5 = 10
        // Moneta chests.
        opencest[] cests = Forzieri(minigame).Where(c => c.monete.name == moneta).ToArray();
        Assert.Equal(conto, cests.Length);
        foreach (opencest cest in cests)
        {
            Assert.True(cest.enabled);
            // "fine" must not appear before the last matching click.
            Assert.Null(minigame.GetChild("fine"));
            cest.OnClick();
        }
        GameObject fine = minigame.GetChild("fine");
        Assert.Same(minigame.transform, fine.transform.parent);
        // The copy sits at endgame's position, which Scena sets to (0, 5, 0).
        Assert.Equal(cests[0].endgame.transform.position, fine.transform.position);
        Assert.All(Forzieri(minigame), c => Assert.False(c.enabled));
    }
}

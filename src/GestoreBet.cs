/*
 * Carries one integer, fortunavalue, set by Program and the tests.
 */
using UnityEngine;

public class GestoreBet : MonoBehaviour {

    public int fortunavalue;
}

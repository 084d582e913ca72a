/*
 * Handles a cell click in the two-player game. Tours chooses the mark, X when true and O when
 * false, and is flipped on each click. The mark goes onto the label and into GameManager1v1's
 * Tableau, and the game then shows the win screen or calls MajLibre.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boutons1v1 : MonoBehaviour
{
    public GameManager1v1 GM1;

    public void BoutonsPress()
    {
        if (GM1.Tours == true)
        {
            // The flag is flipped before the move is placed, so the next click plays the other
            // mark even when this move ends the game.
            GM1.Tours = !GM1.Tours;

            transform.Find("Text").GetComponent<Text>().text = "X";

            // The cell index comes from the GameObject's name, which must be a number from 0 to 8.
            int numeroBouton = int.Parse(gameObject.name);

            GM1.Tableau[numeroBouton] = "X";

            if (GM1.Verif("X"))
            {
                GM1.ShowCanvas("X");
            }
            else
            {
                GM1.MajLibre();
            }
        }
        else
        {
            GM1.Tours = !GM1.Tours;
            transform.Find("Text").GetComponent<Text>().text = "O";

            int numeroBouton = int.Parse(gameObject.name);

            GM1.Tableau[numeroBouton] = "O";

            if (GM1.Verif("O"))
            {
                GM1.ShowCanvas("O");
            }
            else
            {
                GM1.MajLibre();
            }
        }
    }
    /// <summary>
    /// Re-reads the theme each frame so the label colour tracks a theme switch.
    /// </summary>
    void Update()
    {
        if (GameObject.Find("ThemeManager").GetComponent<Themes>().isDarkTheme == true)
        {
            transform.Find("Text").GetComponent<Text>().color = Color.white;
        }
        else
        {
            transform.Find("Text").GetComponent<Text>().color = Color.black;
        }
    }
}

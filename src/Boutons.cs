/*
 * Handles a click on a cell in the game against the computer: it writes X on the label and into
 * GameManager's Tableau, then shows the win screen or lets the computer answer.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boutons : MonoBehaviour
{
    public GameManager GM;

    public void Selec()
    {

        transform.Find("Text").GetComponent<Text>().text = "X";

        // The button's GameObject must be named with its cell index, 0 to 8; int.Parse throws
        // otherwise.
        int numeroBouton = int.Parse(gameObject.name);

        GM.Tableau[numeroBouton] = "X";

        if (GM.Verif("X"))
        {
            GM.ShowCanvas("X");
        }
        else
        {
            GM.CPU();
        }
    }
    /// <summary>
    /// Polls the ThemeManager every frame so the mark's colour follows the current theme.
    /// </summary>
    void Update()
    {
        if(GameObject.Find("ThemeManager").GetComponent<Themes>().isDarkTheme == true)
        {
            transform.Find("Text").GetComponent<Text>().color = Color.white;
        }
        else
        {
            transform.Find("Text").GetComponent<Text>().color = Color.black;
        }
    }
}

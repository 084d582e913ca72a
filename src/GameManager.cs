/*
 * Runs the game against the computer. Tableau holds the nine cells and is shared with the button
 * scripts, which write X into it, and Choix lists the free cells. After the player moves, CPU asks
 * AI for an O cell, shows it, stores it and disables its button, then checks for a win or a full
 * board. ShowCanvas (win) and MajChoix (draw) both fill in the same game-over canvas with
 * localized text and the theme colour.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class GameManager : MonoBehaviour
{
    public GameObject CanvasGameOver;
    public GameObject PanelGameOver;

    public Font ArialBoldUnicode;

    /// <summary>
    /// Free cells are compared with string.Empty, so each element must hold the empty string, not
    /// null, to count as free.
    /// </summary>
    public string[] Tableau = new string[9];

    public List<int> Choix = new List<int>();

    /// <summary>
    /// Reused on every turn; it keeps a reference to Tableau after each call.
    /// </summary>
    AI ai = new AI();

    public void CPU()
    {
        // Refreshing first catches a board the player just filled: MajChoix then shows the draw
        // screen, and the empty list keeps the AI from being asked for a move.
        MajChoix();
        if (Choix.Count == 0)
        {
            return;
        }

        //send current list to the Ai
        int coup = ai.MeilleurMove("O", Tableau);

        // The button is found by its name, the index as text. AI may have left an X in
        // Tableau[coup] while testing a block, and the next line overwrites it with O.
        GameObject.Find(coup.ToString()).transform.Find("Text").GetComponent<Text>().text = "O";

        Tableau[coup] = "O";

        // Disabling the button stops a later click from overwriting the computer's mark.
        GameObject.Find(coup.ToString()).GetComponent<Button>().interactable = false;

        if (Verif("O"))
        {
            ShowCanvas("O");
        }
        else
        {
            // Without a win, MajChoix rebuilds the list, or shows the draw screen if this O filled
            // the last cell.
            MajChoix();
        }
    }

    void MajChoix()
    {
        Choix.Clear();
        for (int i = 0; i < Tableau.Length; i++)
        {
            if (Tableau[i] == string.Empty)
            {
                Choix.Add(i);
            }
        }

        if (Choix.Count == 0)
        {
            // The English text is written first and only French or Japanese systems override it,
            // so every other language keeps English.
            CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().text = "Game Over, nobody won.";
            CanvasGameOver.SetActive(true);
            if (Application.systemLanguage == SystemLanguage.French)
            {
                CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().text = "Match nul.";
                CanvasGameOver.transform.Find("Panel").transform.Find("ButtonReplay").transform.Find("Text").GetComponent<Text>().text = "Rejouer";
            }

            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                CanvasGameOver.transform.Find("Panel").transform.Find("ButtonReplay").transform.Find("Text").GetComponent<Text>().font = ArialBoldUnicode;
                CanvasGameOver.transform.Find("Panel").transform.Find("ButtonMenu").transform.Find("Text").GetComponent<Text>().font = ArialBoldUnicode;

                CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().font = ArialBoldUnicode;

                CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().text = "ゲームオーバー　引き分け！";
                CanvasGameOver.transform.Find("Panel").transform.Find("ButtonReplay").transform.Find("Text").GetComponent<Text>().text = "もう一度プレイ";
                CanvasGameOver.transform.Find("Panel").transform.Find("ButtonMenu").transform.Find("Text").GetComponent<Text>().text = "メニューに戻る";
            }
            // The theme flag is read from the object named ThemeManager that MainMenu creates.
            if(GameObject.Find("ThemeManager").GetComponent<Themes>().isDarkTheme == true)
            {
                CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().color = Color.white;
            }
            else
            {
                CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().color = Color.black;
            }
            return;
        }
    }

    public bool Verif(string player)
    {
        // Checks rows, both diagonals, then columns; for example O at 2, 5 and 8 passes through
        // the last column test.
        if (Tableau[0] == player && Tableau[1] == player && Tableau[2] == player ||
                Tableau[3] == player && Tableau[4] == player && Tableau[5] == player ||
                Tableau[6] == player && Tableau[7] == player && Tableau[8] == player ||
                Tableau[0] == player && Tableau[4] == player && Tableau[8] == player ||
                Tableau[2] == player && Tableau[4] == player && Tableau[6] == player ||
                Tableau[0] == player && Tableau[3] == player && Tableau[6] == player ||
                Tableau[1] == player && Tableau[4] == player && Tableau[7] == player ||
                Tableau[2] == player && Tableau[5] == player && Tableau[8] == player)
        {
            // Victoire
            return true;
        }

        return false;
    }

    public void ShowCanvas(string winner)
    {
        // The winner mark is inserted as given: "O" gives "Player O win !" on an English system.
        CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().text = "Player " + winner + " win !";
        CanvasGameOver.SetActive(true);
        if (Application.systemLanguage == SystemLanguage.French)
        {
            CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().text = "Le joueur " + winner + " a gagner";
            CanvasGameOver.transform.Find("Panel").transform.Find("ButtonReplay").transform.Find("Text").GetComponent<Text>().text = "Rejouer";
        }
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {  
            CanvasGameOver.SetActive(true);

            CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().font = ArialBoldUnicode;

            CanvasGameOver.transform.Find("Panel").transform.Find("ButtonReplay").transform.Find("Text").GetComponent<Text>().font = ArialBoldUnicode;
            CanvasGameOver.transform.Find("Panel").transform.Find("ButtonMenu").transform.Find("Text").GetComponent<Text>().font = ArialBoldUnicode;

            CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().text = "プレイヤー" + winner + "の勝利！";
            CanvasGameOver.transform.Find("Panel").transform.Find("ButtonReplay").transform.Find("Text").GetComponent<Text>().text = "もう一度プレイ";
            CanvasGameOver.transform.Find("Panel").transform.Find("ButtonMenu").transform.Find("Text").GetComponent<Text>().text = "メニューに戻る";
        }
        // Only the message text is recoloured; the buttons keep their colours.
        if (GameObject.Find("ThemeManager").GetComponent<Themes>().isDarkTheme == true)
        {
            CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().color = Color.white;
        }
        else
        {
            CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().color = Color.black;
        }
    }
}

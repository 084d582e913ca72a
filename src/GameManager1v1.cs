/*
 * Runs the end-of-game checks for a two-player tic-tac-toe board held as nine strings, and shows
 * the game-over canvas. Verif tests one player's mark against the eight winning lines. ShowCanvas
 * writes a winner message into the canvas and shows it. MajLibre rebuilds the list of empty cells
 * and shows a draw message when none remain. Both display methods localise the labels for French
 * and Japanese, colour the message from the ThemeManager's Themes component, and find each label
 * by name under a child called "Panel", so those names must match the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager1v1 : MonoBehaviour
{
    public GameObject CanvasGameOver;
    public Font ArialBoldUnicode;
    /// <summary>
    /// Cells run row by row: 0-2 is the top row, 3-5 the middle and 6-8 the bottom, as the lines in
    /// Verif show. MajLibre counts a cell as free only when it equals string.Empty.
    /// </summary>
    public string[] Tableau = new string[9];
    public bool Tours = true;
    /// <summary>
    /// Indices of the free cells. Each MajLibre call clears and refills it.
    /// </summary>
    public List<int> libre = new List<int>();

    /// <summary>
    /// Returns true when player holds all three cells of any row, diagonal or column. Each triple
    /// is tested as a unit because &amp;&amp; binds tighter than ||. Example: marks at 2, 4 and 6
    /// match the second diagonal.
    /// </summary>
    public bool Verif(string player)
    {
        // Lignes
        if (Tableau[0] == player && Tableau[1] == player && Tableau[2] == player || Tableau[3] == player && Tableau[4] == player && Tableau[5] == player || Tableau[6] == player && Tableau[7] == player && Tableau[8] == player)
        {
            return true;
        }
        // Diagonales
        else if (Tableau[0] == player && Tableau[4] == player && Tableau[8] == player || Tableau[2] == player && Tableau[4] == player && Tableau[6] == player)
        {
            return true;
        }
        // Colonnes
        else if (Tableau[0] == player && Tableau[3] == player && Tableau[6] == player || Tableau[1] == player && Tableau[4] == player && Tableau[7] == player || Tableau[2] == player && Tableau[5] == player && Tableau[8] == player)
        {
            return true;
        }
        return false;
    }

    public void ShowCanvas(string winner)
    {
        // The English text is written first. The language branches overwrite it, so any other
        // system language keeps English.
        this.CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().text = "Player " + winner + " win !";
        this.CanvasGameOver.SetActive(true);
        // French replaces the message and the replay label only. The menu button keeps its
        // existing label.
        if (Application.systemLanguage == SystemLanguage.French)
        {
            this.CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().text = "Le joueur " + winner + " à gagner !";
            this.CanvasGameOver.transform.Find("Panel").transform.Find("ButtonReplay").transform.Find("Text").GetComponent<Text>().text = "Rejouer";
        }
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            // The font is set to ArialBoldUnicode on all three labels before Japanese text is
            // written into them.
            this.CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().font = ArialBoldUnicode;
            this.CanvasGameOver.transform.Find("Panel").transform.Find("ButtonReplay").transform.Find("Text").GetComponent<Text>().font = ArialBoldUnicode;
            this.CanvasGameOver.transform.Find("Panel").transform.Find("ButtonMenu").transform.Find("Text").GetComponent<Text>().font = ArialBoldUnicode;
            this.CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().text = "プレイヤー" + winner + "の勝利！";
            this.CanvasGameOver.transform.Find("Panel").transform.Find("ButtonReplay").transform.Find("Text").GetComponent<Text>().text = "もう一度プレイ";
            this.CanvasGameOver.transform.Find("Panel").transform.Find("ButtonMenu").transform.Find("Text").GetComponent<Text>().text = "メニューに戻る";
        }
        // A scene object named ThemeManager with a Themes component must exist. GameObject.Find
        // returns null when none does, and this call would then throw.
        if (GameObject.Find("ThemeManager").GetComponent<Themes>().isDarkTheme)
        {
            this.CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().color = Color.white;
        }
        else
        {
            this.CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().color = Color.black;
        }
    }

    /// <summary>
    /// Scans all nine cells, so libre ends up holding the empty indices in ascending order.
    /// Example: if cells 1 and 7 are empty, libre becomes [1, 7].
    /// </summary>
    public void MajLibre()
    {
        libre.Clear();
        for (int i = 0; i < Tableau.Length; i++)
        {
            if (Tableau[i] == string.Empty)
            {
                libre.Add(i);
            }
        }
        // No call to Verif is made here, so a full board is reported as a draw whatever its last
        // move was.
        if (libre.Count == 0)
        {
            this.CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().text = "Game Over, nobody won.";
            this.CanvasGameOver.SetActive(true);
            if (Application.systemLanguage == SystemLanguage.French)
            {
                this.CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().text = "Match nul.";
                this.CanvasGameOver.transform.Find("Panel").transform.Find("ButtonReplay").transform.Find("Text").GetComponent<Text>().text = "Rejouer";
            }
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                this.CanvasGameOver.transform.Find("Panel").transform.Find("ButtonReplay").transform.Find("Text").GetComponent<Text>().font = ArialBoldUnicode;
                this.CanvasGameOver.transform.Find("Panel").transform.Find("ButtonMenu").transform.Find("Text").GetComponent<Text>().font = ArialBoldUnicode;
                this.CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().font = ArialBoldUnicode;
                this.CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().text = "ゲームオーバー\u3000引き分け！";
                this.CanvasGameOver.transform.Find("Panel").transform.Find("ButtonReplay").transform.Find("Text").GetComponent<Text>().text = "もう一度プレイ";
                this.CanvasGameOver.transform.Find("Panel").transform.Find("ButtonMenu").transform.Find("Text").GetComponent<Text>().text = "メニューに戻る";
            }
            // The message colour follows the same theme rule as in ShowCanvas.
            if (GameObject.Find("ThemeManager").GetComponent<Themes>().isDarkTheme)
            {
                this.CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().color = Color.white;
            }
            else
            {
                this.CanvasGameOver.transform.Find("Panel").transform.Find("TextGameOver").GetComponent<Text>().color = Color.black;
            }
        }
    }
}

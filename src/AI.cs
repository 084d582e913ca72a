/*
 * Picks the computer's cell on a 3x3 board stored as nine strings in row-major order, where a free
 * cell holds string.Empty. MeilleurMove tries moves on the board in three passes. First it looks
 * for a cell that wins for the given player, then for one that would win for the opponent so it
 * can be blocked, and otherwise it takes a random free cell. VerifCoups reads the same stored
 * board.
 */
using System.Collections.Generic;
using UnityEngine;

public class AI
{
    /// <summary>
    /// Holds the caller's array itself, so trial marks are written onto the caller's board.
    /// </summary>
    private string[] tableau;

    List<int> choix = new List<int>();

    public AI()
    {

    }

    public int MeilleurMove(string player, string[] matrix)
    {
        tableau = matrix;
        choix.Clear();
        for (int i = 0; i < tableau.Length; i++)
        {
            if (tableau[i] == string.Empty)
            {
                // Each free cell is collected during the win search, so if no winning move exists
                // choix ends up listing every free cell for the random fallback.
                choix.Add(i);
                tableau[i] = player;

                if (VerifCoups(player))
                {
                    return i;
                }
                else
                {
                    // The trial mark is undone so later tests and the caller see the board
                    // unchanged; a returned winning or blocking cell keeps its trial mark.
                    tableau[i] = string.Empty;
                }
            }
        }

        string otherPlayer = "X";
        if (player == "X")
        {
            otherPlayer = "O";
        }

        for (int i = 0; i < tableau.Length; i++)
        {
            if (tableau[i] == string.Empty)
            {
                tableau[i] = otherPlayer;
                if (VerifCoups(otherPlayer))
                {
                    return i;
                }
                else
                {
                    tableau[i] = string.Empty;
                }
            }
        }

        // Integer Random.Range excludes the upper bound: for free cells {1,5,7} it picks index 0,
        // 1 or 2. At least one free cell is required, which CPU checks first.
        return choix[Random.Range(0, choix.Count)];
    }

    public bool VerifCoups(string player)
    {
        // Tests the eight lines: rows 0-1-2, 3-4-5, 6-7-8, diagonals 0-4-8 and 2-4-6, then
        // columns.
        if (tableau[0] == player && tableau[1] == player && tableau[2] == player ||
                tableau[3] == player && tableau[4] == player && tableau[5] == player ||
                tableau[6] == player && tableau[7] == player && tableau[8] == player ||
                tableau[0] == player && tableau[4] == player && tableau[8] == player ||
                tableau[2] == player && tableau[4] == player && tableau[6] == player ||
                tableau[0] == player && tableau[3] == player && tableau[6] == player ||
                tableau[1] == player && tableau[4] == player && tableau[7] == player ||
                tableau[2] == player && tableau[5] == player && tableau[8] == player)
        {
            return true;
        }
        return false;
    }

}

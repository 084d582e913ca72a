/*
 * Plays whole games end to end through the same commands the console example takes. Each test
 * restarts the engine with a chosen LANG, clicks objects by name with a second of frames after
 * each click, and checks labels, scene index, theme colours, panel states and board arrays. The
 * engine's state is static, and Scenes.Demarrer rebuilds it from scene 0, so each test starts from
 * the menu whatever ran before it. Some tests overwrite the one-player board array to reach a set
 * position before one click, which leaves the cell labels as they were.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The jobs, from the menu as the game starts, through the example's scenes and clicks.
/// </summary>
public class JeuTests
{
    static void Demarrer(string lang = "en_US.UTF-8")
    {
        // LANG must be set before the menu loads: Application.systemLanguage reads it at each
        // call, taking a "fr" or "ja" prefix as French or Japanese and anything else as English.
        Environment.SetEnvironmentVariable("LANG", lang);
        Scenes.Demarrer();
        // One second is 50 frames of 0.02 s, so every menu script has run Start and Update before
        // the first assertion.
        Program.Attendre(1);
    }

    /// <summary>
    /// Each click followed by one second of frames, as the example runs them.
    /// </summary>
    static void Cliquer(string noms)
    {
        // Names are split on single spaces, so cell clicks and button clicks can mix in one
        // string. A click that finds no active, interactable button only prints a line, and the
        // assertions after it catch the miss.
        foreach (string nom in noms.Split(' '))
        {
            Program.Commande("click " + nom);
            Program.Attendre(1);
        }
    }

    static Text Label(string nom)
    {
        GameObject objet = GameObject.Find(nom);
        // A plain label carries its own Text, while a button keeps its label in the child "Text",
        // found whether active or not. If no active object has the name, Find returns null and the
        // test fails on the dereference.
        return objet.GetComponent<Text>() ?? objet.transform.Find("Text").GetComponent<Text>();
    }

    static bool IsOK(string panel)
    {
        // GetBool gives false when isOK was never set, so a closed panel and an untouched one read
        // the same.
        return GameObject.Find(panel).GetComponent<Animator>().GetBool("isOK");
    }

    static int Scene => SceneManager.GetActiveScene().buildIndex;

    static GameManager Plateau(params string[] tableau)
    {
        // Only scene 1 has a GameManager, and in scene 2 GetComponent returns null. The new array
        // replaces the board's values but not the cell labels or interactable flags, so the next
        // click must be on a cell that is empty in the given board.
        GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        gm.Tableau = tableau;
        return gm;
    }

    [Fact]
    public void Menu_UnSeulThemeManager_GardeEntreLesScenes()
    {
        Demarrer();
        Themes themes = GameObject.Find("ThemeManager").GetComponent<Themes>();
        Assert.Equal("VS Bot", Label("Button1P").text);

        // X plays 0, 1 and 2 and O plays 3 and 4, so X wins the top row. The menu then loads
        // again, and the ThemeManager kept by DontDestroyOnLoad must not be joined by a second
        // one.
        Cliquer("Button2P 0 3 1 4 2 ButtonMenu");

        Assert.Equal(0, Scene);
        Assert.Same(themes, Assert.Single(Object.FindObjectsOfType<Themes>()));
    }

    [Fact]
    public void Menu_EnFrancais_EtFinContreOrdinateur()
    {
        Demarrer("fr_FR.UTF-8");
        Assert.Equal("VS Robot", Label("Button1P").text);
        Assert.Equal("Thèmes:", Label("TextThemes").text);
        Assert.Equal("Thème Sombre", GameObject.Find("Dropdown").GetComponent<Dropdown>().options[1].text);
        Assert.Equal("Thème Clair", Label("Label").text);

        Cliquer("Button1P");
        // X holds 0 and 1 with O on 3 and 4, so clicking 2 gives X the top row before the computer
        // can answer.
        Plateau("X", "X", "", "O", "O", "", "", "", "");
        Cliquer("2");

        Assert.Equal("Le joueur X a gagner", Label("TextGameOver").text);
        Assert.Equal("Rejouer", Label("ButtonReplay").text);
    }

    [Fact]
    public void Menu_EnJaponais_EtMatchNulADeux()
    {
        Demarrer("ja_JP.UTF-8");
        Assert.Equal("プレイヤーと対戦", Label("Button2P").text);
        Assert.Equal(26, Label("Button2P").fontSize);
        Assert.Equal("ArialBoldUnicode", Label("ButtonCredits").font.name);
        Program.Commande("choose 1");

        // The moves fill the board X O X / X O O / O X X, with no line for either player: a draw.
        Cliquer("Button2P 0 1 2 4 3 5 7 6 8");

        Assert.Equal("ゲームオーバー\u3000引き分け！", Label("TextGameOver").text);
        Assert.Equal("ArialBoldUnicode", Label("ButtonMenu").font.name);

        // Back at the menu, the dark theme chosen before is still the option shown.
        Cliquer("ButtonMenu");
        Assert.Equal(1, GameObject.Find("Dropdown").GetComponent<Dropdown>().value);
        Assert.Equal("ダークテーマ", Label("Label").text);
    }

    [Fact]
    public void Options_OuvreEtFermeLePanneau()
    {
        Demarrer();
        Cliquer("ButtonOption");
        Assert.True(IsOK("OptionsPanel"));
        Cliquer("ButtonBack");
        Assert.False(IsOK("OptionsPanel"));
    }

    [Fact]
    public void Theme_SombreTientDansLesScenes_PuisClair()
    {
        Demarrer();
        // The value setter fires onValueChanged at once, and the next second of frames lets
        // Themes.Update paint the background black.
        Program.Commande("choose 1");
        Program.Attendre(1);
        Assert.Equal(Color.black, Camera.main.backgroundColor);
        Assert.Equal(Color.white, Label("Button1P").color);

        // The game scene has its own camera, and it turns black too because the ThemeManager
        // survives the load and sets Camera.main each frame.
        Cliquer("Button2P 0 3 1 4");
        Assert.Equal(Color.black, Camera.main.backgroundColor);
        Assert.Equal(Color.white, Label("0").color);
        Cliquer("2");
        Assert.Equal(Color.white, Label("TextGameOver").color);

        Cliquer("ButtonMenu");
        Assert.Equal(1, GameObject.Find("Dropdown").GetComponent<Dropdown>().value);
        Assert.Equal(Color.white, Label("TextThemes").color);
        Assert.Equal(Color.black, Camera.main.backgroundColor);

        // Going back to 0 changes the value, so onValueChanged fires and the light colours return.
        Program.Commande("choose 0");
        Program.Attendre(1);
        Assert.Equal(Color.black, Label("TextThemes").color);
        Assert.Equal(Color.white, Camera.main.backgroundColor);
    }

    [Fact]
    public void Credits_OuvreLesLiensEtFerme()
    {
        Demarrer();
        Cliquer("ButtonCredits");
        Assert.True(IsOK("CreditsPanel"));

        StringWriter sortie = new StringWriter();
        TextWriter console = Console.Out;
        // Application.OpenURL only prints a line, so the console goes to a StringWriter for the
        // three clicks and is put back before the assertions.
        Console.SetOut(sortie);
        Cliquer("ButtonVitaDB ButtonGithub ButtonLinktree");
        Console.SetOut(console);
        // The count runs over all output lines, so the three clicks together must print exactly
        // three OpenURL lines with an https address.
        Assert.Equal(3, sortie.ToString().Split('\n').Count(l => l.StartsWith("OpenURL https://")));

        Cliquer("ButtonBack2");
        Assert.False(IsOK("CreditsPanel"));
    }

    [Theory]
    [InlineData("Button1P", 1)]
    [InlineData("Button2P", 2)]
    public void Lancement_TransitionPuisScene(string bouton, int scene)
    {
        Demarrer();
        // No frames run after this click, so the transition panel must already be active when the
        // handler returns.
        Program.Commande("click " + bouton);
        Assert.NotNull(GameObject.Find("TransiPanel"));
        // 0.2 s is 10 frames; the scene has not changed after the first 10 and has changed after
        // 10 more.
        Program.Attendre(0.2);
        Assert.Equal(0, Scene);

        Program.Attendre(0.2);
        Assert.Equal(scene, Scene);
        Assert.NotNull(GameObject.Find("TransitionPanel"));
        // 20 more frames after the load, the game scene's transition panel is inactive, so Find no
        // longer sees it.
        Program.Attendre(0.4);
        Assert.Null(GameObject.Find("TransitionPanel"));
    }

    [Fact]
    public void ContreOrdinateur_RepondParUnO_EtDesactiveSaCase()
    {
        Demarrer();
        Cliquer("Button1P 4");

        GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        // One move each leaves seven of nine cells empty. The Scenes listener disables cell 4; the
        // O cell was never clicked, so the test expects the game code to disable it.
        int o = Array.IndexOf(gm.Tableau, "O");
        Assert.Equal("X", gm.Tableau[4]);
        Assert.Equal(7, gm.Tableau.Count(c => c == ""));
        Assert.Equal("O", Label(o.ToString()).text);
        Assert.False(GameObject.Find(o.ToString()).GetComponent<Button>().interactable);
        Assert.False(GameObject.Find("4").GetComponent<Button>().interactable);
    }

    /// <summary>
    /// From set boards: the computer wins before it blocks, X's win stops the game, and the last
    /// free cell ends it in a draw.
    /// </summary>
    [Fact]
    public void ContreOrdinateur_VictoireBlocageEtMatchNul()
    {
        Demarrer();
        Cliquer("Button1P");
        // O can finish 0-1-2 and X threatens 3-4-5; after X plays 8, the computer takes 2 and
        // wins, leaving 5 empty.
        GameManager gm = Plateau("O", "O", "", "X", "X", "", "", "", "");
        Cliquer("8");
        Assert.Equal("Player O win !", Label("TextGameOver").text);
        Assert.Equal(new[] { "O", "", "O" }, new[] { gm.Tableau[2], gm.Tableau[5], Label("2").text });

        Cliquer("ButtonReplay");
        // Replay reloads scene 1, so the board is set again. X at 1 completes 0-1-2, and the game
        // stops before a third O is placed.
        gm = Plateau("X", "", "X", "O", "O", "", "", "", "");
        Cliquer("1");
        Assert.Equal("Player X win !", Label("TextGameOver").text);
        Assert.Equal(2, gm.Tableau.Count(c => c == "O"));

        Cliquer("ButtonReplay");
        // Only cell 8 is free, and X filling it makes no line because 0-4-8, 2-5-8 and 6-7-8 each
        // hold an O, so the game ends in a draw.
        Plateau("X", "O", "X", "X", "O", "O", "O", "X", "");
        Cliquer("8");
        Assert.Equal("Game Over, nobody won.", Label("TextGameOver").text);
    }

    /// <summary>
    /// X first, then each in turn: a row, a column, a diagonal, the draw on the last cell, and a
    /// win on the last cell that is no draw.
    /// </summary>
    [Theory]
    [InlineData("0 3 1 4 2", "Player X win !")]
    [InlineData("0 1 3 4 6", "Player X win !")]
    [InlineData("1 0 2 4 3 8", "Player O win !")]
    [InlineData("0 1 2 4 3 5 7 6 8", "Game Over, nobody won.")]
    [InlineData("0 1 2 3 4 6 5 7 8", "Player X win !")]
    public void DeuxJoueurs_FinDePartie(string coups, string fin)
    {
        // Moves alternate from X. In the last case X fills the board with 0, 4 and 8, so a win on
        // the ninth move must be reported instead of a draw.
        Demarrer();
        Cliquer("Button2P " + coups);
        Assert.Equal(fin, Label("TextGameOver").text);
    }

    [Fact]
    public void FinDePartie_RejouerVideLePlateau_PuisMenu()
    {
        Demarrer();
        Cliquer("Button2P 0 3 1 4 2 ButtonReplay");
        Assert.Equal(2, Scene);
        // Replay rebuilds scene 2 from its builder, so the end canvas is inactive again and every
        // cell is empty and interactable.
        Assert.Null(GameObject.Find("CanvasGameOver"));
        Assert.All(Object.FindObjectsOfType<Boutons1v1>(), b => Assert.Equal("", Label(b.gameObject.name).text));
        Assert.All(GameObject.Find("GameManager").GetComponent<GameManager1v1>().Tableau, c => Assert.Equal("", c));
        Assert.All(Object.FindObjectsOfType<Button>(), b => Assert.True(b.interactable));

        Cliquer("0 3 1 4 2");
        Assert.Equal("Player X win !", Label("TextGameOver").text);
        Cliquer("ButtonMenu");
        Assert.Equal(0, Scene);
    }
}

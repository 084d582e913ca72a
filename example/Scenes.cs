/*
 * Builds each scene of the game in code, as builders that Engine.Start keeps by build index and
 * that Charger runs after it destroys the previous scene's objects. Every new object starts as a
 * root of the loaded scene, and Objet moves it under a parent, after which it is reached only
 * through the tree. Menu and Jeu create objects under the exact names that the scripts, Program
 * and the tests look up with GameObject.Find. They add the components whose fields the scripts
 * read and wire each button's onClick to a script method, so a typed click runs the same handler a
 * real one would.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build list, in place of the engine's scene files: each scene holds just the objects, names,
/// components, field values and click wiring that the scripts look up or need.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Starts the game at scene 0: the menu; 1 is the game against the computer, 2 the two-player
    /// game, as MainMenu and endGameMenu count them.
    /// </summary>
    public static void Demarrer()
    {
        // Index 1 builds the one-player board with GameManager and Boutons, and index 2 the
        // two-player one with GameManager1v1 and Boutons1v1. After a builder runs, Charger turns
        // public string fields and string array entries left null into "".
        Engine.Start(Menu, () => Jeu(false), () => Jeu(true));
    }

    static void Menu()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        menu.ThemeManagerFormAssets = new GameObject("ThemeManager");
        menu.ThemeManagerFormAssets.AddComponent<Themes>();
        // Taking the ThemeManager off the scene list keeps it out of FindObjectsOfType,
        // GameObject.Find and the frame loop, so its Themes script neither starts nor updates; it
        // stays reachable only through the menu's field.
        Engine.Prefab(menu.ThemeManagerFormAssets);
        menu.ArialBoldUnicode = new Font { name = "ArialBoldUnicode" };

        Bouton("Button1P", "VS Bot", null).onClick.AddListener(menu.vsBotButton);
        Bouton("Button2P", "VS Player", null).onClick.AddListener(menu.vsPlayerButton);
        Bouton("ButtonOption", "Options", null).onClick.AddListener(menu.OptionButton);
        Bouton("ButtonCredits", "Credits", null).onClick.AddListener(menu.CreditsButton);

        menu.OptionsPanel = Objet("OptionsPanel", null);
        Transform options = menu.OptionsPanel.transform;
        // Each panel needs an Animator because Program and the tests read its state from the
        // "isOK" bool, and GetBool gives false until something sets it.
        options.gameObject.AddComponent<Animator>();
        Label("TextOptions", "Options", options);
        Label("TextThemes", "Themes:", options);
        Dropdown dropdown = Objet("Dropdown", options).AddComponent<Dropdown>();
        // The caption is set by hand because the options are added afterwards, and the Dropdown
        // copies an option into its caption only through RefreshShownValue or a change of value.
        dropdown.captionText = Label("Label", "Light Theme", dropdown.transform);
        menu.DropdownItemLabel = Label("Item Label", "", dropdown.transform).gameObject;
        // Once inactive, the item label is skipped by FindObjectsOfType and GameObject.Find, so
        // recolouring and the printout pass it by, and the menu keeps it through its field.
        menu.DropdownItemLabel.SetActive(false);
        dropdown.options.Add(new Dropdown.OptionData { text = "Light Theme" });
        dropdown.options.Add(new Dropdown.OptionData { text = "Dark Theme" });
        // Option 0 is light and 1 is dark; the value setter fires only on a change, so choosing 0
        // at the start does nothing.
        dropdown.onValueChanged.AddListener(menu.dropDown);
        Bouton("ButtonBack", "Back", options).onClick.AddListener(menu.OptionBackButton);

        menu.CreditsPanel = Objet("CreditsPanel", null);
        Transform credits = menu.CreditsPanel.transform;
        credits.gameObject.AddComponent<Animator>();
        Label("TextCredits", "Credits", credits);
        Label("TextCredits2", "Game by Alex Martin (Twitter @alexmartin_dev)\n\n\n\nJapanese translation by Yuki Tanaka\n(Twitter @yukitanaka_tr2 & @yukitanaka_tr)\n\n\n", credits);
        Bouton("ButtonBack2", "Back", credits).onClick.AddListener(menu.CreditsBackButton);
        Bouton("ButtonVitaDB", "VitaDB", credits).onClick.AddListener(menu.VitaDBlink);
        Bouton("ButtonGithub", "GitHub", credits).onClick.AddListener(menu.GithubLink);
        Bouton("ButtonLinktree", "Linktree", credits).onClick.AddListener(menu.LinktreeLink);

        menu.TransiPanel = Objet("TransiPanel", null);
        // The transition panel starts inactive, so GameObject.Find misses it until something sets
        // it active.
        menu.TransiPanel.SetActive(false);
    }

    /// <summary>
    /// A game scene: the board's nine buttons "0" to "8", the end screen, inactive, and the
    /// transition panel that hides itself.
    /// </summary>
    static void Jeu(bool deuxJoueurs)
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        GameObject manager = new GameObject("GameManager");
        GameObject canvas = new GameObject("CanvasGameOver");
        endGameMenu fin = canvas.AddComponent<endGameMenu>();
        Transform panel = Objet("Panel", canvas.transform).transform;
        Label("TextGameOver", "", panel);
        Bouton("ButtonReplay", "Replay", panel).onClick.AddListener(fin.ReplayButton);
        Bouton("ButtonMenu", "Menu", panel).onClick.AddListener(fin.MenuButton);
        // activeInHierarchy checks every parent, so with the canvas inactive the end text and the
        // Replay and Menu buttons can be neither found nor clicked.
        canvas.SetActive(false);
        Font police = new Font { name = "ArialBoldUnicode" };

        GameManager gm = null;
        GameManager1v1 gm1 = null;
        // Only the chosen mode's manager exists, and the other variable stays null; only the
        // one-player manager gets the panel.
        if (deuxJoueurs)
        {
            gm1 = manager.AddComponent<GameManager1v1>();
            gm1.CanvasGameOver = canvas;
            gm1.ArialBoldUnicode = police;
        }
        else
        {
            gm = manager.AddComponent<GameManager>();
            gm.CanvasGameOver = canvas;
            gm.PanelGameOver = panel.gameObject;
            gm.ArialBoldUnicode = police;
        }

        for (int i = 0; i < 9; i++)
        {
            Button cellule = Bouton(i.ToString(), "", null);
            // This listener is added before the disabling one below, and UnityEvent invokes in
            // order, so the game script runs while its cell is still interactable.
            if (deuxJoueurs)
            {
                Boutons1v1 bouton = cellule.gameObject.AddComponent<Boutons1v1>();
                bouton.GM1 = gm1;
                cellule.onClick.AddListener(bouton.BoutonsPress);
            }
            else
            {
                Boutons bouton = cellule.gameObject.AddComponent<Boutons>();
                bouton.GM = gm;
                cellule.onClick.AddListener(bouton.Selec);
            }
            // The clicked cell is played: the scene's click list disables it.
            cellule.onClick.AddListener(() => cellule.interactable = false);
        }

        // Unlike the menu's TransiPanel, this panel starts active, so its SetFalse script gets
        // Start in the next frame.
        Objet("TransitionPanel", null).AddComponent<SetFalse>();
    }

    static GameObject Objet(string nom, Transform parent)
    {
        GameObject objet = new GameObject(nom);
        // A null parent leaves the object a root; SetParent takes it off the root list, so only a
        // walk from its parent finds it.
        if (parent != null)
        {
            objet.transform.SetParent(parent);
        }
        return objet;
    }

    static Text Label(string nom, string texte, Transform parent)
    {
        Text label = Objet(nom, parent).AddComponent<Text>();
        label.text = texte;
        return label;
    }

    /// <summary>
    /// A button with its label in a child "Text".
    /// </summary>
    static Button Bouton(string nom, string texte, Transform parent)
    {
        Button bouton = Objet(nom, parent).AddComponent<Button>();
        // The child is named "Text" so that Program.Ecran and the tests' Label helper report or
        // look up the button's own name instead.
        Label("Text", texte, bouton.transform);
        return bouton;
    }
}

using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the engine's part: loads scene 0, then reads typed commands, one a line: "click NAME"
/// clicks the active button of that name, "choose N" picks option N of the Dropdown. After each
/// command one second of frames runs and the screen is printed.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Demarrer();
        Attendre(1);
        Ecran();
        string ligne;
        while ((ligne = Console.ReadLine()) != null)
        {
            Commande(ligne);
            Attendre(1);
            Ecran();
        }
    }

    public static void Commande(string ligne)
    {
        string[] mots = ligne.Trim().Split(' ', 2);
        string nom = mots.Length > 1 ? mots[1] : "";
        Dropdown dropdown = Object.FindObjectsOfType<Dropdown>().FirstOrDefault();
        if (mots[0] == "click")
        {
            Button bouton = GameObject.Find(nom)?.GetComponent<Button>();
            if (bouton == null)
            {
                Console.WriteLine("no active button " + nom);
            }
            else if (!bouton.interactable)
            {
                Console.WriteLine(nom + " is not interactable");
            }
            else
            {
                bouton.onClick.Invoke();
            }
        }
        else if (mots[0] == "choose" && dropdown != null && int.TryParse(nom, out int option))
        {
            dropdown.value = option;
        }
        else
        {
            Console.WriteLine("unknown command here: " + ligne + " (click NAME, choose N)");
        }
    }

    /// <summary>
    /// Runs the frames of that many seconds of game time.
    /// </summary>
    public static void Attendre(double secondes)
    {
        for (int i = 0; i < Math.Round(secondes / Engine.Pas); i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// The scene and its background, each active label that shows a text, the disabled cells, each
    /// panel's "isOK" and the Dropdown's value (its caption is the label "Label").
    /// </summary>
    static void Ecran()
    {
        Console.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex}, background {Couleur(Camera.main.backgroundColor)}");
        foreach (Text label in Object.FindObjectsOfType<Text>().Where(t => t.text != ""))
        {
            string nom = label.gameObject.name == "Text" ? label.transform.parent.gameObject.name : label.gameObject.name;
            string police = label.font == null ? "" : $", font {label.font.name} size {label.fontSize}";
            Console.WriteLine($"  {nom}: \"{label.text.Replace("\n", "\\n")}\" {Couleur(label.color)}{police}");
        }
        string cellules = string.Join(" ", Object.FindObjectsOfType<Button>().Where(b => !b.interactable).Select(b => b.gameObject.name));
        if (cellules != "")
        {
            Console.WriteLine("  disabled: " + cellules);
        }
        foreach (Animator panel in Object.FindObjectsOfType<Animator>())
        {
            Console.WriteLine($"  {panel.gameObject.name} isOK {panel.GetBool("isOK")}");
        }
        foreach (Dropdown dropdown in Object.FindObjectsOfType<Dropdown>())
        {
            Console.WriteLine($"  Dropdown value {dropdown.value}");
        }
    }

    static string Couleur(Color couleur)
    {
        return couleur.Equals(Color.white) ? "white" : couleur.Equals(Color.black) ? "black" : "unset";
    }
}

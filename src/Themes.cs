using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Component of the "ThemeManager" object, which holds the chosen theme and is kept across scenes.
/// </summary>
public class Themes : MonoBehaviour
{
    public bool isDarkTheme = false;

    /// <summary>
    /// Every scene looks this object up by name, so it must survive the scene loads.
    /// </summary>
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Polled every frame so the background of every scene follows the theme.
    /// </summary>
    void Update()
    {
        if (isDarkTheme == true)
        {
            Camera.main.backgroundColor = Color.black;
        }
        else
        {
            Camera.main.backgroundColor = Color.white;
        }
    }

    public void LightThemeMenu()
    {
        ColorTexts(Color.black);
    }

    public void DarkThemeMenu()
    {
        ColorTexts(Color.white);
    }

    /// <summary>
    /// Called by MainMenu.Start when the menu loads again with the dark theme. The Dropdown is set
    /// to the dark option so that choosing light again takes effect.
    /// </summary>
    public void AlreadyDarkThemeMenu()
    {
        DarkThemeMenu();
        GameObject.Find("Dropdown").GetComponent<Dropdown>().value = 1;
    }

    /// <summary>
    /// Recolours every active label of the menu.
    /// </summary>
    void ColorTexts(Color couleur)
    {
        foreach (Text texte in FindObjectsOfType<Text>())
        {
            texte.color = couleur;
        }
    }
}

/*
 * Sets up the main menu. On Start it makes sure one object named ThemeManager exists and
 * re-applies a stored dark theme. On French or Japanese systems it rewrites the labels, fonts and
 * theme dropdown options. Button handlers load the game scenes after a short delay behind a
 * transition panel, and open or close the options and credits panels through each panel's Animator
 * isOK flag. The theme dropdown is routed to the Themes component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject OptionsPanel;
    public GameObject CreditsPanel;
    public GameObject TransiPanel;

    /// <summary>
    /// Prefab instantiated when no ThemeManager exists yet; every other script finds it only by
    /// that name.
    /// </summary>
    public GameObject ThemeManagerFormAssets;


    /// <summary>
    /// Label of the dropdown's item template; option rows are built from it, so its font applies to
    /// every listed option.
    /// </summary>
    public GameObject DropdownItemLabel;

    public Font ArialBoldUnicode;

    void Start()
    {
        // Check if ther is a ThemeManager if not create a new one , if yes apply isDarkTheme
        if(GameObject.Find("ThemeManager") == null)
        {
            // Instantiate gives the copy a "(Clone)" suffix, so it is renamed to match every
            // GameObject.Find("ThemeManager") lookup.
            GameObject themeManager = Instantiate(ThemeManagerFormAssets);
            themeManager.name = "ThemeManager";
        }
        else
        {
            // On a return to the menu the ThemeManager already exists, and a stored dark choice is
            // re-applied to the newly loaded menu; light needs no call.
            if (GameObject.Find("ThemeManager").GetComponent<Themes>().isDarkTheme == true)
            {
                GameObject.Find("ThemeManager").GetComponent<Themes>().AlreadyDarkThemeMenu();
            }
        }

        // Each language block sets only its own texts; any other system language keeps the scene's
        // built-in labels.
        if (Application.systemLanguage == SystemLanguage.French)
        {
            GameObject.Find("Button1P").transform.Find("Text").GetComponent<Text>().text = "VS Robot";
            GameObject.Find("Button2P").transform.Find("Text").GetComponent<Text>().text = "VS Joueur";
            GameObject.Find("TextThemes").GetComponent<Text>().text = "Thèmes:";
            GameObject.Find("ButtonCredits").transform.Find("Text").GetComponent<Text>().text = "Crédits";

            // Options are rebuilt in the local language with light at index 0 and dark at index 1,
            // matching the values dropDown expects.
            GameObject.Find("Dropdown").GetComponent<Dropdown>().ClearOptions();
            GameObject.Find("Dropdown").GetComponent<Dropdown>().options.Add(new Dropdown.OptionData() { text = "Thème Clair" });
            GameObject.Find("Dropdown").GetComponent<Dropdown>().options.Add(new Dropdown.OptionData() { text = "Thème Sombre" });
            // ClearOptions set the value back to light and options.Add does not refresh the
            // caption, so the applied theme is shown again.
            GameObject.Find("Dropdown").GetComponent<Dropdown>().value = GameObject.Find("ThemeManager").GetComponent<Themes>().isDarkTheme ? 1 : 0;
            GameObject.Find("Dropdown").GetComponent<Dropdown>().RefreshShownValue();

            GameObject.Find("ButtonBack").transform.Find("Text").GetComponent<Text>().text = "Retour";
            GameObject.Find("ButtonBack2").transform.Find("Text").GetComponent<Text>().text = "Retour";
            GameObject.Find("TextCredits").GetComponent<Text>().text = "Crédits";
            GameObject.Find("TextCredits2").GetComponent<Text>().text = "Jeu par Alex Martin (Twitter @alexmartin_dev)\n\n\n\nTraduction japonaise par Yuki Tanaka\n(Twitter @yukitanaka_tr2 & @yukitanaka_tr)\n\n\n";
        }

        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            // Fonts are switched before the texts are set, so every relabelled element uses the
            // assigned ArialBoldUnicode font, including the dropdown caption and its item
            // template.
            GameObject.Find("Button1P").transform.Find("Text").GetComponent<Text>().font = ArialBoldUnicode;
            GameObject.Find("Button2P").transform.Find("Text").GetComponent<Text>().font = ArialBoldUnicode;
            GameObject.Find("TextThemes").GetComponent<Text>().font = ArialBoldUnicode;
            GameObject.Find("ButtonCredits").transform.Find("Text").GetComponent<Text>().font = ArialBoldUnicode;
            GameObject.Find("ButtonOption").transform.Find("Text").GetComponent<Text>().font = ArialBoldUnicode;
            GameObject.Find("TextOptions").GetComponent<Text>().font = ArialBoldUnicode;
            GameObject.Find("ButtonBack").transform.Find("Text").GetComponent<Text>().font = ArialBoldUnicode;
            GameObject.Find("ButtonBack2").transform.Find("Text").GetComponent<Text>().font = ArialBoldUnicode;
            GameObject.Find("TextCredits").GetComponent<Text>().font = ArialBoldUnicode;
            GameObject.Find("TextCredits2").GetComponent<Text>().font = ArialBoldUnicode;
            DropdownItemLabel.GetComponent<Text>().font = ArialBoldUnicode;
            GameObject.Find("Dropdown").transform.Find("Label").GetComponent<Text>().font = ArialBoldUnicode;



            GameObject.Find("Button1P").transform.Find("Text").GetComponent<Text>().text = "botと対戦";
            GameObject.Find("Button2P").transform.Find("Text").GetComponent<Text>().text = "プレイヤーと対戦";
            GameObject.Find("Button2P").transform.Find("Text").GetComponent<Text>().fontSize = 26;
            GameObject.Find("TextThemes").GetComponent<Text>().text = "テーマ";
            GameObject.Find("ButtonCredits").transform.Find("Text").GetComponent<Text>().text = "クレジット";
            GameObject.Find("ButtonOption").transform.Find("Text").GetComponent<Text>().text = "オプション";
            GameObject.Find("TextOptions").GetComponent<Text>().text = "オプション";

            GameObject.Find("Dropdown").GetComponent<Dropdown>().ClearOptions();
            GameObject.Find("Dropdown").GetComponent<Dropdown>().options.Add(new Dropdown.OptionData() { text = "ライトテーマ" });
            GameObject.Find("Dropdown").GetComponent<Dropdown>().options.Add(new Dropdown.OptionData() { text = "ダークテーマ" });
            // ClearOptions set the value back to light and options.Add does not refresh the
            // caption, so the applied theme is shown again.
            GameObject.Find("Dropdown").GetComponent<Dropdown>().value = GameObject.Find("ThemeManager").GetComponent<Themes>().isDarkTheme ? 1 : 0;
            GameObject.Find("Dropdown").GetComponent<Dropdown>().RefreshShownValue();


            GameObject.Find("ButtonBack").transform.Find("Text").GetComponent<Text>().text = "戻る";
            GameObject.Find("ButtonBack2").transform.Find("Text").GetComponent<Text>().text = "戻る";
            GameObject.Find("TextCredits").GetComponent<Text>().text = "クレジット";
            GameObject.Find("TextCredits2").GetComponent<Text>().text = "このゲームの開発者: Alex Martin (ツイッター @alexmartin_dev)\n\n\n\nTic-Tac-Toeの日本語翻訳者:Yuki Tanaka\n(ツイッター @yukitanaka_tr & yukitanaka_tr2)\n\n\n";
        }
    }

    /// <summary>
    /// Depends on build order: the game against the computer must sit one index after the menu, and
    /// the two-player game two after it.
    /// </summary>
    public void vsBotButton()
    {
        // LoadScene waits 0.3 s first, so the transition panel enabled on the next line shows
        // before the switch.
        StartCoroutine(LoadScene(SceneManager.GetActiveScene().buildIndex + 1));
        TransiPanel.SetActive(true);
    }
    
    public void vsPlayerButton()
    {
        StartCoroutine(LoadScene(SceneManager.GetActiveScene().buildIndex + 2));
        TransiPanel.SetActive(true);
    }
    public void OptionButton()
    {
        // This sets isOK to true, and OptionBackButton sets it to false; the panel's Animator
        // reacts to both.
        OptionsPanel.GetComponent<Animator>().SetBool("isOK", true);
    }

    public void OptionBackButton()
    {
        OptionsPanel.GetComponent<Animator>().SetBool("isOK", false);
    }

    public void CreditsButton()
    {
        CreditsPanel.GetComponent<Animator>().SetBool("isOK", true);
    }

    public void VitaDBlink()
    {
        Application.OpenURL("https://vitadb.rinnegatamante.it/#/user/AlexMartin");
    }

    public void GithubLink()
    {
        Application.OpenURL("https://github.com/yukitanaka-tr");
    }

    public void LinktreeLink()
    {
        Application.OpenURL("https://linktr.ee/yukitanaka");
    }

    public void CreditsBackButton()
    {
        CreditsPanel.GetComponent<Animator>().SetBool("isOK", false);
    }

    /// <summary>
    /// val is the dropdown index: 0 stores and applies light, 1 stores and applies dark, and any
    /// other value changes nothing. The flag is stored before the theme method runs.
    /// </summary>
    public void dropDown(int val)
    {
        if(val == 0)
        {
            GameObject.Find("ThemeManager").GetComponent<Themes>().isDarkTheme = false;
            GameObject.Find("ThemeManager").GetComponent<Themes>().LightThemeMenu();
        }

        if (val == 1)
        {
            GameObject.Find("ThemeManager").GetComponent<Themes>().isDarkTheme = true;
            GameObject.Find("ThemeManager").GetComponent<Themes>().DarkThemeMenu();
        }
    }

    /// <summary>
    /// Runs as a coroutine, so the 0.3 s wait does not block the frame; the scene load happens on a
    /// later frame.
    /// </summary>
    IEnumerator LoadScene(int levelIndex)
    {
        yield return new WaitForSeconds(0.3f);
        SceneManager.LoadScene(levelIndex);
    }
}

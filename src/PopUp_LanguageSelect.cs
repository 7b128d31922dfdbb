/*
 * Lets the player pick the game language from a set of toggles. Opening it closes the settings
 * popup and pre-selects the current language. Confirming a different language stores it and
 * restarts from scene 0.
 */
using UnityEngine;

public class PopUp_LanguageSelect : PopUpPanel
{
    public UISprite sprite;
    public Language_ToggleButton[] toggles;

    public override void Request_Open()
    {
        // Closes the settings popup first so the two popups are not open together.
        if (FindObjectOfType<PopUpSettings>().isOpen)
            FindObjectOfType<PopUpSettings>().Request_Close();

        base.Request_Open();

        SystemLanguage lang = Singleton<ClientInfo>.instance.GetLanguage();
        // Checks the toggle for the current language and stops at the first match. If no toggle
        // matches, none is set.
        foreach (Language_ToggleButton tb in toggles)
        {
            if (tb.language == lang)
            {
                tb.Toggle.Set(true, true);
                break;
            }
        }

        sprite.alpha = 1;
    }

    public override void Request_Close()
    {
        base.Request_Close();

        sprite.alpha = 0;
    }

    public void OnClick_Change()
    {
        foreach (Language_ToggleButton tb in toggles)
        {
            // Only a checked toggle whose language differs from the current one triggers a change;
            // choosing the same language just closes the popup.
            if (tb.Toggle.value && tb.language != Singleton<ClientInfo>.instance.GetLanguage())
            {
                Singleton<ClientInfo>.instance.SetLanguage(tb.language);
                // Destroys the data manager's object before reloading scene 0, so the restart does
                // not keep the old instance with data loaded under the old language.
                Destroy(Singleton<TheLog_DataManager>.instance.gameObject);
                UnityEngine.SceneManagement.SceneManager.LoadScene(0);
                break;
            }
        }

        Request_Close();
    }

    public void OnClick_Cancel()
    {
        Request_Close();
    }
}

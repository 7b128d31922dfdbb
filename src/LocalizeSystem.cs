/*
 * Routes language selection to CSV data loading and passes localized text lookups through to
 * CSVDataManager. Korean and English load their own data sets, and every other language falls back
 * to English. Listeners of onChangeLanguage are called after the new data is loaded, so they read
 * text in the new language.
 */
using UnityEngine;

public class LocalizeSystem : Singleton<LocalizeSystem>
{
    public override void Init()
    {
        base.Init();
    }

    public void ChangeLanguage(SystemLanguage lan)
    {
        switch (lan)
        {
            case SystemLanguage.Korean:
                Singleton<CSVDataManager>.instance.LoadCSVData("Korean");
                break;
            case SystemLanguage.English:
                Singleton<CSVDataManager>.instance.LoadCSVData("English");
                break;
            default:
                Singleton<CSVDataManager>.instance.LoadCSVData("English");
                break;
        }
        if (this.onChangeLanguage != null)
        {
            this.onChangeLanguage();
        }
    }

    public string GetSystemText(string key)
    {
        return Singleton<CSVDataManager>.instance.GetSystemText(key);
    }

    /// <summary>
    /// Called after every ChangeLanguage, even when the same language is loaded again.
    /// </summary>
    public LocalizeSystem.OnChangeLanguage onChangeLanguage;

    public delegate void OnChangeLanguage();
}

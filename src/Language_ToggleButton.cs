using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ties a language to this object's UIToggle, which is looked up once on first access and then
/// cached.
/// </summary>
public class Language_ToggleButton : MonoBehaviour
{
    public UIToggle Toggle
    {
        get
        {
            if (this.toggle == null)
            {
                this.toggle = base.gameObject.GetComponent<UIToggle>();
            }
            return this.toggle;
        }
    }

    public SystemLanguage language;

    private UIToggle toggle;
}

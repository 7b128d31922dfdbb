/*
 * Points the shared edit panel at this button's value type, then opens it.
 */
using UnityEngine;

public class PrototypeEditButton : MonoBehaviour
{
    public PrototypeEdit edit;
    public PrototypeAdvBattle.EDIT_TYPE type;
    public void OnClick()
    {
        edit.type = type;
        edit.Open();
    }
}

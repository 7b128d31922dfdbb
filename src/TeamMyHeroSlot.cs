/*
 * Hero slot that flips between selected and deselected on each click of its own UIButton, turning
 * the slot sprite a fixed grey and showing a checkmark while selected. Awake finds the child
 * sprites by name and remembers the original sprite colour so Deselect can restore it; Start
 * leaves every slot deselected.
 */
using UnityEngine;

public class TeamMyHeroSlot : MonoBehaviour
{
    [HideInInspector]
    public UIButton btn;
    UISprite sprSlot;
    UISprite sprProfile;
    UILabel lblName;
    UILabel lblBP;
    UILabel lblTP;
    UILabel lblEP;
    GameObject check;
    public int slotIndex;

    [HideInInspector]
	public bool isSelected;

    Color baseColor;
    readonly Color selectedColor = new Color (0.5f, 0.5f, 0.5f, 1.0f);

    void Awake()
    {
        btn = gameObject.GetComponent<UIButton>();
        sprSlot = transform.FindChild("Sprite_Slot").GetComponent<UISprite>();
        check = transform.FindChild("Sprite_Checkmark").gameObject;

        baseColor = sprSlot.color;

		EventDelegate.Add (btn.onClick, new EventDelegate (this, "Toggle"));
    }

	void Start()
	{
		Deselect ();
	}

	public void Toggle()
	{
		if (isSelected) 
		{
			Deselect ();
		}
		else 
		{
			Select ();
		}
	}

	public void Select()
	{
        isSelected = true;
		sprSlot.color = selectedColor;
		check.SetActive (true);
	}

	public void Deselect()
	{
        isSelected = false;
		sprSlot.color = baseColor;
		check.SetActive (false);
	}


}

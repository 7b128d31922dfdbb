/*
 * Displays one hero in a slot: AddItem loads the hero by id and draws its portrait and tier edge,
 * and RemoveItem hides and clears the slot.
 */
using UnityEngine;

public class HeroFireItem : MonoBehaviour {

    public UIPanel profilePanel;
    public Character character;
    public TierEdge tierEdge;

    public TheLogData.Hero curHero = null;

    //Function Class
    public void AddItem(int id)
    {
        curHero = Singleton<TheLog_DataManager>.instance.GetHeroData(id);

        // HeroFireList treats a slot with alpha 0 as empty.
        profilePanel.alpha = 1;
        character.SetCharacterImage(curHero.character_parts);
        tierEdge.SetTierEdge(curHero.tier.Value);
    }
    public void RemoveItem()
    {
        profilePanel.alpha = 0;
        character.ClearImage();
        tierEdge.BlankEdge();
        curHero = null;
    }
}

/*
 * Fills four labels from one title row of the CSV data: its title, its id shown as level, honor
 * and max_rp_value.
 */
using UnityEngine;



public class TitleItem : MonoBehaviour {
	
	public UILabel lab_name;
	public UILabel lab_level;
	public UILabel lab_needHonor;	
	public UILabel lab_maxRp;
	
	public void SetItem(int id)
	{
		titleTable.Row info = Singleton<CSVDataManager>.instance.GetTitleInfo(id);
		
		lab_name.text = info.title;
		lab_level.text = info.id.ToString();
		lab_needHonor.text = info.honor;
		lab_maxRp.text = info.max_rp_value.ToString();

	}
}

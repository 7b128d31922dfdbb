/*
 * Shows a number on a label and as a slider position computed as (value - min) / max, so 150 with
 * min 100 and max 200 gives 0.25.
 */
using UnityEngine;
using Log_ProtoBuf_Data;

public class Arena_PowerGauge : MonoBehaviour
{
	public UISlider slider_gauge;
	public UILabel lbl_value;
	
	public void Set(int value,int min,int max)
	{
		lbl_value.text = value.ToString("N0");
		float gaugevalue = (float)(value-min)/(float)max;
		slider_gauge.Set(gaugevalue,true);
	}
}

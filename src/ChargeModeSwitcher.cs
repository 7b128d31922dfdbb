/*
 * Draws a button in the top-right corner, labelled with the current charge mode, that cycles
 * TapDetector through Flat, Linear, Curve and CurveTap on each click, starting from the mode read
 * in Start.
 */
using UnityEngine;

public class ChargeModeSwitcher : MonoBehaviour {
    private int type;

    public ChargeModeSwitcher() {

    }
    // Use this for initialization
    void  Start () {
	    var mode = TapDetector.GetChargeMode();
	    if(mode == _ChargeMode.Flat) type = 0;
	    else if(mode == _ChargeMode.Linear) type = 1;
	    else if(mode == _ChargeMode.Curve) type = 2;
	    else if(mode == _ChargeMode.CurveTap) type = 3;
    }

    void OnGUI() {
        var size = 40f;
	    if( GUI.Button( new Rect(Screen.width-150,40,130,size), TapDetector.GetChargeMode().ToString() )) {
		    ++type;
		    // Wraps the index from 3 back to 0, so a click while on CurveTap returns to Flat.
		    if(type>3) type = 0;
		    if(type==0) TapDetector.SetChargeMode(_ChargeMode.Flat);
		    if(type==1) TapDetector.SetChargeMode(_ChargeMode.Linear);
		    if(type==2) TapDetector.SetChargeMode(_ChargeMode.Curve);
		    if(type==3) TapDetector.SetChargeMode(_ChargeMode.CurveTap);
	    }
    }
}

/*
 * Shows and hides a restart panel through its alpha. Restart hides it, resets the battle manager's
 * data and increments and displays the try count.
 */
using UnityEngine;

public class PrototypeRestart : MonoBehaviour {
	public UIPanel panel;
	public PrototypeAdvBattle manager;
	public UILabel lab_message;
	
    public void Open()
    {
        panel.alpha = 1.0f;
    }

    public void Close()
    {
        panel.alpha = 0.0f;
    }

    public void Restart()
    {
        Close();

        manager.ResetGameData();
        
        manager.total_try++;
        manager.lab_total_try.text = manager.total_try.ToString("n0");
    }
}

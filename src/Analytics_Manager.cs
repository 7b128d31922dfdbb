using UnityEngine;

/// <summary>
/// Empty MonoBehaviour: its constructor, Start and Update do nothing, so attaching it has no
/// effect.
/// </summary>
public class Analytics_Manager : MonoBehaviour
{
	public Analytics_Manager ()
	{
	}

	// Use this for initialization
	void Start ()
	{
	    
	}
    
	// Update is called once per frame
	void Update ()
	{
	    
	}
}

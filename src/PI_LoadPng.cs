using UnityEngine;

/// <summary>
/// Component with no behaviour; PNG loading lives in PI_ResourceManager.LoadPng.
/// </summary>
public class PI_LoadPng : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

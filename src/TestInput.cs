using UnityEngine;

/// <summary>
/// Logs the Horizontal axis every frame for debugging.
/// </summary>
public class TestInput : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log ("Horizontal :" + Input.GetAxis ("Horizontal"));
	}
}

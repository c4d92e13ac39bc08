using UnityEngine;

public class Quit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUp()
	{
		// Time scale carries over between scenes, so undo a pause first.
		Time.timeScale=1;
		Application.LoadLevel("MainMenu");

	}
}

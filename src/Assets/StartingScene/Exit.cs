using UnityEngine;

public class Exit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUp()
	{
		// Has no effect in the editor and only quits built players.
		Application.Quit();

	}
}

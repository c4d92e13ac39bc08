using UnityEngine;

public class NewGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUp()
	{
		// The scene name must match a scene in the build settings.
		Application.LoadLevel("Level1");
		
	}
}

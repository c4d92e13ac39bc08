using UnityEngine;

public class Won : MonoBehaviour {

	// Use this for initialization
GameObject[] theifs;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	theifs = GameObject.FindGameObjectsWithTag("Theif");
	// The level counts as won once no Theif-tagged objects remain.
	if(theifs.Length == 0)
		Application.LoadLevel("GameWon");		
	}	
}

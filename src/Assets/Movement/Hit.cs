using UnityEngine;

public class Hit : MonoBehaviour {

	public int RockSpeed = 10;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves RockSpeed units per frame, so travel speed follows frame rate.
		transform.Translate(Vector3.right*RockSpeed);
	}	
}

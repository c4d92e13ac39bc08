using UnityEngine;

public class Theif : MonoBehaviour {

	public int Theifspeed = 100;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Moves Theifspeed units per second to the left, independent of frame rate.
		transform.Translate(Vector3.left*Theifspeed*Time.deltaTime);
	}
	
}

/*
 * Moves the police character sideways with the Horizontal axis at Speed units per second and keeps
 * it upright, while x stays between -347.0292 and 2737.86.
 */
using UnityEngine;

public class PoliceMovement : MonoBehaviour {

	
	/// Rate of character movement 
	public int Speed = 80;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if(transform.localPosition.x >= -347.0292 && transform.localPosition.x <= 2737.86)
		{
			transform.Translate(Input.GetAxis ("Horizontal")*Speed*Time.deltaTime,0f,0f);
			transform.rotation = Quaternion.LookRotation( Vector3.forward, Vector3.up );
		}
		else if(transform.position.x < -347.0292)
		{
			// Past an edge, only a press of the key pointing back inside moves it, by one frame's
			// step.
			if (Input.GetKeyDown("right")||Input.GetKeyDown("d"))
			transform.Translate(Vector3.right*Speed*Time.deltaTime);
		}
		else if(transform.position.x > 2737.86)
		{
			if (Input.GetKeyDown("left")||Input.GetKeyDown("a"))
			transform.Translate(Vector3.left*Speed*Time.deltaTime);
		}
	}
}

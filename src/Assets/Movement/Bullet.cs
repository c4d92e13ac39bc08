using UnityEngine;

public class Bullet : MonoBehaviour {

	public int BulletSpeed = 5;
	// Use this for initialization
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves BulletSpeed units every frame, regardless of frame time.
		Vector3 move = new Vector3(BulletSpeed,0,0);
		transform.Translate(move);
		transform.rotation = Quaternion.LookRotation( Vector3.forward, Vector3.up );
	}
	
	
}

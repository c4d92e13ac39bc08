using UnityEngine;

public class Rock : MonoBehaviour {

	public Transform Rock_pref;
	private float NextRock;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time > NextRock)
		{
		Instantiate(Rock_pref, new Vector3(transform.position.x+40, transform.position.y-15,transform.position.z-100), Quaternion.identity);
		Rock_pref.Translate(Vector3.up*40);
		// One rock every two seconds, starting once Time.time exceeds zero.
		NextRock = Time.time + 2;
		}
	}	
}

using UnityEngine;

public class Protection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame 
	void Update () {
	}
	
	/// <summary>
	/// Any object tagged Rock that enters this trigger is destroyed.
	/// </summary>
	void OnTriggerEnter(Collider Rock)
	{
		if(Rock.gameObject.CompareTag("Rock"))
		{
			Destroy(Rock.gameObject);
		}
}	
}

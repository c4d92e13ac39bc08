/*
 * While space is held, a protect_pref copy sits at a fixed offset from the character and the child
 * Shoot component is disabled. Releasing space destroys the object tagged Sheild and turns
 * shooting back on.
 */
using UnityEngine;

public class Sheild : MonoBehaviour {

	public Transform protect_pref;
	public GameObject dlt;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("space")){
		
		Instantiate(protect_pref, new Vector3(transform.position.x+27, transform.position.y-57,transform.position.z-300), Quaternion.identity);
		gameObject.GetComponentInChildren<Shoot>().enabled = false;
		}
		if(Input.GetKeyUp("space"))
		{
		dlt = GameObject.FindGameObjectWithTag("Sheild");
		Destroy(dlt);
		gameObject.GetComponentInChildren<Shoot>().enabled = true;
		}
	}
}

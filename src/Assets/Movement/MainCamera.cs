	/*
	 * Scrolls the camera sideways with the Horizontal axis while its x stays within range, and
	 * spawns or removes the pause overlay when Pause and Resume call it.
	 */
	using UnityEngine;

	public class MainCamera : MonoBehaviour {
	
	
	// Rate of camera movement 
	public int cameraSpeed = 68;
	public Transform Pause_pref;
	GameObject kill;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Outside the range, only a single press of the key pointing back inside moves the camera.
		if(transform.localPosition.x >= 20.72314 && transform.localPosition.x <= 2390.036)
		{
			transform.Translate(Input.GetAxis ("Horizontal")*cameraSpeed*Time.deltaTime,0f,0f);
			transform.rotation = Quaternion.LookRotation( Vector3.forward, Vector3.up );
		}
		else if(transform.position.x < 20.72314)
		{
			if (Input.GetKeyDown("right")||Input.GetKeyDown("d"))
			transform.Translate(Vector3.right*cameraSpeed*Time.deltaTime);
		}
		else if(transform.position.x >2390.036)
		{
			if (Input.GetKeyDown("left")||Input.GetKeyDown("a"))
			transform.Translate(Vector3.left*cameraSpeed*Time.deltaTime);
		}
	}
	
	public void Pause() 
	{
        // The overlay is placed 300 units further along z and kept in kill so that KillObj can
        // remove it.
        kill = ((Transform) Instantiate(Pause_pref, new Vector3(transform.position.x, transform.position.y, transform.position.z+300), Quaternion.identity)).gameObject;
	}
	public void KillObj()
	{
		Debug.Log("Called");
		Destroy(kill);
	}
}

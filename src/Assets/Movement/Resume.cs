using UnityEngine;

public class Resume : MonoBehaviour {
	private GameObject MainCam;
	// Use this for initialization
	void Start () {
		MainCam = GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseUp()
	{
		// Restarts time, then removes the pause menu that MainCamera.Pause spawned.
		Time.timeScale=1;	
		MainCam.GetComponent<MainCamera>().KillObj();
	}
}

using UnityEngine;

public class Pause : MonoBehaviour {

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
		// Stops time-scaled updates, then asks MainCamera to show the pause menu.
		Time.timeScale=0;
		MainCam.GetComponent<MainCamera>().Pause();
	
	}
}

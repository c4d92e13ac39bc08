/*
 * Cycles the renderer's texture through fireWorks frames 0 to 4, one frame per 1/fbs seconds, with
 * a countdown timer.
 */
using UnityEngine;

public class GameWon : MonoBehaviour {

	public Texture2D[] fireWorks;
	private int count;
	private float timer;
	public int fbs;
	private float _fbs;
	
	void Start () {
		_fbs = 1.0f/fbs;
	}
	
	void Update () {
		if(count == 5) 
		{
			count=0;
		}
		if (timer > 0) 
		{
			timer -= Time.deltaTime;
		}
		if(timer < 0)
			timer = 0;
		// This branch runs on the very first Update, because timer starts at zero.
		if (timer == 0)
		{
		renderer.material.mainTexture = fireWorks[count];
		timer = _fbs;
		count++; 
		}	
	}	
}

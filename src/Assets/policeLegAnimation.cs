using UnityEngine;

public class policeLegAnimation : MonoBehaviour {

	public int fbs; // Frames Per Seconds
	private float _fbs; //The inverse of fps - makes for more readable code
	private float timer; //This is how we count down to the next frame

	public Texture2D[] frames; //This is our array of frames
	public Texture Base;
	
	private int currentFrame; //This is the current frame we are on
	
	
	void Start () {
		_fbs = 1.0f/fbs;
		currentFrame = 1; //Make sure we are on the first frame in the array 
		renderer.material.mainTexture = frames[0]; //Make sure we see the first frame as the texture of our object
		
	}
	void Update () 
	{
		if (Input.GetKey("right")||Input.GetKey("d") ) 
		{
			if (timer > 0) 
			{
				timer -= Time.deltaTime;
			}
			if(timer <= 0)
				timer = 0;
			if (timer == 0)
			{
				NextFrame();
			}	
		}
		if (Input.GetKey("left")||Input.GetKey("a"))
		{
			if (timer > 0) 
			{
				timer -= Time.deltaTime;
			}
			if(timer <= 0)
				timer = 0;
			if (timer == 0)
			{
				LastFrame();
			}
		}
		else if (!Input.anyKey)
		{
		// Base texture shows only while no key at all is pressed.
		renderer.material.mainTexture = Base;
		}
	}
	
	/// <summary>
	/// currentFrame is one-based: with 4 frames it runs 2,3,4,1, showing frames[1..3] then
	/// frames[0].
	/// </summary>
	public void NextFrame()
	{
	if(currentFrame < frames.Length)
			currentFrame++;
	else
		currentFrame = 1;
	renderer.material.mainTexture = frames[currentFrame-1];
	timer = _fbs;
	}
	
	/// <summary>
	/// Shows frames[0] while counting up, then frames[1] once currentFrame reaches frames.Length.
	/// </summary>
	public void LastFrame()
	{
	if(currentFrame < frames.Length)
	{
			renderer.material.mainTexture = frames[0];
			currentFrame++;
	}
	else
	{
		renderer.material.mainTexture = frames[1];
		currentFrame = 1;
	}
	timer = _fbs;
	}
	}

/*
 * While Fire1 is held and fireRate seconds have passed since the last shot, shows the hand frames,
 * plays shutGun, spawns Bullet_pref offset from the hand and starts wait, which steps the hand
 * textures back down.
 */
using UnityEngine;
using System.Collections;

public class Shoot : MonoBehaviour {

	public Transform Bullet_pref;
	public float fireRate = 0.5f;
	public float nextShot;	
	public AudioClip shutGun;
	public int fbs;
	private float _fbs;
	private float timer;
	public Texture2D[] PoliceHand;
	private int currentFrame;
	// Use this for initialization
	void Start () {
	_fbs = 1.0f/fbs;
	currentFrame = 1;
	renderer.material.mainTexture = PoliceHand[0];
	}
	
	// Update is called once per frame
	void Update () 
	{	
	if(Input.GetButton("Fire1"))
	{
	if(Time.time >= nextShot)
	{		
	if (timer > 0) 
		{
			timer -= Time.deltaTime;
		}
		if(timer <= 0)
		timer = 0;
		if (timer == 0)
		{
			while(currentFrame < PoliceHand.Length)
			{
			renderer.material.mainTexture = PoliceHand[currentFrame];
			currentFrame++;
			}
		timer = _fbs;
		currentFrame = 4;
		AudioSource.PlayClipAtPoint(shutGun, transform.position);
		Vector3 Bullet_Position = new Vector3(transform.position.x+10, transform.position.y+15,transform.position.z);
        Instantiate(Bullet_pref, Bullet_Position, Quaternion.identity);
		nextShot = Time.time + fireRate;
		StartCoroutine(wait());
		}
		}
		}

}
	
	IEnumerator wait()
	{
	yield return new WaitForSeconds(1.0f);
	// After a one-second pause, shows frames from index 4 down to 0, one every 1/fbs seconds, then
	// resets the frame and timer for the next shot.
	while(currentFrame >=0)
	{
	yield return new WaitForSeconds(_fbs);
	renderer.material.mainTexture = PoliceHand[currentFrame];
	currentFrame--;
	}
	currentFrame = 1;
	timer = _fbs;
	}
}

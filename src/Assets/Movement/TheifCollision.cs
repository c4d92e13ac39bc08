/*
 * Gives a thief three hits. Each object tagged Bullet that enters the trigger is destroyed and
 * costs one point, the first child shows theifHealth[2] or [1] for what remains, and the thief is
 * destroyed at zero.
 */
using UnityEngine; 

public class TheifCollision : MonoBehaviour {

	private int healthRate;
	public Texture2D[] theifHealth;
	private GameObject TheifHealth;
	public static Transform eachHealth;
	
	// Use this for initialization
	void Start () 
	{
	healthRate = 3;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnTriggerEnter(Collider Bullet)
	{
		if(Bullet.gameObject.CompareTag("Bullet"))
		{
			healthRate--;
			Destroy(Bullet.gameObject);
			if(healthRate == 0)
				Destroy(transform.gameObject);
			else if(healthRate == 1)
				{
					TheifHealth = transform.GetChild(0).gameObject;
					TheifHealth.transform.renderer.material.mainTexture = theifHealth[1];
				}
			else if(healthRate == 2)
				{
					TheifHealth = transform.GetChild(0).gameObject;
					TheifHealth.transform.renderer.material.mainTexture = theifHealth[2];
				}
		}
		}
	}

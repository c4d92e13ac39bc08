/*
 * Each press of Fire1 spawns a copy of projectile at this object's pose and sends it ten units per
 * second along local forward.
 */
using UnityEngine;

public class Fire : MonoBehaviour {

	public Rigidbody projectile;
	public float BulletSpeed = 50.0f;
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Fire1"))
		{
		Rigidbody instantiatedProjectile = Instantiate (projectile, transform.position,transform.rotation) as Rigidbody;
		instantiatedProjectile.velocity = transform.TransformDirection(Vector3.forward*10);
		}	
	}
}

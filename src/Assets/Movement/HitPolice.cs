/*
 * Handles rocks hitting the police character's trigger. Each rock is destroyed and takes one of
 * five health points, and the object tagged PoliceHealth shows the PolicHealth texture for the
 * health left. Each time health reaches zero it refills and one life icon is removed, and the
 * fourth time loads GameOver.
 */
using UnityEngine;

public class HitPolice : MonoBehaviour {
	
	private int PHealth = 5;
	public Texture2D[] PolicHealth;
	private GameObject Child;
	private int count = 3;
	private GameObject Life;

	void Start () {
	Child = GameObject.FindGameObjectWithTag("PoliceHealth");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider Rock)
	{
		if(Rock.gameObject.CompareTag("Rock"))
		{
			Destroy(Rock.gameObject);
			PHealth--;
			Debug.Log("PHealth = "+PHealth);
			if(PHealth == 0)
			{
				// count starts at 3, so the first three depletions leave 2, 1 and 0 and destroy
				// Life1, Life2 and Life3, while the fourth leaves -1.
				count--;
				if(count == 2)
				{
				PHealth = 5;
				Life = GameObject.FindGameObjectWithTag("Life1");
				Destroy(Life);
				Child.transform.renderer.material.mainTexture = PolicHealth[5];
				}
				else if(count == 1)
				{
				PHealth = 5;
				Life = GameObject.FindGameObjectWithTag("Life2");
				Destroy(Life);
				Child.transform.renderer.material.mainTexture = PolicHealth[5];
				}
				else if(count == 0)
				{
				PHealth = 5;
				Life = GameObject.FindGameObjectWithTag("Life3");
				Destroy(Life);
				Child.transform.renderer.material.mainTexture = PolicHealth[5];
				}
				else if(count < 0)
				{
				Application.LoadLevel("GameOver");
				
				}
			}
			else if(PHealth == 1)
				Child.transform.renderer.material.mainTexture = PolicHealth[1];
			else if(PHealth == 2)
				Child.transform.renderer.material.mainTexture = PolicHealth[2];
			else if(PHealth == 3)
				Child.transform.renderer.material.mainTexture = PolicHealth[3];
			else if(PHealth == 4)
				Child.transform.renderer.material.mainTexture = PolicHealth[4];
			else if(PHealth == 5)
				Child.transform.renderer.material.mainTexture = PolicHealth[5];
		}
}	
}

using UnityEngine;
using System.Collections;

public class ThiefLaugh : MonoBehaviour {

	public Texture2D[] laugh;
	// Use this for initialization
	void Start () {
		StartCoroutine(thiefLaugh());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator thiefLaugh() 
	{
	// Swaps laugh[0] and laugh[2] each second, so laugh needs three textures.
	while(true)
	{
	renderer.material.mainTexture = laugh[0];
	yield return new WaitForSeconds(1.0f);
	renderer.material.mainTexture = laugh[2];
	yield return new WaitForSeconds(1.0f);
	}
	}
}

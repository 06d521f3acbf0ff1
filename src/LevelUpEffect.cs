/*
 * From the first Update after each enable, scales the object up from zero by 0.2 per second on x
 * and y until x reaches 1, about five seconds; z stays zero.
 */
using UnityEngine;

public class LevelUpEffect : MonoBehaviour 
{
	
	Vector3 scale;
	Vector3 pos;
	private bool init;
	// Use this for initialization
	void OnEnable () 
	{
		pos = transform.position;
		init = false;
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		if(!init)
		{
			this.transform.localScale = Vector3.zero;
			init = true;
		}
		
		scale = this.transform.localScale;
		if(scale.x < 1f)
		{
			Vector3 newScale = new Vector3 (scale.x+Time.deltaTime*0.2f, scale.y+Time.deltaTime*0.2f, scale.z);
			this.transform.localScale = newScale;
		}
	}
	
}

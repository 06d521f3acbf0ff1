/*
 * Sets itself as instance and calls ScoreManager.InitLevelBar on each enable and again at Start.
 */
using UnityEngine;

public class CentralView : MonoBehaviour 
{

    public static CentralView instance;
	
	void OnEnable()
	{
        instance = this;
		ScoreManager.instance.InitLevelBar();
	}
	
	// Use this for initialization
	void Start () 
	{
		ScoreManager.instance.InitLevelBar();
	}
	
}

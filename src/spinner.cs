using UnityEngine;

/// <summary>
/// Attaching this has no effect; Start and Update are both empty.
/// </summary>
public class spinner : MonoBehaviour {

	void Start () {
	}


	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class prizeLabel : MonoBehaviour {
	private UILabel thisLabel ;
	// Use this for initialization
	void Start () {
		thisLabel = this.GetComponent<UILabel> () ;
		if (thisLabel == null)
		{
			Debug.LogError("Could not get component label");
			return ;
		}
	}

	private void startAnim()
	{
		// Throws if Start has not run yet or found no label.
		thisLabel.gameObject.SetActive(true) ;
	}

	// Update is called once per frame
	void Update () {
	
	}
}

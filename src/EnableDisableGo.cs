/*
 * Mirrors its own active state onto the listed objects: enabling it activates each one, and
 * disabling it deactivates those that still exist.
 */
using UnityEngine;

public class EnableDisableGo : MonoBehaviour 
{
    public GameObject[] EnableObjects;

	void OnEnable()
    {
        if (EnableObjects.Length > 0)
        {
            foreach (GameObject go in EnableObjects)
            {
                go.SetActive(true);
            }
        }
    }


    void OnDisable()
    {
        if (EnableObjects.Length > 0)
        {
            foreach (GameObject go in EnableObjects)
            {
                if (go)
                {
                    go.SetActive(false);
                }

            }
        }
    }
}

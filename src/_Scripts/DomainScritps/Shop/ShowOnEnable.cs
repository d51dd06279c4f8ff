/*
 * Activates toShow each time this object becomes enabled.
 */
using UnityEngine;

public class ShowOnEnable : MonoBehaviour {

	public GameObject toShow;
    
	void OnEnable ()
	{
		toShow.SetActive(true);
	}
}

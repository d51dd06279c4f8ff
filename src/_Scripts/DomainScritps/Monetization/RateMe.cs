/*
 * Button handlers for the rating prompt: each stores its choice under RateUsLater (2 rated, 0
 * declined, 1 later), then brings back the main and activities UI.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class RateMe : MonoBehaviour {
	
	public void Rate () 
	{
		PlayerPrefs.SetInt("RateUsLater",2);
		// Opens the store page for the identifier set in NPSettings.
		NPBinding.Utility.OpenStoreLink(NPSettings.Application.StoreIdentifier);
		CanvasManager.instance.mainUI.SetActive(true);
		CanvasManager.instance.EnableActivitiesUI(true);
	}

	public void DontRate ()
	{
		PlayerPrefs.SetInt("RateUsLater",0);
		CanvasManager.instance.mainUI.SetActive(true);
		CanvasManager.instance.EnableActivitiesUI(true);
	}
	
	public void RemindLater()
	{
		PlayerPrefs.SetInt("RateUsLater",1);
		CanvasManager.instance.mainUI.SetActive(true);
		CanvasManager.instance.EnableActivitiesUI(true);
	}
}

/*
 * Runs the item world scene, showing each item object only if it is unlocked for worldID and
 * offering a back button. Entering from the menu plays a transition, then drops the pet to the
 * cove's height. Entering through InitializeWorld may replay a reveal of the item stored under the
 * LastItemID pref; the reveal waits until startBFDShowItemRoutine is true and then clears that
 * pref. OnExit plays a transition, recentres the pet and deactivates this object, and its
 * OnDisable shows the tanks and every toHide object again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldItemsManager : MonoBehaviour
{
	/// <summary>
	/// A static gate that the reveal coroutine checks each frame before it proceeds.
	/// </summary>
	public static bool startBFDShowItemRoutine = true;

    public GameObject goBackUI;
    public GameObject tanksAbeEdit;
    public int worldID;

    public GameObject[] items;
    public GameObject[] toHide;

    int lastItemID;

    IEnumerator showItemCoroutine;

    public Transform treasureCovePos;
    public Animator animTransition;

    private void OnEnable()
    {
        goBackUI.SetActive(false);
    }

    public IEnumerator WaitToOpen()
    {
    	yield return new WaitForSeconds(0.85f);
        PetBehaviour.instance.Chest.EnableVisual(null);
        tanksAbeEdit.SetActive(false);
		// Only the pet's y changes, to the cove marker's height; its x and z are kept.
		PetBehaviour.instance.gameObject.transform.position= new Vector3(PetBehaviour.instance.transform.position.x, treasureCovePos.position.y,PetBehaviour.instance.transform.position.z);
        // toHide must hold at least three entries for this index.
        toHide[2].SetActive(false);


    }

    public void InitializeFromMenu()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetActive(ItemController.isItemUnlocked(i, worldID));
        }
		SetUIStatus(0, false);

		StartCoroutine(WaitToOpenMenu());

	}

	private IEnumerator WaitToOpenMenu()
	{
		animTransition.SetTrigger("Enter");

		// Waits 1.35 s after the Enter trigger before moving the pet and showing the back button.
		yield return new WaitForSeconds(1.35f);
		tanksAbeEdit.SetActive(false);
		PetBehaviour.instance.gameObject.transform.position = new Vector3(PetBehaviour.instance.transform.position.x, treasureCovePos.position.y, PetBehaviour.instance.transform.position.z);

		goBackUI.SetActive(true);
		toHide[2].SetActive(false);
		PetBehaviour.instance.StopMoving();
	}

    private void OnDisable()
    {
        tanksAbeEdit.SetActive(true);
        for (int i = 0; i < toHide.Length; i++)
        {
            toHide[i].SetActive(true);
        }
		// Runs on every deactivation, including the one at the end of WaitExit.
		CanvasManager.instance.EnableActivitiesUI (true);

	}

    public void OnExit()
    {
        StartCoroutine(WaitExit());

    }

    private IEnumerator WaitExit()
    {
        TreasureHuntBehaviour.instance.animTransition.SetTrigger("Enter");
 
        yield return new WaitForSeconds(1f);

        // The screen centre is converted to world space at the near clip plane. Only its x is
        // used; the y comes from the pet's CenterPosition.
        Vector3 centerXPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, Camera.main.nearClipPlane));

        PetBehaviour.instance.gameObject.transform.position = new Vector3(centerXPos.x, PetBehaviour.instance.CenterPosition.position.y, PetBehaviour.instance.transform.position.z);

        // Follow stays enabled for 0.25 s and is disabled after the UI is restored.
        CameraDrag.instance.EnableFollow();

        yield return new WaitForSeconds(0.25f);

        gameObject.SetActive(false);
        CanvasManager.instance.mainUI.SetActive(true);
		CanvasManager.instance.EnableActivitiesUI (true);
		CameraDrag.instance.DisableFollow();

    }

    public void InitializeWorld()
    {
        goBackUI.SetActive(false);

        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetActive(ItemController.isItemUnlocked(i, worldID));
        }

        Debug.Log("Set last item id to -1");
        // -1 or a missing key means there is no item to reveal; any other value must be a valid
        // index into items.
        lastItemID = PlayerPrefs.GetInt("LastItemID",-1);
        if (lastItemID>=0)
        {
            if (showItemCoroutine != null) { StopCoroutine(showItemCoroutine); }
            showItemCoroutine = ShowParticlesAnimation();
            StartCoroutine(showItemCoroutine);
        }
		PetBehaviour.instance.StopMoving();

	}

	private void SetUIStatus(int alpha, bool status)
	{
		CanvasManager.instance.HideAllMenu(false);
		CanvasManager.instance.EnableActivitiesUI (status);
	}

    IEnumerator ShowParticlesAnimation()
    {

        // Hidden first so it can reappear with the poof effect.
        items[lastItemID].SetActive(false);

        Debug.Log("Enter coroutine");
		while (!startBFDShowItemRoutine)
			yield return null;

        Debug.Log("Out of while");
        for (int i = 0; i < toHide.Length; i++)
        {
            toHide[i].SetActive(false);
        }

        Debug.Log("Camera");


        // Centres the camera on the item horizontally, clamped between -12.627 and 12.627.
        Camera.main.transform.position = new Vector3(Mathf.Clamp(items[lastItemID].transform.position.x,-12.627f,12.627f) ,Camera.main.transform.position.y, Camera.main.transform.position.z);
        yield return new WaitForSeconds(0.5f);

        AudioManager.instance.PlaySound(eSoundClips.itemPoof);
        Vector3 ItemPosition = items[lastItemID].transform.position;
        ParticleEmitterController.instance.EmmitAtPosition(ParticleEmitterController.eParticleType.Poof, new Vector3(ItemPosition.x, ItemPosition.y, ItemPosition.z + 0.5f), 25, false);
        yield return new WaitForSeconds(0.1f);
  
        items[lastItemID].SetActive(true);

  
        // Cleared so the reveal plays only once.
        PlayerPrefs.SetInt("LastItemID", -1);

        yield return new WaitForSeconds(0.5f);

        Debug.Log("Go back UI true");
        goBackUI.SetActive(true);
    }
}

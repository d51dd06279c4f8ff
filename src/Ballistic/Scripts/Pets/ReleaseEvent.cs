/*
 * Plays the pet release sequence. Enabling shows the net with a whoosh sound. PositionEvent then
 * centers the pet, places the background at screen center and starts a timed coroutine. That
 * coroutine hides menus, disables evolution, plays the transition, turns on the serpent path and
 * adds this axolotl's identifier to it. DeactivateRelease unlocks the camera, shows the egg gacha
 * and turns this object off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReleaseEvent : MonoBehaviour
{
    public ExperienceBehaviour expBehRef;

    public GameObject releaseNet;

    public GameObject releaseBFD;

    public Transform relPos;

    public GameObject mainScene;

    public GameObject releaseScene;

    public HabitatUI habitat;

    public SerpentPath serpentPath;

    public GameObject eggGacha;

    public Transform bfdBackground;

    public Animator animTransition;

    private void OnEnable()
    {
        releaseNet.SetActive(true);
        AudioManager.instance.PlaySound(eSoundClips.Whoosh1);
    }

    public void PositionEvent()
    {
        PetBehaviour.instance.CallCenterAxolotl(null);
        // The screen center is taken at near-clip depth, so the background sits just in front of
        // the camera.
        bfdBackground.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, Camera.main.nearClipPlane));
        StartCoroutine(ReleaseBFDRoutine());
    }

    private IEnumerator ReleaseBFDRoutine()
    {
        CanvasManager.instance.HideAllMenu(false);
        expBehRef.evolutionButton.interactable = false;
        expBehRef.evolutionButtonParticles.SetActive(false);
        // The waits add up to 1.45 s before the axolotl joins the path. The final 2 s wait has no
        // step after it.
        yield return new WaitForSeconds(0.45f);
        animTransition.SetTrigger("Enter");
        yield return new WaitForSeconds(0.5f);
        serpentPath.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        releaseNet.SetActive(false);
        releaseBFD.SetActive(false);
        serpentPath.AddAxolotlToPath(AxolotlEvolution.GetAxolotlIdentifier());
        yield return new WaitForSeconds(2f);
    }

    public void DeactivatePet()
    {
        PetBehaviour.instance.gameObject.SetActive(false);
    }

    public void ChangeToHab()
    {
        // Does the same path add as the coroutine, but only when a serpentPath is assigned.
        if (serpentPath != null)
        {
            serpentPath.AddAxolotlToPath(AxolotlEvolution.GetAxolotlIdentifier());
        }
    }

    public void DeactivateRelease()
    {
        CameraDrag.Locked = false;
        CameraDrag.instance.followTarget = false;
        eggGacha.SetActive(true);
        gameObject.SetActive(false);
    }
}

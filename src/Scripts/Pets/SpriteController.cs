/*
 * Wraps the pet Animator and sets its parameters by name. UpdateFace uses the ePetState value's
 * name as a bool parameter, so enum names must match the Animator's parameters. A tap while the
 * camera is unlocked fires Tap, plays a sound unless the pet is evolving, and makes the camera
 * follow briefly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class SpriteController : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
    public static SpriteController instance;

    public Animator petAnim;

    private void Awake()
    {
        instance = this;
    }

    public void UpdateFace(ePetState indexState, bool State)
    {
        petAnim.SetBool(indexState.ToString(), State);
    }

    public void ChangeAnimationTo(string parameter)
    {
        petAnim.SetTrigger(parameter);
    }

    public void ChangeAnimationTo(string parameter, bool boo)
    {
        petAnim.SetBool(parameter, boo);
    }

    void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
    {
        if (!CameraDrag.Locked)
        {
            ChangeAnimationTo("Tap");
            if (!ExperienceBehaviour.instance.isEvolving)
            {
                AudioManager.instance.PlaySound(eSoundClips.axolote2);
            }
            // Stopping first restarts the timer, so rapid taps keep the follow on until 0.7 s
            // after the last tap.
            StopAllCoroutines();
            StartCoroutine(StopFollow());
        }
    }

    private IEnumerator StopFollow()
    {
        CameraDrag.instance.followTarget = true;
        yield return new WaitForSeconds(0.7f);
        CameraDrag.instance.followTarget = false;
    }
}

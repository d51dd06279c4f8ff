/*
 * Drives the shower. Pressing starts the drop particles and sounds, holding moves the emitter
 * under the pointer, and releasing stops them. Three seconds after release the cleaning finishes,
 * unless a new press cancels it. Drops that enter the trigger are cut short, and at most once per
 * second they add cleanliness and experience or complete the clean; that limit comes from the
 * canParticle flag, which StickerTimer rearms.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManageDropParticles : MonoBehaviour
{
    public ShowerheadBehaviour showerheadBehaviour;
    public ParticleSystem ps;
    public float offset;
    private bool canParticle;
    private float LastStickerTrigger;

    private object cleanTimer;

    public AudioSource startLoop;
    public AudioSource loop;

    public AudioClip startLoopClip;
    public AudioClip endLoopClip;

    private void OnEnable()
    {
        ps.Stop();
    }

    void Update()
    {
        // Runs before the input checks, so the gate is rearmed every second whether or not drops
        // hit.
        StickerTimer();
        if (Input.GetMouseButtonDown(0))
        {
            // Cancels a pending DisableShowerhead, so a quick re-press keeps the cleaning going.
            StopAllCoroutines();
            startLoop.clip = startLoopClip;
            ps.Play();
            startLoop.Play();
            loop.Play();
        }
        else if (Input.GetMouseButton(0))
        {
            // Projects the pointer's x at a fixed depth in front of the camera; the height is then
            // forced to the pet's height plus offset.
            Vector3 pointerPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, PetBehaviour.instance.transform.position.y + offset, Camera.main.nearClipPlane + 4.7f));
            transform.position = new Vector3(pointerPosition.x, PetBehaviour.instance.transform.position.y + offset, pointerPosition.z);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            StartDisableCoroutine();
            SpriteController.instance.ChangeAnimationTo("Wash", false);
            startLoop.clip = endLoopClip;
            startLoop.Play();
            ps.Stop(); loop.Stop();
        }
    }

    private void OnParticleTrigger()
    {
        //List to store particles collided with
        List<ParticleSystem.Particle> enter = new List<ParticleSystem.Particle>();
        int numEnter = ps.GetTriggerParticles(ParticleSystemTriggerEventType.Enter, enter);

        for (int i = 0; i < numEnter; i++)
        {
            ParticleSystem.Particle p = enter[i];
            // Shortens each drop's life so it disappears right after touching the trigger.
            p.remainingLifetime = .1f;

            if (canParticle)
            {
                SpriteController.instance.ChangeAnimationTo("Wash", true);
               
                // If this gain would reach 100, the clean is topped off instead and the tutorial
                // moves to the turn-off step; otherwise it adds 20 before the first-tutorial key
                // exists and 17 after.
                if (CleanBehaviour.cleanValue + CleanBehaviour.instance.cleanGain < 100)
                {
                    if (!PlayerPrefs.HasKey(TutorialManager.firstTutorialKey))
                    {
                        CleanBehaviour.instance.cleanTimer.AddValue(20);
                        ParticleManager.instance.SpawnExperience(1);
                    }
                    else
                    {
                        CleanBehaviour.instance.cleanTimer.AddValue(17);
                        ParticleManager.instance.SpawnExperience(1);
                    }
                }
                else
                {
                    CleanBehaviour.instance.cleanTimer.AddValue(100);
                    FirstTutorial.instance.PlayStep(eTutorialStep.TURN_OFF_SHOWER);
                }
                // Only the first drop that enters after each rearm counts.
                canParticle = false;
            }
            if (!PlayerPrefs.HasKey(TutorialManager.firstTutorialKey))
            {
                showerheadBehaviour.cleanValue = 0.2f;
            }
            else
                showerheadBehaviour.cleanValue = 0.1f;
            showerheadBehaviour.Dirt(showerheadBehaviour.babyDirt);
            showerheadBehaviour.Dirt(showerheadBehaviour.childDirt);
            showerheadBehaviour.Dirt(showerheadBehaviour.adultDirt);
            
            // Particle is a struct, so the edited copy must be stored back and passed to
            // SetTriggerParticles for the shorter lifetime to apply.
            enter[i] = p;
        }
        ps.SetTriggerParticles(ParticleSystemTriggerEventType.Enter, enter);
    }

    private void StartDisableCoroutine()
    {
        StartCoroutine(DisableShowerhead());
    }

    IEnumerator DisableShowerhead()
    {
        yield return new WaitForSeconds(3);
        CleanBehaviour.instance.Finish();
    }

    private void StickerTimer()
    {
        // Example: at Time.time 5.3 with the mark at 5.0, the gate opens and the next opening is
        // at 6.3.
        if (LastStickerTrigger < Time.time)
        {
            canParticle = true;
            LastStickerTrigger = Time.time + 1;
        }
    }
}

/*
 * Moves the pet horizontally, either as one move to a target with an optional arrival callback or
 * as an endless wander to random points across the camera view. Both run as coroutines whose
 * handles are kept, so every new move stops the old ones first. The wandering flag records whether
 * wandering should restart when the object is re-enabled, and Start begins wandering unless the
 * main tutorial is running.
 */
using System.Collections;
using UnityEngine;

public class PetBehaviour : MonoBehaviour
{
    public static PetBehaviour instance;

    public AxolotlChest Chest;
    public Transform CenterPosition;

    public float centerSpeed = 0.2f;
    public float wanderSpeed = 0.02f;

    private Coroutine moveRoutine;
    private Coroutine wanderRoutine;
    private bool wandering;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        if (!TutorialManager.OnMainTutorial)
            ResumeMoving();
    }

    // Deactivating the pet (hat refresh, release) stops its coroutines: wander again when it comes back
    void OnEnable()
    {
        if (wandering)
            ResumeMoving();
    }

    public void CallCenterAxolotl(System.Action onArrive = null)
    {
        // Only the x of the center point is used; the pet keeps its own height and depth.
        CallTargetMovement(new Vector3(CenterPosition.position.x, transform.position.y, transform.position.z), centerSpeed, onArrive);
    }

    public void CallTargetMovement(Vector3 target, float speed, System.Action onArrive = null)
    {
        StopMoving();
        // A coroutine cannot start on an inactive object, so the pet snaps to the target and
        // onArrive runs at once; the same happens when it is already within 0.0001 of the target.
        if (!gameObject.activeInHierarchy || Vector3.Distance(transform.position, target) <= 0.0001f)
        {
            transform.position = target;
            if (onArrive != null) onArrive();
            return;
        }
        moveRoutine = StartCoroutine(MoveTo(target, speed, onArrive));
    }

    public void StopMoving()
    {
        // Clearing the flag keeps OnEnable from restarting wandering after a directed move.
        wandering = false;
        StopRoutine(ref moveRoutine);
        StopRoutine(ref wanderRoutine);
    }

    public void ResumeMoving()
    {
        StopMoving();
        wandering = true;
        // On an inactive object only the flag is set, and OnEnable starts wandering later.
        if (gameObject.activeInHierarchy)
            wanderRoutine = StartCoroutine(Wander());
    }

    private void StopRoutine(ref Coroutine routine)
    {
        if (routine != null)
            StopCoroutine(routine);
        routine = null;
    }

    private IEnumerator MoveTo(Vector3 target, float speed, System.Action onArrive)
    {
        while (Vector3.Distance(transform.position, target) > 0.0001f)
        {
            // speed is a distance per frame, not per second: at 0.2 a gap of 2 units closes in 10
            // frames.
            transform.position = Vector3.MoveTowards(transform.position, target, speed);
            yield return null;
        }
        transform.position = target;
        // The handle is cleared before onArrive, so a callback that starts a new move does not try
        // to stop this finished routine.
        moveRoutine = null;
        if (onArrive != null) onArrive();
    }

    private IEnumerator Wander()
    {
        while (true)
        {
            // Picks x between 10% and 90% of the viewport width, keeping targets off both outer
            // edges.
            float x = Camera.main.ViewportToWorldPoint(new Vector3(Random.Range(0.1f, 0.9f), 0.5f, 0f)).x;
            Vector3 target = new Vector3(x, transform.position.y, transform.position.z);
            while (Vector3.Distance(transform.position, target) > 0.0001f)
            {
                transform.position = Vector3.MoveTowards(transform.position, target, wanderSpeed);
                yield return null;
            }
            // Pauses 2 to 5 seconds at each point before choosing the next.
            yield return new WaitForSeconds(Random.Range(2f, 5f));
        }
    }
}

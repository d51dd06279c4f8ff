/*
 * Pooled obstacle that bobs up and down on a sine wave with a random phase, and returns itself to
 * its spawner's pool when its life timer ends or when it is hit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Hazard : MonoBehaviour
{
    public HazardsSpawner spawner;

    private float timeOffset;
    private int spawns;

    public float minLife = 10f, maxLife = 15;
    // Start is called before the first frame update
    void Start()
    {
        timeOffset = Random.Range(0f, 5f);
    }

    // Update is called once per frame
    void Update()
    {
        float sinusoidal_move = Mathf.Sin(Time.time + timeOffset);
        transform.Translate(new Vector3(0, sinusoidal_move * Time.deltaTime * 0.1f));
    }

    public IEnumerator AliveTimer()
    {
        // Token per spawn: if the hazard was removed and respawned, spawns has grown, so the older
        // timer wakes with a stale value and does nothing.
        int spawn = ++spawns;
        yield return new WaitForSeconds(Random.Range(minLife, maxLife));

        if (spawn == spawns)
            RemoveHazard();
    }

    public void RemoveHazard()
    {
        if (spawner.hazardsOn.Contains(this))
        {
            transform.position = new Vector3(InputManager.topLeftCorner.x - 100, InputManager.topLeftCorner.y - 100, 1);
            spawner.hazardsOn.Remove(this);
            spawner.hazardsOff.Enqueue(this);
            
        }
    }
}

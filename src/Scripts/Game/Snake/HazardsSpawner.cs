/*
 * Keeps a pool of maxHazards obstacles made once at start and parked off-screen. Every minDelay to
 * maxDelay seconds it takes one from the queue, places it at a random point inside the screen
 * inset by padding, starts its life timer and adds it to the active list. Hazard.RemoveHazard puts
 * it back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HazardsSpawner : MonoBehaviour
{
    public Hazard hazardObj;
    public List<Hazard> hazardsOn;
    public Queue<Hazard> hazardsOff;

    public float padding = 0.4f;

    public int maxHazards = 5;

    public float minDelay = 3f, maxDelay = 5f;

    // Start is called before the first frame update
    void Start()
    {
        hazardsOff = new Queue<Hazard>();
        hazardsOn = new List<Hazard>();
        for (int itt = 0; itt < maxHazards; itt++)
        {
            Hazard tmpHazard = Instantiate(hazardObj, new Vector3(InputManager.topLeftCorner.x - 100, InputManager.topLeftCorner.y - 100, 0), Quaternion.identity);
            tmpHazard.spawner = this;
            hazardsOff.Enqueue(tmpHazard);
        }

        StartCoroutine(SpawnHazard());
    }

    IEnumerator SpawnHazard()
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(minDelay, maxDelay));
            float x = Random.Range(InputManager.topLeftCorner.x + padding, InputManager.botRightCorner.x - padding);
            float y = Random.Range(InputManager.topLeftCorner.y - padding, InputManager.botRightCorner.y + padding);
            // With the pool empty, the drawn position is dropped and the loop just waits for the
            // next tick.
            if (hazardsOff.Count > 0)
            {
                Hazard tmpHazard = hazardsOff.Dequeue();
                tmpHazard.transform.position = new Vector3(x, y, 0);

                StartCoroutine(tmpHazard.AliveTimer());
                hazardsOn.Add(tmpHazard);
            }
        }
    }
}

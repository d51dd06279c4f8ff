/*
 * Spawns tappable crustaceans into the room at random intervals by moving them between two lists:
 * allCrustaceans is the pool of inactive ones, and crustaceansInRoom holds the active ones. After
 * each spawn, the room count is saved to PlayerPrefs and the time is recorded in DateEvents.
 * BlockGeneration(false) stops the loop, returns every active crustacean to the pool and taps the
 * visible sticker particles. BlockGeneration(true) restarts the loop and locks the close button
 * for two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CrustaceanManager : MonoBehaviour {

    /// <summary>
    /// x and y are the minimum and maximum wait in seconds, passed to Random.Range.
    /// </summary>
    public Vector2 secondsBetweenCrustaceans = new Vector2(15, 60);
    public int maxCrustaceans = 6;
    [SerializeField]
    private Button _closeButton;
    private int totalCrustaceans;
    public List<SceneCrustaceans> allCrustaceans = new List<SceneCrustaceans>();
    private List<SceneCrustaceans> crustaceansInRoom = new List<SceneCrustaceans>();

    IEnumerator _generateRutine;

    void Awake () {

        // No generation during the main tutorial; here only BlockGeneration(true) starts the loop
        // after that.
        if (TutorialManager.OnMainTutorial)
        {
            Debug.Log("Inside Tutorial");
            return;
        }

        StartCoroutine(SetCrustaceans());
	}

    IEnumerator SetCrustaceans()
    {
        Debug.Log("Generation Started");
        // The first spawn also waits, so nothing appears as soon as the scene loads.
        yield return new WaitForSeconds(Random.Range(secondsBetweenCrustaceans.x, secondsBetweenCrustaceans.y));
        while (true)
        {
            AddCrustacean();
            PlayerPrefs.SetInt("CrustaceansInRoom", crustaceansInRoom.Count);
            DateEvents.UpdateDatePair("LastCrustacean", UnbiasedTime.Instance.Now());
            yield return new WaitForSeconds(Random.Range(secondsBetweenCrustaceans.x, secondsBetweenCrustaceans.y));
        }
    }

    void AddCrustacean()
    {
        Debug.Log("Adding Crustacean");
        // At the cap, a random active crustacean is first sent back to the pool, so a full room
        // swaps one out instead of stopping.
        if (crustaceansInRoom.Count >= maxCrustaceans)
            RemoveCrustacean(crustaceansInRoom[Random.Range(0, maxCrustaceans)]);

        if (crustaceansInRoom.Count < maxCrustaceans)
        {
            // With an empty pool, nothing is added.
            if (allCrustaceans.Count > 0)
            {
                int random = Random.Range(0, allCrustaceans.Count);

                // Restart refills its taps and activates it before it changes lists.
                allCrustaceans[random].Restart();
                crustaceansInRoom.Add(allCrustaceans[random]);
                allCrustaceans.Remove(allCrustaceans[random]);
            }
        }
    }

    public void RemoveCrustacean(SceneCrustaceans value)
    {
        // Also called by a crustacean whose taps run out; saving the count here keeps the stored
        // value in step with removals as well as spawns.
        crustaceansInRoom.Remove(value);
        allCrustaceans.Add(value);
        value.gameObject.SetActive(false);
        PlayerPrefs.SetInt("CrustaceansInRoom", crustaceansInRoom.Count);
    }

    public void BlockGeneration(bool status)
    {
        if (!status)
        {
            Debug.Log("Stoping");
            // Stops the spawn loop and any pending close-button delay.
            StopAllCoroutines();

            if (crustaceansInRoom.Count > 0)
            {
                // Iterates over a copy because RemoveCrustacean edits crustaceansInRoom.
                List<SceneCrustaceans> auxiliarList = new List<SceneCrustaceans>(crustaceansInRoom);
                for (int index = 0; index < auxiliarList.Count; index++)
                {
                    RemoveCrustacean(auxiliarList[index]);
                }
            }

            // Every active StickerParticle in the scene is tapped, not only the ones spawned by
            // crustaceans.
            StickerParticle[] particles = FindObjectsOfType<StickerParticle>();
            for (int index = 0; index < particles.Length; ++index)
            {
                if (particles[index].gameObject.activeSelf)
                    particles[index].Tap();
            }
        }
        else
        {
            Debug.Log("Generation Restarted");
            StartCoroutine(SetCrustaceans());
            StartCoroutine(closeButtonBlock());
        }
    }

    private IEnumerator closeButtonBlock()
    {
        // The close button stays disabled for two seconds after generation restarts.
        _closeButton.interactable = false;
        yield return new WaitForSeconds(2);
        _closeButton.interactable = true;
    }
}

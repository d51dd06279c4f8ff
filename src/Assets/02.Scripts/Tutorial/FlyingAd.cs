using UnityEngine;
using System;

public class FlyingAd  : MonoBehaviour {

	/// <summary>
	/// Stays inactive until CheckGoldenCatSpawn finds the scheduled time has passed.
	/// </summary>
	public GameObject SceneCatObject;			// Goldencat in the scene

    private bool OnRush;							// On Goldencat rewarding

	/// <summary>
	/// Length of the reward window in seconds, counted from the first tap.
	/// </summary>
	private float GoldenCatDuration = 7f;		// Time that it stays
	public float TapTimeFinish = 0;			
	
    // Available rewards
	public int RewardCount = 150;
    private string GoldenCatKey = "NEXTFLYINGAD";

    void Start () {
    }
	
	void OnApplicationPause(bool pauseStatus) {
		// Spawn golden cat when the user comes back to the app.
		if (pauseStatus == false) {
			CheckGoldenCatSpawn();
		}
	}
	void RoomUnloadedDisable (int RoomLoaded) {
		DisableCat();
	}

    void FixedUpdate()
    { 

		// Time.timeSinceLevelLoad restarts on a level load, so a load during a rush moves its end.
		if (OnRush && TapTimeFinish < Time.timeSinceLevelLoad) {
			OnRush = false;
			DisableCat ();
		}
	}
	/// <summary>
	/// Checks and spawns the golden cat.
	/// </summary>
	void CheckGoldenCatSpawn() {
        // No stored date means the first resume only schedules a cat, so none appears for 12
        // hours.
        if (DateEvents.GetDate(GoldenCatKey) == DateTime.MinValue)
            ScheduleNextGoldenCat();
        else
        {
            // Spawns only if the cat is not already showing and its time has passed.
            if (!SceneCatObject.activeInHierarchy && DateEvents.GetDate(GoldenCatKey) < UnbiasedTime.Instance.Now())
            {
                // Each spawn starts a fresh budget of 150 taps.
                RewardCount = 150;
                EnableCat();
            }
        }
    }
    /// <summary>
    /// Enables the cat.
    /// </summary>
    void EnableCat() {
        OnRush = false;
		SceneCatObject.SetActive (true);
	}
	/// <summary>
	/// Disables the cat.
	/// </summary>
	void DisableCat() {
		SceneCatObject.SetActive(false);
	}
	/// <summary>
	/// Schedules the next golden cat.
	/// </summary>
	void ScheduleNextGoldenCat() {
        DateEvents.UpdateDatePair(GoldenCatKey, UnbiasedTime.Instance.Now().AddHours(12));
    }
    /// <summary>
    /// Gives the reward.
    /// </summary>
    public void GiveReward() {
        // The first tap starts the 7-second window and schedules the next cat 12 hours out. Later
        // taps only use up the budget.
        if (!OnRush)
        {
            ScheduleNextGoldenCat();
            OnRush = true;
            TapTimeFinish = Time.timeSinceLevelLoad + GoldenCatDuration;
        }
        RewardCount--;
        // The cat leaves after 150 taps or when the window ends, whichever comes first.
        if(RewardCount <= 0) {
			DisableCat();
		}
	}
	void GiveSingleReward() {
		Inventory.AddCoins (1);
		AudioManager.instance.PlaySound (eSoundClips.monedas);
	}
}

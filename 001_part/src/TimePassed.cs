/*
 * Raises difficulty in 30-second steps after a level loads. At 30, 60, 90 and 120 seconds it plays
 * the clock-speed animation, may spawn one special person, and lowers fireRate on the Timer3d of
 * the object named Timer_time. Update redraws a random pick every frame, and that pick chooses
 * which special person spawns. SpecialSpawnCount records how many steps have had their spawn
 * chance. A coroutine started in Start gives one extra chance 15 to 19 seconds in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TimePassed : MonoBehaviour
{
	public UnityEngine.GameObject Timer;

	public Timer3d TimerScript;

	public UnityEngine.Transform TimeSpeed;

	public int TimeSpeedActive;

	public int SpecialNumber;

	public int SpecialSpawnCount;

	public UnityEngine.Transform Special_Person1;

	public UnityEngine.Transform Special_Person2;

	public UnityEngine.Transform SpecialSpawn1;

	public UnityEngine.Transform SpecialSpawn2;

	public float Leveltime;

	public virtual void Start()
	{
		Timer = UnityEngine.GameObject.Find("Timer_time");
		// Requires an object named Timer_time carrying a Timer3d component, whose fireRate Update
		// writes from 30 seconds on.
		TimerScript = (Timer3d)Timer.GetComponent("Timer3d");
		StartCoroutine_Auto(FirstSpecial());
	}

	public virtual void Update()
	{
		// Integer Range excludes the max, so the pick is 0, 1 or 2; a 0 spawns nothing, giving
		// each spawn chance two-in-three odds.
		SpecialNumber = UnityEngine.Random.Range(0, 3);
		Leveltime = UnityEngine.Time.timeSinceLevelLoad;
		// The thresholds add up: at 95 seconds the 30, 60 and 90 blocks all run in order, so the
		// last one's fireRate, 0.3, is what stays.
		if (UnityEngine.Time.timeSinceLevelLoad > 30)
		{
			// Play is called on every frame inside this half-second window, not on just one.
			if (UnityEngine.Time.timeSinceLevelLoad < 30.5f)
			{
				TimeSpeed.animation.Play("clock speed inc ani");
			}
			// Spawning needs the counter to equal the previous step's value and then advances it,
			// so each step gets one chance although its time condition stays true.
			if (SpecialSpawnCount == 0)
			{
				if (SpecialNumber == 1)
				{
					UnityEngine.Object.Instantiate(Special_Person1, SpecialSpawn1.position, SpecialSpawn1.rotation);
				}
				if (SpecialNumber == 2)
				{
					UnityEngine.Object.Instantiate(Special_Person2, SpecialSpawn2.position, SpecialSpawn2.rotation);
				}
				// The counter advances even when the pick was 0 and nothing spawned.
				SpecialSpawnCount = 1;
			}
			TimerScript.fireRate = 0.9f;
		}
		if (UnityEngine.Time.timeSinceLevelLoad > 60)
		{
			if (UnityEngine.Time.timeSinceLevelLoad < 60.5f)
			{
				TimeSpeed.animation.Play("clock speed inc ani");
			}
			// If one frame is already past several thresholds, the blocks chain within that Update
			// and give one chance per step, all with the same pick.
			if (SpecialSpawnCount == 1)
			{
				if (SpecialNumber == 1)
				{
					UnityEngine.Object.Instantiate(Special_Person1, SpecialSpawn1.position, SpecialSpawn1.rotation);
				}
				if (SpecialNumber == 2)
				{
					UnityEngine.Object.Instantiate(Special_Person2, SpecialSpawn2.position, SpecialSpawn2.rotation);
				}
				SpecialSpawnCount = 2;
			}
			TimerScript.fireRate = 0.6f;
		}
		if (UnityEngine.Time.timeSinceLevelLoad > 90)
		{
			if (UnityEngine.Time.timeSinceLevelLoad < 90.5f)
			{
				TimeSpeed.animation.Play("clock speed inc ani");
			}
			if (SpecialSpawnCount == 2)
			{
				if (SpecialNumber == 1)
				{
					UnityEngine.Object.Instantiate(Special_Person1, SpecialSpawn1.position, SpecialSpawn1.rotation);
				}
				if (SpecialNumber == 2)
				{
					UnityEngine.Object.Instantiate(Special_Person2, SpecialSpawn2.position, SpecialSpawn2.rotation);
				}
				SpecialSpawnCount = 3;
			}
			TimerScript.fireRate = 0.3f;
		}
		if (UnityEngine.Time.timeSinceLevelLoad > 120)
		{
			if (UnityEngine.Time.timeSinceLevelLoad < 120.5f)
			{
				TimeSpeed.animation.Play("clock speed inc ani");
			}
			if (SpecialSpawnCount == 3)
			{
				if (SpecialNumber == 1)
				{
					UnityEngine.Object.Instantiate(Special_Person1, SpecialSpawn1.position, SpecialSpawn1.rotation);
				}
				if (SpecialNumber == 2)
				{
					UnityEngine.Object.Instantiate(Special_Person2, SpecialSpawn2.position, SpecialSpawn2.rotation);
				}
				SpecialSpawnCount = 4;
			}
			TimerScript.fireRate = 0.1f;
		}
	}

	public virtual IEnumerator FirstSpecial()
	{
		// Integer Range gives a whole number of seconds from 15 to 19.
		yield return new WaitForSeconds(UnityEngine.Random.Range(15, 20));
		// Uses whatever pick Update made last; a 0 spawns nothing, and this chance is not retried.
		if (SpecialNumber == 1)
		{
			UnityEngine.Object.Instantiate(Special_Person1, SpecialSpawn1.position, SpecialSpawn1.rotation);
		}
		if (SpecialNumber == 2)
		{
			UnityEngine.Object.Instantiate(Special_Person2, SpecialSpawn2.position, SpecialSpawn2.rotation);
		}
	}
}

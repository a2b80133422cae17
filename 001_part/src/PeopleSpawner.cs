/*
 * Runs two independent coroutines that clone prefabs at this object's transform. One loop picks
 * among five regular people and adds none while the static personLimit is 12 or more. The other
 * picks among three special people and spawns only while SpecialPersonLimit is 0. Both counters
 * are static and shared by every spawner, and Start zeroes them before launching the loops. Each
 * loop waits a random whole number of seconds, may spawn, then rolls its next delay and choice.
 */
using System;
using System.Collections;
using UnityEngine;


[Serializable]
public class PeopleSpawner : MonoBehaviour
{
	public PeopleSpawner()
	{
		minTime = 2f;
		maxTime = 5f;
		minSpawn = 1;
		maxSpawn = 3;
		SPminTime = 2f;
		SPmaxTime = 5f;
		SPminSpawn = 1;
		SPmaxSpawn = 3;
	}

	public static int TotalPeople;

	public static int personLimit;

	public static int SpecialPersonLimit;

	public Transform PersonOne;

	public Transform PersonTwo;

	public Transform PersonThree;

	public Transform PersonFour;

	public Transform PersonFive;

	public Transform SpecialPeople__________;

	public Transform SpecialOne;

	public Transform SpecialTwo;

	public Transform SpecialThree;

	public Transform NormalTimer________;

	public float minTime;

	public float maxTime;

	public int randomTime;

	public int minSpawn;

	public int maxSpawn;

	public int randomSpawn;

	public Transform SpecialTimer________;

	public float SPminTime;

	public float SPmaxTime;

	public int SPrandomTime;

	public int SPminSpawn;

	public int SPmaxSpawn;

	public int SPrandomSpawn;

	public virtual void Start()
	{
		personLimit = 0;
		SpecialPersonLimit = 0;
		StartCoroutine_Auto(PersonSpawn());
		StartCoroutine_Auto(SpecialPersonSpawn());
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator PersonSpawn()
	{
		randomTime = (int)UnityEngine.Random.Range(minTime, maxTime);
		// The int overload of Random.Range excludes maxSpawn, so defaults 1 and 3 yield only 1 or
		// 2. PersonThree to PersonFive appear only if maxSpawn is raised to 4, 5 or 6, and a roll
		// outside 1–5 spawns nothing that round.
		randomSpawn = UnityEngine.Random.Range(minSpawn, maxSpawn);
		while (Application.isPlaying)
		{
			// The wait comes before the limit check, so at the cap the loop keeps polling once per
			// rolled interval instead of ending.
			yield return new WaitForSeconds(randomTime);
			// Only one branch can match a given roll, so personLimit rises by at most one per
			// round.
			if (personLimit < 12)
			{
				if (randomSpawn == 1)
				{
					UnityEngine.Object.Instantiate(PersonOne, transform.position, transform.rotation);
					personLimit++;
				}
				if (randomSpawn == 2)
				{
					UnityEngine.Object.Instantiate(PersonTwo, transform.position, transform.rotation);
					personLimit++;
				}
				if (randomSpawn == 3)
				{
					UnityEngine.Object.Instantiate(PersonThree, transform.position, transform.rotation);
					personLimit++;
				}
				if (randomSpawn == 4)
				{
					UnityEngine.Object.Instantiate(PersonFour, transform.position, transform.rotation);
					personLimit++;
				}
				if (randomSpawn == 5)
				{
					UnityEngine.Object.Instantiate(PersonFive, transform.position, transform.rotation);
					personLimit++;
				}
			}
			randomTime = (int)UnityEngine.Random.Range(minTime, maxTime);
			randomSpawn = UnityEngine.Random.Range(minSpawn, maxSpawn);
		}
	}

	public virtual IEnumerator SpecialPersonSpawn()
	{
		SPrandomTime = (int)UnityEngine.Random.Range(SPminTime, SPmaxTime);
		// Same exclusive upper bound: defaults 1 and 3 give SpecialOne or SpecialTwo only, and
		// SpecialThree needs SPmaxSpawn of 4.
		SPrandomSpawn = UnityEngine.Random.Range(SPminSpawn, SPmaxSpawn);
		while (Application.isPlaying)
		{
			yield return new WaitForSeconds(SPrandomTime);
			// One special from the spawners at a time; the wall frees the slot again.
			if (SpecialPersonLimit < 1)
			{
				if (SPrandomSpawn == 1)
				{
					UnityEngine.Object.Instantiate(SpecialOne, transform.position, transform.rotation);
					++SpecialPersonLimit;
				}
				if (SPrandomSpawn == 2)
				{
					UnityEngine.Object.Instantiate(SpecialTwo, transform.position, transform.rotation);
					++SpecialPersonLimit;
				}
				if (SPrandomSpawn == 3)
				{
					UnityEngine.Object.Instantiate(SpecialThree, transform.position, transform.rotation);
					++SpecialPersonLimit;
				}
			}
			SPrandomTime = (int)UnityEngine.Random.Range(SPminTime, SPmaxTime);
			SPrandomSpawn = UnityEngine.Random.Range(SPminSpawn, SPmaxSpawn);
		}
	}
}

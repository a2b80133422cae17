/*
 * Repeatedly clones the girlPurp prefab at this object's position and rotation after a random
 * whole-second delay while the application plays. A round is skipped whenever the static
 * personLimit is 8 or more; Start zeroes that counter first.
 */
using System;
using System.Collections;
using UnityEngine;


[Serializable]
public class GirlSpawner : MonoBehaviour
{
	public GirlSpawner()
	{
		minTime = 2f;
		maxTime = 5f;
		minSpawn = 1;
		maxSpawn = 3;
	}

	public static int personLimit;

	public Transform girlPurp;

	public float minTime;

	public float maxTime;

	public int randomTime;

	public int minSpawn;

	public int maxSpawn;

	public int randomSpawn;

	public virtual void Start()
	{
		personLimit = 0;
		StartCoroutine_Auto(PersonSpawn());
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator PersonSpawn()
	{
		// The float roll is truncated, so defaults 2 and 5 give waits of 2, 3 or 4 seconds, and 5
		// only on an exact 5.0.
		randomTime = (int)UnityEngine.Random.Range(minTime, maxTime);
		randomSpawn = UnityEngine.Random.Range(minSpawn, maxSpawn);
		while (Application.isPlaying)
		{
			yield return new WaitForSeconds(randomTime);
			if (personLimit < 8)
			{
				UnityEngine.Object.Instantiate(girlPurp, transform.position, transform.rotation);
			}
			randomTime = (int)UnityEngine.Random.Range(minTime, maxTime);
			randomSpawn = UnityEngine.Random.Range(minSpawn, maxSpawn);
		}
	}
}

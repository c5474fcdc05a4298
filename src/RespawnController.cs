/*
 * WayController.RespList works as a latch: RespawnStation spawns at the train's current station
 * only while RespList is false, and sets it. ClearAll destroys passengers that have not boarded
 * and then forgets the whole list.
 */
using UnityEngine;
using System.Collections.Generic;

// Spawns passengers on the current station's platform, once per stop, up to the free places.
public class RespawnController : MonoBehaviour
{
	public static RespawnController Instance;
	public Transform Train;
	public PassangerController passangerPrefab;
	private List<PassangerController> spawned = new List<PassangerController>();

	void Awake()
	{
		Instance = this;
	}

	public void RespawnStation()
	{
		if (WayController.Instance.RespList)
		{
			return;
		}
		WayController.Instance.RespList = true;
		Station station = Train.GetComponent<Train>().currentStation;
		// The spawn count is limited by both the spawn points and the free places. With 6 points,
		// a maximum of 10 and 7 already counted, min(6, 3) gives 3 passengers on the first three
		// points; a count of 0 or less spawns none.
		int count = Mathf.Min(station.spawnPoints.Length, GameController.Instance.passangersMaxCount - GameController.Instance.passangersCountTotal);
		for (int i = 0; i < count; i++)
		{
			PassangerController p = Instantiate(passangerPrefab, station.spawnPoints[i].position, station.spawnPoints[i].rotation);
			p.station = station;
			p.canGoToTrain = true;
			spawned.Add(p);
		}
	}

	public void ClearAll()
	{
		foreach (PassangerController p in spawned)
		{
			// Passengers that are inside the train or walking out are left alone, but they are
			// still dropped from the list.
			if (p.state == PassangerController.PState.idle || p.state == PassangerController.PState.goingToTrain)
			{
				Destroy(p.gameObject);
			}
		}
		spawned.Clear();
	}
}

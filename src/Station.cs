/*
 * OnStationEnter, called by the trigger ahead of the station, makes this the train's current
 * station. It also unlocks the door controls, calls GameController's MarkAllHoldersToRelease, arms
 * the leaving fine and sets ReadyFinish once enough passengers are carried. Leaving the station's
 * collider clears the current station again.
 */
using UnityEngine;

// A station: platform sides, its camera, passenger spawn points; its collider is the station zone.
public class Station : MonoBehaviour
{
	public bool leftDoors, rightDoors;
	public Camera stationCamera;
	public Transform[] spawnPoints;

	public void OnStationEnter(Train train)
	{
		train.currentStation = this;
		Informator.Instance.StationEnter();
		GameController.Instance.MarkAllHoldersToRelease();
		UIDoorsButton.lockedDoors = false;
		UIDoorsButton.enableDoors = true;
		// While set, TrainSpeedControlManager adds a ticket when the train leaves the station.
		TrainSpeedControlManager.Instance.ticketForOut = true;
		if (GameController.Instance.passangersTransfered >= GameController.Instance.currentpassangersTransferedToWin)
		{
			GameController.Instance.ReadyFinish = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		Train train = other.GetComponent<Train>();
		// Clears only if this station is still current, so leaving an older zone can't undo a
		// newer station.
		if (train && train.currentStation == this)
		{
			train.currentStation = null;
		}
	}
}

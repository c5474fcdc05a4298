using UnityEngine;

// Trigger before a station: stops the player's train and enters the station.
public class TTrigger : MonoBehaviour
{
	public bool activated;
	public Station station;

	void OnTriggerEnter(Collider other)
	{
		if (activated && other.GetComponent<Train>() == Train.player)
		{
			activated = false;
			GameController.Instance.StopTrain();
			station.OnStationEnter(Train.player);
		}
	}
}

using UnityEngine;

// The player's train: its engine, cab controls, movement permission and the station it stands at.
public class Train : MonoBehaviour
{
	public static Train player;
	public TrainEngineRelease trainController;
	public TrainUserControls trainUserController;
	public bool canMove;
	public Station currentStation;

	void Awake()
	{
		player = this;
		trainController = GetComponent<TrainEngineRelease>();
		trainUserController = GetComponent<TrainUserControls>();
	}
}

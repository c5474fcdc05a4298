using UnityEngine;
using System.Collections;

// A passenger: walks to the nearest seat while doors are open, boards, and later walks out and goes.
public class PassangerController : MonoBehaviour
{
	public enum PState { idle, goingToTrain, idleInside, goindOutside }
	public PState state;
	public Station station;
	public bool canGoToTrain;
	public float speed = 1.5f;
	private Transform target;
	private ThirdPersonCharacter character;

	void Awake()
	{
		character = GetComponent<ThirdPersonCharacter>();
	}

	void Update()
	{
		if (canGoToTrain && (state == PState.idle || state == PState.goingToTrain) && DoorsController.Instance.isOpenDoors())
		{
			if (state == PState.idle)
			{
				target = GameController.Instance.GetNearestTarget(transform.position);
				state = PState.goingToTrain;
			}
			Walk(target.position);
		}
	}

	void Walk(Vector3 to)
	{
		transform.position = Vector3.MoveTowards(transform.position, to, speed * character.moveSpeedMultiplier * Time.deltaTime);
	}

	public void OnReach()
	{
		if (state == PState.goingToTrain)
		{
			state = PState.idleInside;
			target.GetComponentInParent<TrainPassangersHolder>().OnPassangerComes(this);
			transform.position = target.position;
		}
	}

	IEnumerator GoAway(Transform exit)
	{
		GameController.Instance.passangersInTrain--;
		// The exit is on the train, which may leave: walk to where it was.
		Vector3 to = exit.position;
		while (transform.position != to)
		{
			Walk(to);
			yield return null;
		}
		Destroy(gameObject);
	}
}

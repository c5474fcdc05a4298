using UnityEngine;

// Train engine: speed (m/s) follows the throttle while the train may move, and moves the train forward.
public class TrainEngineRelease : MonoBehaviour
{
	public static TrainEngineRelease Instance;
	public float speed;
	public float maxSpeed;
	public float acceleration = 4f;
	private Train train;

	void Awake()
	{
		Instance = this;
		train = GetComponent<Train>();
		maxSpeed = Stats.GetSpeedTrain(Mathf.Max(TrainSpawnManager.currentPrefab, 0));
	}

	void Update()
	{
		float target = train.canMove ? train.trainUserController.vertical * maxSpeed : 0f;
		speed = Mathf.MoveTowards(speed, target, acceleration * Time.deltaTime);
		transform.position += transform.forward * speed * Time.deltaTime;
	}
}

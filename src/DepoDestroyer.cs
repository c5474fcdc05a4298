using UnityEngine;

// Removes the depot scenery once the player's train is far enough from it.
public class DepoDestroyer : MonoBehaviour
{
	public static DepoDestroyer Instance;
	public Transform Player;
	public GameObject depo;
	public float distance = 200f;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (Player && Vector3.Distance(Player.position, transform.position) > distance)
		{
			Destroy(depo);
			enabled = false;
		}
	}
}

using UnityEngine;

// Route state: whether this stop's passengers were already spawned.
public class WayController : MonoBehaviour
{
	public static WayController Instance;
	public bool RespList;

	void Awake()
	{
		Instance = this;
	}
}

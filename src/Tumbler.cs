using UnityEngine;

// The cab switch; Reset puts it back to its start position.
public class Tumbler : MonoBehaviour
{
	public static Tumbler Instance;
	Quaternion startRotation;

	void Awake()
	{
		Instance = this;
		startRotation = transform.localRotation;
	}

	public void Reset()
	{
		transform.localRotation = startRotation;
	}
}
